using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using CloudApi;
using EPOS.Common;
using EPOS.Common.Utils;
using EPOS.Component;
using EPOS.Entity;
using EPOS.Entity.Cache;
using LabelPrinterV3;
using LabelPrinterV3.Utils;
using Xunit;

// The tests share Global's static data folder, so test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BarcodeScale.Tests
{
    // What the test classes set up alike: a data folder, the cloud stand-in, the rows a granted
    // registration leaves, windows run with their dialogs answered from a timer, private members.
    internal static class TestEnvironment
    {
        public static readonly string SampleData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-data.json");

        public static string TempDir(string prefix)
        {
            return Path.Combine(Path.GetTempPath(), prefix + "-" + Guid.NewGuid().ToString("N"));
        }

        // A new database in dir, which becomes Global's data folder.
        public static void NewDatabase(string dir)
        {
            Global.DataDir = dir;
            InitData.InitDataBase();
        }

        // The rows a granted registration leaves: the login's Authc. The cloud client reads the api
        // rows of this database (none left from another test's).
        public static void Registered(Authc authc)
        {
            using (var db = Global.Instance.OpenDataBase)
            {
                db.Insert(authc);
            }
            Global.Instance.InitAuthc();
            OpenApiUtils.Instance.Refresh();
        }

        // The caches of the process that the label printer window reads, loaded from this database.
        public static void ReloadCaches()
        {
            typeof(StoreProductUtils).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            DataCacheManager.GetCacheList<StoreInfo>(DataCacheEnum.StoreInfo, true);
            DataCacheManager.GetCacheList<ProductCategory>(DataCacheEnum.ProductCategory, true);
            DataCacheManager.GetCacheList<PromotionEntity>(DataCacheEnum.PROMOTION, true);
        }

        // A new database in dir, registered to the sample data's tenant 1001 and store S01.
        public static void RegisteredToSampleStore(string dir)
        {
            NewDatabase(dir);
            Registered(new Authc { Id = "1", TenantId = "1001", StoreId = "S01", StoreNo = "0000" });
            Global.Instance.InstallStoreInfo();
        }

        // Global back on the program's own data folder; dir removed.
        public static void LeaveDataDir(string dir)
        {
            Global.DataDir = "assistant_data";
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        public static T Scalar<T>(string sql)
        {
            using (var db = Global.Instance.OpenDataBase)
            {
                return db.ExecuteScalar<T>(sql);
            }
        }

        // The cloud stand-in serving dataFile on a free port of 127.0.0.1; the client points at it.
        public static CloudServer StartCloud(string dataFile)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = new CloudServer(port, dataFile);
            server.Start();
            OpenApiUtils.ServerUrl = string.Format("http://127.0.0.1:{0}/openapi", port);
            return server;
        }

        // Runs run while a timer hands every open window to answer each 100 ms. After 60 s the
        // timer closes every open window, so a test that waits for a window cannot hang.
        public static T Answering<T>(Action<Form> answer, Func<T> run)
        {
            var ticks = 0;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                        answer(form);
                    if (++ticks > 600) CloseOpenForms();
                };
                timer.Start();
                return run();
            }
        }

        // Runs the window until it closes, answering 取消 to any dialog; returns how many were answered.
        public static int RunCancellingDialogs(Form window)
        {
            var dialogs = 0;
            Answering(form =>
            {
                var dialog = form as DialogForm;
                if (dialog == null) return;
                dialogs++;
                dialog.DialogResult = DialogResult.Cancel;
            }, () =>
            {
                Application.Run(window);
                return 0;
            });
            return dialogs;
        }

        // A full download through the control on a plain host window; returns the result and the log.
        public static Tuple<bool, string> FullDownload(out int dialogs)
        {
            bool result = false;
            string log = null;
            var form = new Form();
            var control = new DownloadControl();
            form.Controls.Add(control);
            form.Shown += (s, e) => control.TimerStartDownload(true);
            control.Download += (s, e) =>
            {
                result = e.Result;
                form.BeginInvoke(new Action(() => { log = control.Controls["txtInfo"].Text; form.Close(); }));
            };
            dialogs = RunCancellingDialogs(form);
            return Tuple.Create(result, log);
        }

        public static void CloseOpenForms()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                form.Close();
        }

        public static bool IsMessageBox(Form form)
        {
            return form.GetType().Name == "MessageBoxForm";
        }

        // The text of a message box (Mono's MessageBoxForm).
        public static string MessageBoxText(Form box)
        {
            return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        }

        private static IEnumerable<Form> Toasts()
        {
            return Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Controls.Count == 1 && f.GetType().Name == "ToastNotify");
        }

        // The text of the toast notice shown, or null.
        public static string Toast()
        {
            return Toasts().Select(f => f.Controls[0].Text).FirstOrDefault();
        }

        public static bool ToastShown(string msg)
        {
            return Toasts().Any(f => f.Controls[0].Text == msg);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        // Runs the control's On<event> method (OnClick, OnKeyDown, ...) as its window would.
        public static void Raise(Control control, string method, EventArgs args)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
        }

        public static void Click(Control control)
        {
            Raise(control, "OnClick", EventArgs.Empty);
        }
    }
}
