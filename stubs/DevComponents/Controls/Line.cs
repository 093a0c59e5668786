// Stand-in for the DotNetBar control suite (DevComponents): Line, a horizontal or vertical line
// drawn in ForeColor.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class Line : Control
    {
        public Line()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
        }

        public bool VerticalLine { get; set; }

        public DashStyle DashStyle { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (var pen = new Pen(ForeColor) { DashStyle = DashStyle })
            {
                if (VerticalLine) e.Graphics.DrawLine(pen, Width / 2, 0, Width / 2, Height);
                else e.Graphics.DrawLine(pen, 0, Height / 2, Width, Height / 2);
            }
            base.OnPaint(e);
        }
    }
}
