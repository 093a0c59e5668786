using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace EPOS.Component
{
    /// <summary>
    /// 触摸标签: a label that works as a button; a tap raises TouchClick. It is filled with
    /// BackColor1, and with BackColor2 while it is held down.
    /// </summary>
    public class TouchLabelX : LabelX
    {
        public event System.EventHandler TouchClick;

        private bool _pressed;

        public Color BackColor1 { get; set; }

        public Color BackColor2 { get; set; }

        public string KeyCode { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                _pressed = true;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_pressed)
            {
                _pressed = false;
                Invalidate();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            TouchClick?.Invoke(this, e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Color fill = _pressed ? BackColor2 : BackColor1;
            if (!fill.IsEmpty && fill.A > 0)
            {
                // Kept see-through so the background image still shows under it.
                using (var brush = new SolidBrush(Color.FromArgb(Math.Min((int)fill.A, 160), fill)))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }
    }
}
