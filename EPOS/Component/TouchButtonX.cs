/*
 * Extends the DotNetBar panel into a touch button. Mouse down and up set and clear _pressed and
 * repaint. The background paint lays BackColor2 over the panel while the button is held or
 * disabled, and the text is drawn on top using the panel Style's alignment, font and colour. A
 * click raises TouchClick with KeyCode as the event's Value. Lock, Notify, Symbol and BackColor1
 * are only stored here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace EPOS.Component
{
    /// <summary>
    /// 触摸按钮: a painted button; a tap raises TouchClick carrying the button's KeyCode. While it
    /// is held down or disabled it is filled with BackColor2.
    /// </summary>
    public class TouchButtonX : PanelEx
    {
        public delegate void EventHandler(object sender, TouchButtonXEventArgs e);

        public event EventHandler TouchClick;

        /// <summary>
        /// Set by a left-button press and cleared by the next mouse release.
        /// </summary>
        private bool _pressed;

        public Color BackColor1 { get; set; }

        public Color BackColor2 { get; set; }

        public string KeyCode { get; set; }

        public bool Lock { get; set; }

        public Size LockSize { get; set; }

        public bool Notify { get; set; }

        public Color NotifyColor { get; set; }

        public Size NotifySize { get; set; }

        public string NotifyText { get; set; }

        public Color SymbolColor { get; set; }

        public float SymbolSize { get; set; }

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
            // KeyCode is passed as it is, null included, so one handler can tell several buttons
            // apart.
            TouchClick?.Invoke(this, new TouchButtonXEventArgs(KeyCode));
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Text and the enabled state change what the paint methods draw, so each change forces
            // a repaint.
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // Drawn after the panel's own background so it covers it; an empty BackColor2 leaves
            // the normal background showing.
            if ((_pressed || !Enabled) && !BackColor2.IsEmpty)
            {
                using (var brush = new SolidBrush(BackColor2))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine;
            // Near alignment adds no horizontal flag, which TextRenderer draws as left-aligned.
            if (Style.Alignment == StringAlignment.Center) flags |= TextFormatFlags.HorizontalCenter;
            else if (Style.Alignment == StringAlignment.Far) flags |= TextFormatFlags.Right;
            // An empty Style colour falls back to ForeColor, and a null Style.Font falls back to
            // Font.
            Color fore = Style.ForeColor.Color.IsEmpty ? ForeColor : Style.ForeColor.Color;
            TextRenderer.DrawText(e.Graphics, Text, Style.Font ?? Font, ClientRectangle, fore, flags);
        }
    }

    public class TouchButtonXEventArgs : EventArgs
    {
        public TouchButtonXEventArgs(string value)
        {
            Value = value;
        }

        /// <summary>
        /// The KeyCode of the tapped button.
        /// </summary>
        public string Value { get; private set; }
    }
}
