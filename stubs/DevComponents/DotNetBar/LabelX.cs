// Stand-in for the DotNetBar control suite (DevComponents): LabelX, a label that shows its text
// with the DotNetBar markup tags (<b>, <br/> …) taken out.
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class LabelX : Label
    {
        private StringAlignment textAlignment = StringAlignment.Near;

        public LabelX()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public int PaddingLeft { get; set; }

        public Color SymbolColor { get; set; }

        public float SymbolSize { get; set; }

        public StringAlignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color back = BackgroundStyle.BackColor;
            if (!back.IsEmpty && back.A > 0)
            {
                using (var brush = new SolidBrush(back))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix;
            if (textAlignment == StringAlignment.Center) flags |= TextFormatFlags.HorizontalCenter;
            else if (textAlignment == StringAlignment.Far) flags |= TextFormatFlags.Right;
            var rect = new Rectangle(PaddingLeft, 0, ClientSize.Width - PaddingLeft, ClientSize.Height);
            TextRenderer.DrawText(e.Graphics, StripMarkup(Text), Font, rect, Enabled ? ForeColor : SystemColors.GrayText, flags);
        }

        private static string StripMarkup(string text)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            text = Regex.Replace(text, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            return Regex.Replace(text, @"</?[a-zA-Z][^<>]*>", string.Empty);
        }
    }
}
