/*
 * A WinForms text box that the user can drag to move, drag by its bottom-right corner to resize,
 * nudge with Ctrl plus an arrow key, and double-click to pick a font. Mouse down records the grab
 * point and the current size, then chooses between resizing and moving. Mouse move applies the
 * change while the button is held, and mouse up ends the drag. The height is reset to the font
 * height whenever the font changes or non-empty text is entered, so a height set by dragging lasts
 * only until the next such change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LabelPrinterV3.Component
{
    public class TextBoxExt : System.Windows.Forms.TextBox
    {
        private bool moving = false;   // 是否处于拖拽状态
        private int left;              // 拖拽后的横坐标
        private int top;               // 拖拽后的纵坐标
        private int width;             // 拖拽后的长度
        private int height;            // 拖拽后的高度
        /// <summary>
        /// Step in pixels for moves. With 1, drag deltas pass through unchanged and each Ctrl+arrow
        /// press moves one pixel.
        /// </summary>
        private int unit = 1;          // 拖拽的单位像素 
        /// <summary>
        /// Size at mouse down. Resizing adds the mouse delta to this, not to the current size.
        /// </summary>
        private Size size = new Size(0, 0);             // 拖拽前的大小
        private Point offset = new Point(0, 0);         // 鼠标开始的位置
        private EnumAdjust adjust;     // 拖拽类型

        public TextBoxExt()
            : base()
        {
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
        }

        public TextBoxExt(System.ComponentModel.IContainer container)
            : this()
        {
            // Adding the box to the container ties its disposal to the container's disposal.
            container.Add(this);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            if (!String.IsNullOrEmpty(this.Text))
            {
                this.Height = this.FontHeight;
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);

            this.Height = this.FontHeight;
        }

        // 拖拽更改控件大小的区域
        private Rectangle RecAdjustSize
        {
            get
            {
                // A 15-pixel square in the bottom-right corner. For a 100×20 box it spans x 85–99
                // and y 5–19.
                return new Rectangle(this.Width - 15, this.Height - 15, 15, 15);
            }
        }

        private Rectangle RecAdjustPostion
        {
            get
            {
                // Covers the whole control, so it catches every press the corner square does not.
                // The corner check must run first, or resizing could never be chosen.
                return new Rectangle(0, 0, this.Width, this.Height);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            moving = true;
            { // 初始化
                // Mouse coordinates are relative to the control, so this is the grab point inside
                // the box.
                offset = new Point(e.X, e.Y);
                size.Width = this.Width;
                size.Height = this.Height;
            }

            if (this.RecAdjustSize.Contains(e.X, e.Y))
            {
                this.Cursor = Cursors.SizeNWSE;
                adjust = EnumAdjust.Size;
            }
            else if (this.RecAdjustPostion.Contains(e.X, e.Y))
            {
                this.Cursor = Cursors.SizeAll;
                adjust = EnumAdjust.Position;
            }
            else
            {
                adjust = EnumAdjust.Nothing;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            this.Cursor = Cursors.Default;
            moving = false;
            base.OnMouseUp(mevent);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            this.SetCursor(e.X, e.Y);

            left = this.Left;
            top = this.Top;
            width = this.Width;
            height = this.Height;
            if (moving)
            {
                switch (adjust)
                {
                    case EnumAdjust.Size:
                        // The box does not move while resizing, so e.X keeps the same origin and
                        // e.X - offset.X is the growth since the press. From width 100, with the
                        // press at x 90 and the mouse now at x 110, the width becomes 120.
                        width = size.Width + (e.X - offset.X);
                        height = size.Height + (e.Y - offset.Y);
                        break;
                    case EnumAdjust.Position:
                        // The box moves with the mouse, so after each step e.X is back near
                        // offset.X and the delta is only the motion since the last move. Dividing
                        // and then multiplying by unit rounds it toward zero to a multiple of
                        // unit: 12 would become 10 if unit were 5.
                        left = this.Location.X + (e.X - offset.X) / unit * unit;
                        top = this.Location.Y + (e.Y - offset.Y) / unit * unit;
                        break;
                }

                // Keeps the box at least one pixel from the parent's left and top edges.
                if (left < 1)
                {
                    left = 1;
                }
                if (top < 1)
                {
                    top = 1;
                }
                this.SetBounds(left, top, width, height);
            }
            base.OnMouseMove(e);
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            // Ctrl plus an arrow key moves the box by unit pixels. Other keys, and arrows pressed
            // without Ctrl, change nothing here.
            if (e.Control)
            { // 描点移动
                switch (e.KeyCode)
                {
                    case Keys.Left:
                        this.Left -= unit;
                        break;
                    case Keys.Right:
                        this.Left += unit;
                        break;
                    case Keys.Up:
                        this.Top -= unit;
                        break;
                    case Keys.Down:
                        this.Top += unit;
                        break;
                }
            }
        }

        private void SetCursor(int x, int y)
        {
            // The resize cursor shows only while hovering over the corner square with no drag
            // under way. Every other case sets the default cursor.
            if (!moving && this.RecAdjustSize.Contains(x, y))
            {
                this.Cursor = Cursors.SizeNWSE;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);

            // The font is applied only when the dialog returns OK. Setting it raises
            // OnFontChanged, which resets the height.
            using (FontDialog dialog = new FontDialog())
            {
                dialog.Font = this.Font;
                if (System.Windows.Forms.DialogResult.OK == dialog.ShowDialog())
                {
                    Font newFont = dialog.Font;
                    this.Font = newFont;
                }
            }
        }
    }
}
