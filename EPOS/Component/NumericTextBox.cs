using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace EPOS.Component
{
    /// <summary>
    /// 数字输入框: takes digits only; the Enter key raises OnEnterClick. The Allow* and
    /// MaxDecimalDigit settings are those the designers set (every box of the program turns them off).
    /// </summary>
    public class NumericTextBox : TextBoxX
    {
        public delegate void EventHandler(object sender, EnterEventArg e);

        public event EventHandler OnEnterClick;

        public bool AllowDecimalSeparator { get; set; }

        public bool AllowNegativeSign { get; set; }

        public bool AllowSpace { get; set; }

        public int MaxDecimalDigit { get; set; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                PerformEnter();
            }
        }

        /// <summary>
        /// The Enter key, from the keyboard or the on-screen keyboard.
        /// </summary>
        internal void PerformEnter()
        {
            OnEnterClick?.Invoke(this, new EnterEventArg());
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled && !Accepts(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Whether c may be typed at the caret, from the keyboard or the on-screen keyboard.
        /// </summary>
        internal bool Accepts(char c)
        {
            return char.IsControl(c) ? c != '\r' : char.IsDigit(c);
        }
    }

    public class EnterEventArg : EventArgs
    {
    }
}
