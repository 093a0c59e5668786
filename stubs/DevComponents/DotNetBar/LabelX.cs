// Stand-in for the DotNetBar control suite (DevComponents): LabelX, a label that shows its text
// with the DotNetBar markup tags (<b>, <br/> …) taken out, and its Symbol (a Material icon code)
// as a plain glyph before it.
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class LabelX : Label
    {
        private StringAlignment textAlignment = StringAlignment.Near;
        private string symbol;

        // The Material icon font is not at hand: the icons the program shows are drawn as these glyphs.
        private static readonly Dictionary<string, string> Glyphs =
            new Dictionary<string, string>
            {
                { "57691", "\u2014" }, { "57676", "\u2715" }, { "58305", "\u25A1" }, { "58336", "\u2750" }
            };

        public LabelX()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public int PaddingLeft { get; set; }

        public Color SymbolColor { get; set; }

        public float SymbolSize { get; set; }

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; Invalidate(); }
        }

        public eSymbolSet SymbolSet { get; set; }

        public int ImageTextSpacing { get; set; }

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
            string text = StripMarkup(Text);
            string glyph;
            if (!string.IsNullOrEmpty(symbol) && Glyphs.TryGetValue(symbol, out glyph))
            {
                using (var font = new Font(Font.FontFamily, SymbolSize > 0 ? SymbolSize : Font.Size))
                {
                    Color color = SymbolColor.IsEmpty ? ForeColor : SymbolColor;
                    if (text.Length == 0)
                    {
                        TextRenderer.DrawText(e.Graphics, glyph, font, rect, color, flags);
                        return;
                    }
                    int width = TextRenderer.MeasureText(glyph, font).Width;
                    TextRenderer.DrawText(e.Graphics, glyph, font, new Rectangle(rect.X, 0, width, rect.Height), color,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
                    rect = new Rectangle(rect.X + width + ImageTextSpacing, 0, rect.Width - width - ImageTextSpacing, rect.Height);
                }
            }
            TextRenderer.DrawText(e.Graphics, text, Font, rect, Enabled ? ForeColor : SystemColors.GrayText, flags);
        }

        private static string StripMarkup(string text)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            text = Regex.Replace(text, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            return Regex.Replace(text, @"</?[a-zA-Z][^<>]*>", string.Empty);
        }
    }
}
