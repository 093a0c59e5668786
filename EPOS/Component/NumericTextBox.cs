using System;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace EPOS.Component
{
    /// <summary>
    /// 数字输入框: takes digits only, plus the decimal separator, a leading minus sign and spaces
    /// when allowed; the Enter key raises OnEnterClick.
    /// </summary>
    public class NumericTextBox : TextBoxX
    {
        public delegate void EventHandler(object sender, EnterEventArg e);

        public event EventHandler OnEnterClick;

        public bool AllowDecimalSeparator { get; set; }

        public bool AllowNegativeSign { get; set; }

        public bool AllowSpace { get; set; }

        /// <summary>
        /// The most digits after the decimal separator; 0 leaves them unbounded.
        /// </summary>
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
            if (char.IsControl(c))
                return c != '\r';
            // The text as it would be around the typed character.
            int start = SelectionStart;
            string before = Text.Substring(0, start);
            string after = Text.Substring(Math.Min(Text.Length, start + SelectionLength));
            string rest = before + after;
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            if (char.IsDigit(c))
            {
                int at = before.IndexOf(separator, StringComparison.Ordinal);
                if (AllowDecimalSeparator && MaxDecimalDigit > 0 && at >= 0)
                {
                    int decimals = before.Length - at - separator.Length + after.Length;
                    return decimals < MaxDecimalDigit;
                }
                return true;
            }
            if (separator.IndexOf(c) >= 0)
                return AllowDecimalSeparator && !rest.Contains(separator);
            if (c == '-')
                return AllowNegativeSign && start == 0 && !rest.Contains("-");
            if (c == ' ')
                return AllowSpace;
            return false;
        }
    }

    public class EnterEventArg : EventArgs
    {
    }
}
