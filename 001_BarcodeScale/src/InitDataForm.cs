/*
 * Runs a password-gated reset on the local store: GetInitType compares the typed password with two
 * strings built from the tenant id and today's date, and returns a success flag plus which of two
 * operations was matched. For the clear-data case, the accept handler confirms again, copies the
 * database file to a time-stamped backup and then calls ClearBusinessData. For the tenant-switch
 * case, it blanks four machine fields of the current Authc record and saves them in a transaction.
 * Both paths end the same way: an alert, closing this form and its owner, setting
 * Global.Instance.Restart and ending the message loop.
 */
using BarcodeScale.Core.Blls;
using BarcodeScale.Core.Utils;
using BarcodeScale.Core.Vo;
using DevComponents.DotNetBar;
using EPOS.Component;
using EPOS.Common;
using EPOS.Core;
using EPOS.Entity;
using NPoco;
using System;
using System.Windows.Forms;

using DataBase = NPoco.Database;
using System.Diagnostics;
using System.IO;

namespace BarcodeScale
{
    /// <summary>
    /// 清除数据
    /// 2020-05-31 清除本地营业数据
    /// </summary>
    public partial class InitDataForm : BaseForm
    {
        public InitDataForm()
        {
            InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.DesignMode)
                return;
        }

        private void OnCloseTouchClick(object sender, TouchButtonXEventArgs e)
        {
            this.CloseForm();
        }
        /// <summary>
        /// Closes the owning form first, so the screen that opened this dialog does not stay open
        /// behind it.
        /// </summary>
        protected override void CloseForm()
        {
            if (this.Owner != null)
                this.Owner.Close();
            this.Close();
        }
        private void OnAcceptTouchClick(object sender, TouchButtonXEventArgs e)
        {
            String password = this.txtPwd.Text;

            Tuple<Boolean, InitType> ivTuple = this.GetInitType(password);
            // Item1 is false when neither pattern matched or when building the patterns threw; no
            // operation runs in that case.
            if (!ivTuple.Item1)
            {
                LOGGER.Info(String.Format("工号<{0}>正在执行清除数据操作,密码验证失败", Global.Instance.Worker.No));
                this.ShowToastNotify(this, "密码错误");
                return;
            }

            // The watch starts before the confirmation dialog, so the first logged time includes
            // how long the user took to confirm.
            Stopwatch sw = Stopwatch.StartNew();
            switch (ivTuple.Item2)
            {
                case InitType.清除数据:
                    {
                        LOGGER.Info(String.Format("工号<{0}>正在执行清除数据操作,密码验证通过", Global.Instance.Worker.No));
                        if (DialogForm.ShowConfirm(this, "操作提示", "请再次确认是否执行清除数据\r\n该操作不可恢复，请谨慎操作！"))
                        {
                            LOGGER.Info(String.Format("工号<{0}>正在执行清除数据操作,再次弹框确认操作通过，执行清除数据操作。", Global.Instance.Worker.No));

                            String dbfilepath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "assistant_data/estore.s3db");
                            String backBackDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "assistant_data/backup");
                            if (!Directory.Exists(backBackDir))
                            {
                                Directory.CreateDirectory(backBackDir);
                            }
                            // The backup name carries a timestamp in yyyyMMddHHmmss format, and
                            // overwrite is true, so two runs within the same second keep only the
                            // later copy.
                            String bakdbfilepath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, String.Format("assistant_data/backup/estore_init_{0}.s3db", DateTime.Now.ToString("yyyyMMddHHmmss")));
                            // The copy runs before any data is cleared, so a failing copy throws
                            // out of this handler before ClearBusinessData is reached.
                            File.Copy(dbfilepath, bakdbfilepath, true);
                            LOGGER.Info(string.Format("清除数据前的数据库备份完成，耗时<{0}>", sw.ElapsedMilliseconds));
                            // Restarting the watch makes the next log line time only the clearing
                            // step.
                            sw.Restart();

                            InitUtils.Instance.ClearBusinessData();

                            LOGGER.Info(string.Format("清除数据完成，耗时<{0}>", sw.ElapsedMilliseconds));

                            // 清除完成,提示重启程序
                            DialogForm.ShowAlert(this, "操作提示", "确定后程序重启");
                            this.CloseForm();

                            // The restart flag is set before ExitThread ends this thread's message
                            // loop.
                            Global.Instance.Restart = true;
                            Application.ExitThread();
                        }else
                        {
                            LOGGER.Info(String.Format("工号<{0}>正在执行清除数据操作,再次弹框取消操作。", Global.Instance.Worker.No));
                            // The break only leaves the switch; nothing else happens after a
                            // cancelled confirmation.
                            break;
                        }
                    }
                    break;
                case InitType.切换租户:
                    {
                        LOGGER.Info(String.Format("工号<{0}>正在执行切换租户操作,密码验证通过", Global.Instance.Worker.No));
                        if (DialogForm.ShowConfirm(this, "操作提示", "请再次确认是否执行切换租户\r\n该操作不可恢复，请谨慎操作！"))
                        {
                            LOGGER.Info(String.Format("工号<{0}>正在执行切换租户操作,再次弹框确认操作通过，执行切换租户操作。", Global.Instance.Worker.No));

                            // Empties the computer name, CPU serial, disk serial and MAC address
                            // on the shared Authc object, then writes it back to the database.
                            Authc authc = Global.Instance.Authc;
                            authc.CompterName = string.Empty;
                            authc.CpuSerialNumber = string.Empty;
                            authc.DiskSerialNumber = string.Empty;
                            authc.MacAddress = string.Empty;
                            using (DataBase dataBase = Global.Instance.OpenDataBase)
                            {
                                // Complete commits the update; if Update throws, the transaction
                                // is disposed without Complete and NPoco rolls it back.
                                using (var tableTransaction = dataBase.GetTransaction())
                                {
                                    dataBase.Update(authc);
                                    tableTransaction.Complete();
                                }
                            }

                            LOGGER.Info(string.Format("切换租户完成，耗时<{0}>", sw.ElapsedMilliseconds));

                            // 切换完成,提示重启程序
                            DialogForm.ShowAlert(this, "操作提示", "确定后程序重启");
                            this.CloseForm();

                            Global.Instance.Restart = true;
                            Application.ExitThread();
                        }
                        else
                        {
                            LOGGER.Info(String.Format("工号<{0}>正在执行切换租户操作,再次弹框取消操作。", Global.Instance.Worker.No));
                            break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 检查密码
        /// 1. 租户编号 + 当前日期（yyyyMMdd)，这表示清除数据
        /// 2. 倒序当前日期（MMddyyyy）+ 租户编号，这表示切换租户。切换租户的话会清除本地租户数据。
        /// </summary>
        /// <param name="password">输入密码</param>
        /// <returns>返回验证结果</returns>
        public Tuple<Boolean, InitType> GetInitType(String password)
        {
            String logPrefix = "获取清除数据-操作类型";
            LOGGER.Info(logPrefix);

            // Stays NONE unless one of the two patterns matches exactly.
            InitType iv = InitType.NONE;
            try
            {
                // For tenant 88, normal is "88" followed by the eight digits of today in
                // year-month-day order, and switchTenant is today's eight digits in month-day-year
                // order followed by "88".
                String normal = String.Format("{0}{1}", Global.Instance.Authc.TenantId, DateTime.Now.ToString("yyyyMMdd"));
                String switchTenant = String.Format("{0}{1}", DateTime.Now.ToString("MMddyyyy"), Global.Instance.Authc.TenantId);
                // Equals is an exact, case-sensitive match, and the clear-data pattern is checked
                // first, so it wins if the two strings ever coincide.
                if (password.Equals(normal))
                {
                    iv = InitType.清除数据;
                }else if (password.Equals(switchTenant))
                {
                    iv = InitType.切换租户;
                }

                if(iv != InitType.NONE)
                {
                    return new Tuple<Boolean, InitType>(true, iv);
                }
            }
            catch (Exception e)
            {
                // An exception, for example from a missing Authc, is logged and falls through to
                // the failure result.
                LOGGER.Error(e, logPrefix);
            }
            // Reached only with iv still NONE, because every match returns true earlier.
            return new Tuple<bool, InitType>(false, iv);
        }
    }
}
