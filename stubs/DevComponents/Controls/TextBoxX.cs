// Stand-in for the DotNetBar control suite (DevComponents): TextBoxX, a text box.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();

        public Color DisabledBackColor { get; set; }

        public bool PreventEnterBeep { get; set; }

        public eWatermarkBehavior WatermarkBehavior { get; set; }

        public string WatermarkText { get; set; }

        public Font WatermarkFont { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (PreventEnterBeep && !Multiline && e.KeyChar == '\r')
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
