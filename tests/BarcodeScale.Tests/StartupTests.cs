/*
 * Drives the program's startup windows (registration, the clear-data or switch-tenant window, and
 * the main window) against a fresh assistant_data database and, where a test needs one, a local
 * cloud server. Each window is shown modally through Run, whose timer queues one step at a time on
 * the window's own loop and answers every open DialogForm with OK. A step that returns false runs
 * again on a later tick, so a test can wait or advance through stages. The constructor and Dispose
 * both reset the folder and Global.Instance.Restart, and Dispose stops the server if one was
 * started. Registered seeds the rows of a granted registration, so tests that start registered
 * call it first.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BarcodeScale.Component;
using BarcodeScale.Core.Job;
using CloudApi;
using EPOS.Common;
using EPOS.Common.Utils;
using EPOS.Component;
using EPOS.Entity;
using FluentScheduler;
using Xunit;
using static BarcodeScale.Tests.TestEnvironment;

namespace BarcodeScale.Tests
{
    // The start: registration window, main window, clear data / switch tenant. The windows run in
    // their own message loop; a timer acts in it step by step and answers the dialogs.
    public class StartupTests : IDisposable
    {
        // InitDataForm backs up <program>/assistant_data, so these tests use that folder.
        private readonly string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "assistant_data");
        private CloudServer server;

        public StartupTests()
        {
            // Deleting the folder first means no backup from an earlier test is left, which the
            // switch-tenant test relies on when it checks that no backup folder exists.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            NewDatabase("assistant_data");
            DeviceUtils.Instance.Setup();
            Global.Instance.InitAuthc();
            Global.Instance.Restart = false;
        }

        public void Dispose()
        {
            // Only StartCloud sets server; the main-window test sets it back to null after
            // stopping it, so it is not stopped twice.
            if (server != null) server.Stop();
            Global.Instance.Restart = false;
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        private void StartCloud()
        {
            server = TestEnvironment.StartCloud(SampleData);
            OpenApiUtils.Instance.Refresh();
        }

        // The rows a granted registration leaves (tenant, store, this machine's device fields).
        private static void Registered(string mac)
        {
            // The device fields are copied from this machine, so only the MAC passed in decides
            // whether the registration matches it.
            var device = DeviceUtils.Instance;
            using (var db = Global.Instance.OpenDataBase)
            {
                db.Insert(new Apis { Id = "2", TenantId = "1001", ApiType = ApiType.OTHER.ToString(), AppKey = "k", AppSecret = "s", Locale = "zh-CN", Format = "json", Client = "desktop", Version = "1.0", Memo = "系统默认" });
            }
            TestEnvironment.Registered(new Authc
            {
                Id = "1", TenantId = "1001", StoreId = "S01", StoreName = "总部门店", StoreNo = "0000", PosNo = "01",
                CompterName = device.ComputerName, MacAddress = mac, DiskSerialNumber = device.DiskID, CpuSerialNumber = device.CpuID
            });
        }

        // Runs step on each tick until it returns true (or 30 s pass); open dialogs get 确定.
        private static DialogResult Run(Form form, Func<bool> step)
        {
            var done = false;
            var ticks = 0;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // The list is copied first because answering a dialog can close it and change
                    // OpenForms while it is being enumerated.
                    foreach (var dialog in Application.OpenForms.OfType<DialogForm>().ToList())
                        dialog.DialogResult = DialogResult.OK;
                    // After 300 ticks of 100 ms (about 30 s) the window is closed, so ShowDialog
                    // returns and a step that never finishes cannot hang the run.
                    if (++ticks > 300) form.Close();
                    // done stays true while a queued step is pending or running, so a slow step is
                    // never queued twice; when the step returns false, done drops back and the
                    // next tick queues it again.
                    if (done || !form.Visible) return;
                    done = true;
                    // outside the tick: Mono fires no tick while the handler runs (dialogs opened by the step)
                    form.BeginInvoke(new Action(() => done = step()));
                };
                timer.Start();
                return form.ShowDialog();
            }
        }

        [Fact]
        public void ActivationIsRefusedByTheCloudAndTheWindowClosesWithCancel()
        {
            StartCloud();
            string toast = null;
            using (var form = new RegisterForm())
            {
                var result = Run(form, () =>
                {
                    var regist = form.Controls.OfType<RegistControl>().Single();
                    Field<NumericTextBox>(regist, "txtTenant").Text = "1001";
                    Field<NumericTextBox>(regist, "txtAuthCode").Text = "12345678";
                    Click(Field<TouchButtonX>(regist, "btnRegist"));
                    toast = Toast();
                    Click(Field<Control>(form.Controls.OfType<newTopControl>().Single(), "btnClose"));
                    return true;
                });
                Assert.Equal(DialogResult.Cancel, result);
            }
            // The refusal reaches the user only as a toast, read straight after the click.
            Assert.Equal("激活失败:本服务不是授权服务器,不能激活产品", toast);
            using (var db = Global.Instance.OpenDataBase)
            {
                // A refused activation stores no registration row.
                Assert.Equal(0, db.ExecuteScalar<int>("select count(*) from pos_authc"));
            }
        }

        [Fact]
        public void RegistrationOfThisMachineAnswersOkAndOfAnotherAsksAgain()
        {
            Registered(DeviceUtils.Instance.MacAddress);
            using (var form = new RegisterForm())
            {
                // With the stored MAC equal to this machine's, the window answers OK even though
                // the step only closes it.
                Assert.Equal(DialogResult.OK, Run(form, () => { form.Close(); return true; }));
            }

            using (var db = Global.Instance.OpenDataBase)
            {
                db.Execute("update pos_authc set macAddress = @0", "00:11:22:33:44:55");
            }
            // The registration is read again so the changed MAC is seen before the second window
            // opens.
            Global.Instance.InitAuthc();
            var shown = false;
            using (var form = new RegisterForm())
            {
                // With a foreign MAC the registration control is shown, and closing the window
                // then gives Cancel.
                Assert.Equal(DialogResult.Cancel, Run(form, () => { shown = form.Controls.OfType<RegistControl>().Single().Visible; form.Close(); return true; }));
            }
            Assert.True(shown);
        }

        private void AcceptInitData(string password)
        {
            Registered(DeviceUtils.Instance.MacAddress);
            using (var db = Global.Instance.OpenDataBase)
            {
                // One order row is added so the test can see whether the chosen operation clears
                // sales or keeps them.
                db.Execute("insert into pos_order (id, tenantId) values ('O1', '1001')");
            }
            using (var form = new InitDataForm())
            {
                Run(form, () =>
                {
                    Field<NumericTextBox>(form, "txtPwd").Text = password;
                    Click(Field<TouchButtonX>(form, "btnRegist"));
                    return true;
                });
            }
            // Both operations, clear data and switch tenant, must ask for a restart.
            Assert.True(Global.Instance.Restart);
        }

        [Fact]
        public void ClearDataBacksUpTheDatabaseClearsSalesAndAsksForARestart()
        {
            // A password of the tenant followed by today's date as yyyyMMdd selects clear data.
            AcceptInitData("1001" + DateTime.Now.ToString("yyyyMMdd"));

            // Exactly one backup of the database is written, named estore_init_ followed by more
            // characters.
            Assert.Single(Directory.GetFiles(Path.Combine(dir, "backup"), "estore_init_*.s3db"));
            using (var db = Global.Instance.OpenDataBase)
            {
                Assert.Equal(0, db.ExecuteScalar<int>("select count(*) from pos_order"));
                // Clearing data keeps this machine's registration.
                Assert.Equal(DeviceUtils.Instance.CpuID, db.ExecuteScalar<string>("select cpuSerialNumber from pos_authc"));
            }
        }

        [Fact]
        public void SwitchTenantBlanksTheDeviceFieldsSoRegistrationIsAskedAgain()
        {
            // Today's date as MMddyyyy followed by the tenant selects switching tenant instead of
            // clearing data.
            AcceptInitData(DateTime.Now.ToString("MMddyyyy") + "1001");

            Assert.False(Directory.Exists(Path.Combine(dir, "backup")));
            Global.Instance.InitAuthc();
            // Concatenating the four fields gives an empty string only when each of them is null
            // or empty.
            Assert.Equal("", Global.Instance.Authc.CompterName + Global.Instance.Authc.MacAddress + Global.Instance.Authc.DiskSerialNumber + Global.Instance.Authc.CpuSerialNumber);
            using (var db = Global.Instance.OpenDataBase)
            {
                Assert.Equal(1, db.ExecuteScalar<int>("select count(*) from pos_order"));
            }
            using (var form = new RegisterForm())
            {
                // The blanked device fields no longer match this machine, so the registration
                // window answers Cancel.
                Assert.Equal(DialogResult.Cancel, Run(form, () => { form.Close(); return true; }));
            }
        }

        [Fact]
        public void MainWindowDownloadsOnFirstStartAndItsTitleBarFollowsTheNetwork()
        {
            Registered(DeviceUtils.Instance.MacAddress);
            StartCloud();
            Global.Instance.InstallStoreInfo();
            // The program starts marked offline, so the first job run has to turn the title bar's
            // status on.
            Global.Instance.Online = false;
            IJob job = new NetworkJob();
            MainControlBox box = null;
            string storeInfo = null;
            // Each flag starts at the opposite of the value asserted later, so a stage that never
            // runs fails its assertion.
            bool before = true, online = false, offline = true;
            using (var form = new DefaultTemplate())
            {
                var step = 0;
                Run(form, () =>
                {
                    // the first download runs in its own window first
                    if (Application.OpenForms.OfType<LabelPrinterV3.DownloadForm>().Any()) return false;
                    // The box is looked up again on every step because the window may rebuild its
                    // controls during the first download.
                    box = form.Controls.OfType<MainControlBox>().Single();
                    switch (step++)
                    {
                        case 0:
                            storeInfo = box.MoreInfo;
                            before = box.NetworkStatus;
                            job.Execute();
                            return false;
                        case 1:
                            online = box.NetworkStatus;
                            server.Stop();
                            // After the server stops, the next job run must switch the status to
                            // offline.
                            server = null;
                            job.Execute();
                            return false;
                        default:
                            offline = box.NetworkStatus;
                            Click(Field<Control>(box, "lblClose"));
                            return true;
                    }
                });
            }
            Assert.Equal("总部门店", Global.Instance.Store.Name);
            Assert.Equal("外设管理", box.Title);
            Assert.Equal("总部门店", storeInfo);
            Assert.False(before);
            Assert.True(online);
            Assert.False(offline);
        }
    }
}
