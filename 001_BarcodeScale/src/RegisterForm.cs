using System;
using System.Drawing;
using System.Windows.Forms;
using BarcodeScale.Component;
using EPOS.Common;

namespace BarcodeScale
{
    /// <summary>
    /// 注册窗口: answers OK at once when the stored registration belongs to this machine; otherwise
    /// shows the product activation (RegistControl) under its header, OK once registered, Cancel
    /// when closed.
    /// </summary>
    public class RegisterForm : Form
    {
        public RegisterForm()
        {
            var top = new newTopControl { Title = "产品授权", Dock = DockStyle.Top };
            var regist = new RegistControl { Location = new Point(0, top.Height) };
            top.CloseClick += (s, e) => Close();
            regist.Closed += (s, e) => Close();
            regist.Registed += (s, e) => DialogResult = DialogResult.OK;

            Text = "产品授权";
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(regist.Width, top.Height + regist.Height);
            Controls.Add(regist);
            Controls.Add(top);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The registration is bound to the machine it was made on: its device fields must all be
            // this machine's; a blank one (never registered, or switched tenant) is not.
            var authc = Global.Instance.Authc;
            var device = DeviceUtils.Instance;
            if (!string.IsNullOrEmpty(authc.CompterName) && authc.CompterName == device.ComputerName && authc.MacAddress == device.MacAddress
                && authc.DiskSerialNumber == device.DiskID && authc.CpuSerialNumber == device.CpuID)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
