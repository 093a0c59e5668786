/*
 * Builds a fixed-size modal message box in code and shows it over the owner's window. The private
 * constructor lays out the label and one or two buttons. Show picks the parent form and runs
 * ShowDialog, and ShowConfirm and ShowAlert turn the returned DialogResult into their results.
 * Each call creates and disposes its own dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EPOS.Component
{
    /// <summary>
    /// 对话框: a modal window with a title, a message and one (alert) or two (confirm) buttons.
    /// </summary>
    public class DialogForm : Form
    {
        private DialogForm(string title, string msg, bool confirm)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            BackColor = Color.White;
            Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            ClientSize = new Size(420, 200);

            var lblMsg = new Label();
            lblMsg.Name = "lblMsg";
            lblMsg.Text = msg;
            lblMsg.TextAlign = ContentAlignment.MiddleCenter;
            lblMsg.Location = new Point(20, 20);
            lblMsg.Size = new Size(380, 110);
            Controls.Add(lblMsg);

            // OK is the AcceptButton for Enter. In an alert it is also the CancelButton, so Esc
            // ends the dialog with OK too.
            var btnOk = NewButton("btnOk", "确定", DialogResult.OK);
            AcceptButton = btnOk;
            if (confirm)
            {
                var btnCancel = NewButton("btnCancel", "取消", DialogResult.Cancel);
                CancelButton = btnCancel;
                // Two 110-pixel buttons with a 40-pixel gap are centred in the 420-wide client
                // area: 80 + 110 + 40 + 110 + 80 = 420. The single alert button uses 155 + 110 +
                // 155.
                btnOk.Location = new Point(80, 145);
                btnCancel.Location = new Point(230, 145);
            }
            else
            {
                CancelButton = btnOk;
                btnOk.Location = new Point(155, 145);
            }
        }

        private Button NewButton(string name, string text, DialogResult result)
        {
            var button = new Button();
            button.Name = name;
            button.Text = text;
            button.DialogResult = result;
            button.Size = new Size(110, 36);
            Controls.Add(button);
            return button;
        }

        private static DialogResult Show(Control owner, string title, string msg, bool confirm)
        {
            using (var dialog = new DialogForm(title, msg, confirm))
            {
                // A control owner is resolved to its containing form. With no owner, no form, or a
                // hidden form, the dialog is centred on the screen and shown without an explicit
                // owner.
                Form form = owner == null ? null : (owner as Form ?? owner.FindForm());
                if (form == null || !form.Visible)
                {
                    dialog.StartPosition = FormStartPosition.CenterScreen;
                    return dialog.ShowDialog();
                }
                return dialog.ShowDialog(form);
            }
        }

        /// <summary>
        /// 确认框: true when the user answers 确定.
        /// </summary>
        /// <param name="state">not used; the callers pass null</param>
        public static bool ShowConfirm(Control owner, string title, string msg, object state = null)
        {
            // Closing with the title bar's close button does not return OK, so it counts as a
            // refusal just like 取消.
            return Show(owner, title, msg, true) == DialogResult.OK;
        }

        /// <summary>
        /// 提示框: returns once the user closes it.
        /// </summary>
        public static DialogResult ShowAlert(Control owner, string title, string msg)
        {
            return Show(owner, title, msg, false);
        }
    }
}
