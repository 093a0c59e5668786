// Stand-in for the DotNetBar control suite (DevComponents): ButtonX, a button. It draws its own
// text, centred and unclipped: Mono's Button draws none when the font is taller than the room.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ButtonX : Button
    {
        private string text = string.Empty;

        public override string Text
        {
            get { return text; }
            set
            {
                text = value ?? string.Empty;
                Invalidate();
                OnTextChanged(System.EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoClipping);
        }

        public eButtonColor ColorTable { get; set; }

        public eDotNetBarStyle Style { get; set; }

        public eHotTrackingStyle HotTrackingStyle { get; set; }

        public Color TextColor
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }
    }
}
