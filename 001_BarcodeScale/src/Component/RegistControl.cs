/*
 * Collects a merchant number and an activation code on a touch screen, posts them with this
 * machine's identity to a registration API, and stores the returned authorization after the user
 * confirms it. Activation is reached from the register button's TouchClick, which OnLoad hooks, or
 * from Enter in the activation-code box. It validates, sends a signed request and shows the store
 * name for confirmation. It then writes one Authc row and replaces the pos_apis rows in a single
 * transaction under Global.Instance.SyncLock, reinitialises global state and raises Registed with
 * the saved Authc.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EPOS.Common;
using EPOS.Common.Transport;
using EPOS.Common.Utils;
using EPOS.Component;
using EPOS.Core;
using EPOS.Entity;
using DevComponents.DotNetBar;

namespace BarcodeScale.Component
{
    [ToolboxItem(true)]
    public partial class RegistControl : BaseControl
    {
        public RegistControl()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (DesignMode) return;
            // Unsubscribing before subscribing leaves exactly one handler even if OnLoad runs
            // again, so one tap cannot start two registrations.
            btnRegist.TouchClick -= new EPOS.Component.TouchButtonX.EventHandler(this.OnRegistTouchClick);
            btnRegist.TouchClick += new EPOS.Component.TouchButtonX.EventHandler(this.OnRegistTouchClick);
            ActiveControl = txtTenant;
            txtTenant.Focus();
        }

        /// <summary>
        /// Returns false and moves focus to the activation-code box when the trimmed code is empty
        /// or shorter than 4 characters; e.g. " 12 " trims to "12", length 2, and fails. The
        /// merchant number is not checked.
        /// </summary>
        private bool ValidateInputRegistrationCode()
        {
            if (String.IsNullOrEmpty(txtAuthCode.Text.Trim()))
            {
                txtAuthCode.Focus();
                return false;
            }

            if (txtAuthCode.Text.Trim().Length < 4)
            {
                txtAuthCode.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs on the calling thread from start to finish. The finally block re-enables the button
        /// and sets its text to 确定 on every path: validation failure, server error, a cancelled
        /// confirmation, or an exception, which is logged and shown as a toast.
        /// </summary>
        private void Activation()
        {
            try
            {
                if (ValidateInputRegistrationCode())
                {
                    // Disabling the button before the request blocks a second tap while it is in
                    // progress.
                    btnRegist.Enabled = false;
                    btnRegist.Text = "认证中...";
                    var openApi = OpenApiUtils.Instance.NextApi(ApiType.OTHER);
                    var parameters = OpenApiUtils.Instance.NewParameters();
                    // The parameters carry fixed name, app sign and terminal type values, this
                    // machine's name, MAC address, disk and CPU IDs, and the trimmed activation
                    // code and merchant number.
                    parameters.Add("name", "peripheralregist");

                    string authCode = string.Format("{0}", txtAuthCode.Text.Trim());
                    string tenantId = string.Format("{0}", txtTenant.Text.Trim());

                    parameters.Add("appSign", "estore");
                    parameters.Add("terminalType", "POS-X86");
                    parameters.Add("computerName", DeviceUtils.Instance.ComputerName);
                    parameters.Add("macAddress", DeviceUtils.Instance.MacAddress);
                    parameters.Add("serialNumber", DeviceUtils.Instance.DiskID);
                    parameters.Add("cpuNumber", DeviceUtils.Instance.CpuID);
                    parameters.Add("authCode", authCode);
                    parameters.Add("tenantId", tenantId);

                    var keys = new System.Collections.Generic.List<String>();
                    // The signature is computed only after every other parameter has been added,
                    // and it is given an empty key list.
                    parameters.Add("sign", OpenApiUtils.Instance.Sign(parameters, keys));
                    var response = JsonUtils.Deserialize<OpenResponse<RegistrationCode>>(HttpClientUtils.PostAsync(openApi, openApi.Open, parameters, 20));
                    // Code 0 counts as success; any other code shows the server's Msg as a toast.
                    // A response that fails to parse throws and lands in the catch.
                    if (response.Code == 0)
                    {                     
                        var info = new System.Text.StringBuilder();
                        info.AppendFormat("门店名称:{0}", response.Data.StoreName);
                        // Nothing is stored unless the user confirms the store name; cancelling
                        // leaves the database untouched.
                        if (DialogForm.ShowConfirm(this, "授权信息确认", info.ToString(), null))
                        {
                            // The new Id is replaced below by the stored row's Id when one exists,
                            // so the save targets that existing row instead of adding a second
                            // authorization.
                            var authc = new Authc();
                            authc.Id = IdWorkerUtils.Instance.NextId();
                            authc.TenantId = response.Data.TenantId;
                            authc.StoreId = response.Data.StoreId;
                            authc.StoreName = response.Data.StoreName;
                            authc.StoreNo = response.Data.StoreNo;

                            authc.PosId = response.Data.PosId;
                            authc.PosNo = response.Data.PosNo;

                            authc.DiskSerialNumber = DeviceUtils.Instance.DiskID;
                            authc.CpuSerialNumber = DeviceUtils.Instance.CpuID;
                            authc.CompterName = DeviceUtils.Instance.ComputerName;
                            authc.MacAddress = DeviceUtils.Instance.MacAddress;

                            // These three fields are set again with the same values assigned
                            // above.
                            authc.StoreId = response.Data.StoreId;
                            authc.StoreNo = response.Data.StoreNo;
                            authc.StoreName = response.Data.StoreName;

                            // Both flags stay true when no authorization is stored and become
                            // false only when the tenant or store matches the stored one; e.g.
                            // same tenant with a different store gives firstUser false and
                            // firstStore true. They are passed to InitUtils.Init.
                            var firstUser = true;
                            var firstStore = true;
                            // The lock serialises this database write with other code that takes
                            // Global.Instance.SyncLock.
                            lock (Global.Instance.SyncLock)
                            {
                                using (var db = Global.Instance.OpenDataBase)
                                {
                                    var current = db.Query<Authc>().FirstOrDefault();
                                    if (current != null)
                                    {
                                        authc.Id = current.Id;
                                        firstUser = !authc.TenantId.Equals(current.TenantId);
                                        firstStore = !authc.StoreId.Equals(current.StoreId);
                                    }
                                    // Two API entries, OTHER and Business, are built from the same
                                    // returned AppKey and AppSecret.
                                    var openApiInfo = new EPOS.Entity.Apis
                                    {
                                        TenantId = authc.TenantId,
                                        ApiType = EPOS.Entity.ApiType.OTHER.ToString(),
                                        AppKey = response.Data.AppKey,
                                        AppSecret = response.Data.AppSecret,
                                        Locale = "zh-CN",
                                        Format = "json",
                                        Client = "desktop",
                                        Version = "1.0",
                                        Routing = 0,
                                        Memo = "系统默认"
                                    };

                                    var posApiInfo = new EPOS.Entity.Apis
                                    {
                                        TenantId = authc.TenantId,
                                        ApiType = EPOS.Entity.ApiType.Business.ToString(),
                                        AppKey = response.Data.AppKey,
                                        AppSecret = response.Data.AppSecret,
                                        Locale = "zh-CN",
                                        Format = "json",
                                        Client = "desktop",
                                        Version = "1.0",
                                        Routing = 0,
                                        Memo = "系统默认"
                                    };

                                    // In one transaction the authorization is saved, every
                                    // pos_apis row is deleted and the two new entries are
                                    // inserted; if an exception is thrown before Complete, nothing
                                    // is committed.
                                    using (var trans = db.GetTransaction())
                                    {
                                        db.Save(authc);
                                        db.Execute("delete from pos_apis");
                                        db.Save(openApiInfo);
                                        db.Save(posApiInfo);
                                        trans.Complete();
                                    }
                                }
                            }

                            // Runs after the lock is released, in this order: tenant and store
                            // initialisation with the flags, an OpenApiUtils refresh once the new
                            // pos_apis rows are committed, a reload of the global authorization
                            // and store info, and then Registed.
                            Core.Utils.InitUtils.Instance.Init(authc.TenantId, authc.StoreId, firstUser, firstStore);
                            OpenApiUtils.Instance.Refresh();
                            Global.Instance.InitAuthc();
                            Global.Instance.InstallStoreInfo();
                            // Registed is raised only here, after a confirmed and committed
                            // registration.
                            this.OnRegisted(new RegistedEventArgs(authc));


                        }
                    }
                    else
                    {
                        ShowToastNotify(this, response.Msg);
                    }
                }
                else
                {
                    ShowToastNotify(this, "请输入产品激活码...");
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "保存POS注册信息异常");
                ShowToastNotify(this, "授权操作发生错误!");
            }
            finally
            {
                btnRegist.Enabled = true;
                btnRegist.Text = "确定";
            }
        }
        private void OnRegistTouchClick(object sender, TouchButtonXEventArgs e)
        {
            Activation();

        }

        /// <summary>
        /// Hides the control while the base resize runs and then shows it; it ends up visible even
        /// if it was hidden before.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            Visible = false;
            base.OnResize(e);
            Visible = true;
        }

        private void OnCloseTouchClick(object sender, TouchButtonXEventArgs e)
        {
            // Raises Closed with no Authc, and only when the touch value is "close".
            if (e.Value == "close")
            {
                this.OnClosed(new RegistedEventArgs());
            }
        }
        /// <summary>
        /// Registed carries the stored Authc; the Closed event's args carry a null Authc.
        /// </summary>
        public event RegistedEventHandler Registed;
        protected virtual void OnRegisted(RegistedEventArgs e)
        {
            Registed?.Invoke(this, e);
        }
        public event RegistedEventHandler Closed;
        protected virtual void OnClosed(RegistedEventArgs e)
        {
            Closed?.Invoke(this, e);
        }

        /// <summary>
        /// Enter in the activation-code box starts the same Activation as the button.
        /// </summary>
        private void OnAuthCodeEnterClick(object sender, EnterEventArg e)
        {
            Activation();
        }
    }
}
