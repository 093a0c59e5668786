using System;
using System.Windows.Forms;
using BarcodeScale;

namespace LabelPrinterV3
{
    /// <summary>
    /// 同步数据：hosts the program's DownloadControl, starts an (incremental) download when shown
    /// and closes when the control reports the result (OK when the host may go on).
    /// </summary>
    public class DownloadForm : Form
    {
        private DownloadControl downloadControl;

        public DownloadForm()
        {
            downloadControl = new DownloadControl();
            downloadControl.Dock = DockStyle.Fill;
            downloadControl.Download += OnDownload;

            Text = "同步数据";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = downloadControl.Size;
            Controls.Add(downloadControl);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            downloadControl.TimerStartDownload();
        }

        /// <summary>
        /// Raised on the timer thread or the UI thread, so the close goes through BeginInvoke.
        /// </summary>
        private void OnDownload(object sender, DownloadEventArgs e)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            BeginInvoke(new Action(() =>
            {
                DialogResult = e.Result ? DialogResult.OK : DialogResult.Cancel;
                Close();
            }));
        }
    }
}
