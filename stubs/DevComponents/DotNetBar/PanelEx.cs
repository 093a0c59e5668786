// Stand-in for the DotNetBar control suite (DevComponents): PanelEx, a panel that paints the
// fill and border colours of its Style.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class PanelEx : Panel
    {
        public PanelEx()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public ItemStyle Style { get; } = new ItemStyle();

        public Color CanvasColor { get; set; }

        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        public Color DisabledBackColor { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Color fill = Style.BackColor1.Color;
            if (!fill.IsEmpty && fill.A > 0)
            {
                using (var brush = new SolidBrush(Color.FromArgb(Style.BackColor1.Alpha * fill.A / 255, fill)))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            Color line = Style.BorderColor.Color;
            if (Style.Border == eBorderType.SingleLine && !line.IsEmpty)
            {
                var r = new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
                using (var pen = new Pen(line))
                {
                    eBorderSide side = Style.BorderSide;
                    if ((side & eBorderSide.Left) != 0) e.Graphics.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom);
                    if ((side & eBorderSide.Right) != 0) e.Graphics.DrawLine(pen, r.Right, r.Top, r.Right, r.Bottom);
                    if ((side & eBorderSide.Top) != 0) e.Graphics.DrawLine(pen, r.Left, r.Top, r.Right, r.Top);
                    if ((side & eBorderSide.Bottom) != 0) e.Graphics.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Bottom);
                }
            }
        }
    }
}
