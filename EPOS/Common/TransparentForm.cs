using System;
using System.Drawing;
using System.Windows.Forms;

namespace EPOS.Common
{
    /// <summary>
    /// 遮罩窗体: lays a see-through mask of one colour over the owner's window and shows a window
    /// modally on top of it; the mask goes when that window closes.
    /// </summary>
    public class TransparentForm : Form
    {
        private TransparentForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
        }

        public static TransparentForm CreateInstrance()
        {
            return new TransparentForm();
        }

        /// <summary>
        /// Shows content modally over a mask covering bounds (or the owner) and returns its result.
        /// </summary>
        /// <param name="owner">the window the mask belongs to</param>
        /// <param name="parent">the window the content is centred on; the mask when null</param>
        /// <param name="bounds">the window the mask covers; the owner when null</param>
        /// <param name="content">the window shown</param>
        /// <param name="opacity">the mask's opacity, 0..1</param>
        /// <param name="state1">not used; the caller passes null</param>
        /// <param name="state2">not used; the caller passes null</param>
        /// <param name="state3">not used; the caller passes null</param>
        /// <param name="state4">not used; the caller passes null</param>
        /// <param name="maskColor">the mask's colour, e.g. "#000000"</param>
        public DialogResult ShowForm(Form owner, Form parent, Form bounds, Form content, double opacity,
            object state1, object state2, object state3, object state4, string maskColor)
        {
            Form cover = bounds ?? owner;
            BackColor = string.IsNullOrEmpty(maskColor) ? Color.Black : ColorTranslator.FromHtml(maskColor);
            Opacity = opacity;
            if (cover != null)
                Bounds = cover.Bounds;
            try
            {
                if (cover != null && cover.Visible)
                    Show(owner);
                else
                    Show();
                content.StartPosition = FormStartPosition.CenterParent;
                return content.ShowDialog(parent != null && parent.Visible ? (IWin32Window)parent : this);
            }
            finally
            {
                Close();
                Dispose();
            }
        }
    }

    /// <summary>
    /// What a window shown over the mask hands back to its caller.
    /// </summary>
    public class TransparentEventArgs : EventArgs
    {
        public object Data { get; set; }
    }
}
