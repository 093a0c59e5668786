using System;
using System.Drawing;
using System.Windows.Forms;
using EPOS.Common;
using EPOS.Common.EventsManager;
using EPOS.Component;
using EPOS.Entity;
using LabelPrinterV3;

namespace BarcodeScale
{
    /// <summary>
    /// 主窗口: the title bar (MainControlBox) over the entries of the parts: 标签打印 (the label
    /// printer window) and 清除数据 (InitDataForm). On the first start (no store data yet) it
    /// downloads the data before anything else.
    /// </summary>
    public class DefaultTemplate : BaseForm
    {
        private readonly MainControlBox controlBox;

        private Point dragCursor;
        private Point dragLocation;

        public DefaultTemplate()
        {
            Text = "外设管理";
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = Color.White;
            ClientSize = new Size(1024, 640);

            controlBox = new MainControlBox
            {
                Dock = DockStyle.Top,
                Title = "外设管理",
                MoreInfo = Global.Instance.Authc.StoreName,
                ShowTitle = true,
                ShowMoreInfo = true,
                NetworkStatus = Global.Instance.Online
            };
            controlBox.MinimizedClick += (s, e) => WindowState = FormWindowState.Minimized;
            controlBox.MaxClick += (s, e) => WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            controlBox.CloseClick += (s, e) => Close();
            // The bar forwards presses on its labels too; the window follows the cursor.
            controlBox.MouseDown += (s, e) => { dragCursor = Cursor.Position; dragLocation = Location; };
            controlBox.MouseMove += (s, e) =>
            {
                if (e.Button == MouseButtons.Left && WindowState == FormWindowState.Normal)
                    Location = new Point(dragLocation.X + Cursor.Position.X - dragCursor.X, dragLocation.Y + Cursor.Position.Y - dragCursor.Y);
            };

            Controls.Add(NewEntry("btnLabelPrinter", "标签打印", 0, OnLabelPrinterTouchClick));
            Controls.Add(NewEntry("btnInitData", "清除数据", 1, OnInitDataTouchClick));
            Controls.Add(controlBox);
            MsgEvent.Subscribe("system:network", OnNetwork);
        }

        private TouchButtonX NewEntry(string name, string text, int index, TouchButtonX.EventHandler handler)
        {
            var button = new TouchButtonX
            {
                Name = name,
                Text = text,
                KeyCode = name,
                Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
                Location = new Point(192 + index * 340, 240),
                Size = new Size(300, 160),
                BackColor = Color.FromArgb(51, 133, 255),
                BackColor2 = Color.LightGray,
                ForeColor = Color.White,
                Cursor = Cursors.Hand
            };
            button.Style.Alignment = StringAlignment.Center;
            button.TouchClick += handler;
            return button;
        }

        /// <summary>
        /// NetworkJob sends the state from its timer thread.
        /// </summary>
        private void OnNetwork(object data, object extra)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            BeginInvoke(new Action(() => controlBox.NetworkStatus = (bool)data));
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // No store yet: the first start must download (DownloadControl asks to retry until it
            // has the data, or reports false, and then the program does not go on).
            if (Global.Instance.Store == null)
            {
                using (var form = new DownloadForm())
                {
                    if (form.ShowDialog(this) != DialogResult.OK)
                    {
                        Close();
                    }
                }
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            controlBox?.ChangeMaxBoxUi(WindowState);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            MsgEvent.Unsubscribe("system:network", OnNetwork);
            base.OnFormClosed(e);
        }

        private void OnLabelPrinterTouchClick(object sender, TouchButtonXEventArgs e)
        {
            using (var form = new MainForm())
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// InitDataForm closes its owner with itself, so it is shown over a mask that is its owner.
        /// </summary>
        private void OnInitDataTouchClick(object sender, TouchButtonXEventArgs e)
        {
            using (var form = new InitDataForm())
            {
                TransparentForm.CreateInstrance()
                    .ShowForm(this, null, this, form, 0.5, null, null, null, null, "#000000");
            }
        }
    }
}
