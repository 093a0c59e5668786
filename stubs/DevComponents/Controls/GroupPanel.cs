// Stand-in for the DotNetBar control suite (DevComponents): GroupPanel, a panel with a border
// and its Text as title.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class GroupPanel : Panel
    {
        public GroupPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public ElementStyle Style { get; } = new ElementStyle();

        public ElementStyle StyleMouseDown { get; } = new ElementStyle();

        public ElementStyle StyleMouseOver { get; } = new ElementStyle();

        public Color CanvasColor { get; set; }

        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        public Color DisabledBackColor { get; set; }

        public bool DrawTitleBox { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int title = string.IsNullOrEmpty(Text) ? 0 : Font.Height + 4;
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            if (title > 0)
            {
                TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, ClientSize.Width - 8, title), ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, title, ClientSize.Width, title);
            }
        }
    }
}
