// Stand-in for the DotNetBar control suite (DevComponents): the editors ComboItem (a combo box
// entry), IpAddressInput (an address box whose Value is its text) and the button settings.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    public class ComboItem
    {
        public string Text { get; set; }

        public object Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    public class InputButtonSettings
    {
        public eShortcut Shortcut { get; set; }

        public bool Visible { get; set; }
    }

    public class IpAddressInput : TextBox, ISupportInitialize
    {
        public bool AutoOverwrite { get; set; }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();

        public eDotNetBarStyle Style { get; set; }

        /// <summary>The address typed in; null when the box is empty.</summary>
        public string Value
        {
            get { return Text.Length == 0 ? null : Text; }
            set { Text = value ?? string.Empty; }
        }

        public event EventHandler ValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ValueChanged?.Invoke(this, e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
