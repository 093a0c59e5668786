/*
 * Shows a short message in a borderless window that sizes itself to the text, is shown without
 * taking the focus, and closes when its timer fires. Show moves onto the owner's UI thread first,
 * closes any notice still tracked in _current, centres the new one on the owner's visible form or
 * on the screen's working area, and records it. On closing, a notice stops its timer and clears
 * _current only if _current still points to it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EPOS.Component
{
    /// <summary>
    /// 提示消息: a small borderless window centred on the owner's window that closes itself after
    /// the given time. A new notice replaces the one still showing.
    /// </summary>
    internal class ToastNotify : Form
    {
        private static ToastNotify _current;

        private readonly Timer _timer = new Timer();

        private ToastNotify(string msg, int timeout)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.FromArgb(64, 64, 64);
            ForeColor = Color.White;
            Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            Padding = new Padding(20, 12, 20, 12);

            var label = new Label();
            label.AutoSize = true;
            label.Text = msg;
            label.Location = new Point(Padding.Left, Padding.Top);
            Controls.Add(label);
            // The label's preferred size plus 20 pixels on each side and 12 at top and bottom: a
            // 100×20 text gives a 140×44 window.
            ClientSize = new Size(label.PreferredWidth + Padding.Horizontal, label.PreferredHeight + Padding.Vertical);

            // A WinForms Timer needs a positive interval, so a timeout of 0 or less becomes 1 ms
            // and the notice closes almost at once.
            _timer.Interval = Math.Max(1, timeout);
            _timer.Tick += (s, e) => Close();
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The countdown starts when the window first appears, not when it is built.
            _timer.Start();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _timer.Stop();
            // A notice clears the reference only while it is still the current one.
            if (_current == this)
                _current = null;
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _timer.Dispose();
            base.Dispose(disposing);
        }

        public static void Show(Control owner, string msg, int timeout)
        {
            // A call from another thread is posted to the owner's thread, and this call returns at
            // once.
            if (owner != null && owner.InvokeRequired)
            {
                owner.BeginInvoke(new Action(() => Show(owner, msg, timeout)));
                return;
            }
            if (_current != null && !_current.IsDisposed)
                _current.Close();

            var toast = new ToastNotify(msg, timeout);
            _current = toast;
            Form form = owner == null ? null : (owner as Form ?? owner.FindForm());
            Rectangle area = form != null && form.Visible
                ? form.Bounds
                : Screen.FromControl(owner ?? toast).WorkingArea;
            // Centring example: a 1024×768 area at (0, 0) puts a 140×44 notice at (442, 362).
            toast.Location = new Point(area.Left + (area.Width - toast.Width) / 2,
                area.Top + (area.Height - toast.Height) / 2);
            if (form != null && form.Visible)
            {
                toast.TopMost = form.TopMost;
                toast.Show(form);
            }
            else
            {
                toast.Show();
            }
        }
    }
}
