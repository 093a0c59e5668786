/*
 * Draws a four-by-four key pad itself and turns taps into edits of the focused text box. The
 * constructor records each key's grid cell and span in _keys, and KeyBounds turns a cell into
 * pixels for both painting and hit-testing. A key fires only when the mouse is released over the
 * key it went down on. Send then locates the focused text box by walking ActiveControl and edits
 * its selection directly. _pressed is the key drawn as held.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Keyboard;

namespace EPOS.Component
{
    /// <summary>
    /// 登录小键盘: an on-screen number pad. It never takes the focus; each key types its value into
    /// the text box that has it (a NumericTextBox filters it as a typed key), 退格 deletes, 清空
    /// clears and 确定 is the Enter key.
    /// </summary>
    public class LoginKeyboardControl : KeyboardControl
    {
        private const int GAP = 6;

        private class Key
        {
            public string Value;
            public string Caption;
            public int Column;
            public int Row;
            public int ColumnSpan = 1;
            public int RowSpan = 1;
            public bool Dark;
        }

        /// <summary>
        /// No two keys share a grid cell, so KeyAt finds at most one key for any point.
        /// </summary>
        private readonly List<Key> _keys = new List<Key>();

        private Key _pressed;

        /// <param name="showEnterKey">true: the pad has the 确定 (Enter) key</param>
        public LoginKeyboardControl(bool showEnterKey)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.UserPaint, true);
            string[] digits = { "1", "2", "3", "4", "5", "6", "7", "8", "9" };
            for (int i = 0; i < digits.Length; i++)
                _keys.Add(new Key { Value = digits[i], Caption = digits[i], Column = i % 3, Row = i / 3 });
            _keys.Add(new Key { Value = "0", Caption = "0", Column = 0, Row = 3, ColumnSpan = 3 });
            _keys.Add(new Key { Value = "back", Caption = "退格", Column = 3, Row = 0, Dark = true });
            if (showEnterKey)
            {
                _keys.Add(new Key { Value = "clear", Caption = "清空", Column = 3, Row = 1, Dark = true });
                _keys.Add(new Key { Value = "enter", Caption = "确定", Column = 3, Row = 2, RowSpan = 2, Dark = true });
            }
            else
            {
                _keys.Add(new Key { Value = "clear", Caption = "清空", Column = 3, Row = 1, RowSpan = 3, Dark = true });
            }
        }

        private Rectangle KeyBounds(Key key)
        {
            // The area starts GAP in from the top-left, and each key loses GAP in width and
            // height, leaving a GAP-wide margin on every side and between keys. For example, a
            // 406×206 client gives 100×50 cells, and '5' gets the bounds (106, 56, 94, 44).
            Rectangle area = new Rectangle(GAP, GAP, ClientSize.Width - GAP, ClientSize.Height - GAP);
            int w = area.Width / 4;
            int h = area.Height / 4;
            return new Rectangle(area.X + key.Column * w, area.Y + key.Row * h,
                key.ColumnSpan * w - GAP, key.RowSpan * h - GAP);
        }

        private Key KeyAt(Point p)
        {
            foreach (var key in _keys)
                if (KeyBounds(key).Contains(p))
                    return key;
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            // Only the left button arms a key; pressing between keys arms nothing.
            _pressed = KeyAt(e.Location);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Key key = _pressed;
            _pressed = null;
            Invalidate();
            // Moving off the key before release cancels the tap, as with an ordinary button.
            if (key != null && KeyAt(e.Location) == key)
                Send(key.Value);
        }

        /// <summary>
        /// The text box that has the focus in this window, if any.
        /// </summary>
        private TextBoxBase FocusedBox()
        {
            // Descends from the form through nested containers to the innermost active control. It
            // stops at a container that names itself as its active control.
            Control c = FindForm();
            while (c is ContainerControl && ((ContainerControl)c).ActiveControl != null && ((ContainerControl)c).ActiveControl != c)
                c = ((ContainerControl)c).ActiveControl;
            return c as TextBoxBase;
        }

        private void Send(string value)
        {
            TextBoxBase box = FocusedBox();
            if (box == null || box.ReadOnly || !box.Enabled) return;
            var numeric = box as NumericTextBox;
            switch (value)
            {
                case "back":
                    // With no selection, back first selects the character left of the caret, so
                    // clearing SelectedText deletes it. An existing selection is deleted as a
                    // whole, and at position 0 nothing changes.
                    if (box.SelectionLength == 0 && box.SelectionStart > 0)
                        box.Select(box.SelectionStart - 1, 1);
                    box.SelectedText = string.Empty;
                    break;
                case "clear":
                    box.Clear();
                    break;
                case "enter":
                    if (numeric != null)
                        numeric.PerformEnter();
                    break;
                default:
                    // A key's value passes the same Accepts test as a typed character, and is
                    // refused whole if the text would exceed MaxLength. For example, with
                    // MaxLength 6 and "12345" unselected, one more digit fits and the next is
                    // refused.
                    if (numeric != null && !numeric.Accepts(value[0])) return;
                    if (box.TextLength - box.SelectionLength + value.Length > box.MaxLength) return;
                    box.SelectedText = value;
                    break;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A missing ColorTable falls back to a new default table, and each empty colour falls
            // back to BackColor, ForeColor or a system colour.
            var table = ColorTable ?? new VirtualKeyboardColorTable();
            Color back = table.BackgroundColor.IsEmpty ? BackColor : table.BackgroundColor;
            e.Graphics.Clear(back);
            foreach (var key in _keys)
            {
                Rectangle r = KeyBounds(key);
                Color fill = key == _pressed ? table.PressedKeysColor : key.Dark ? table.DarkKeysColor : table.KeysColor;
                // The held key and the dark keys (退格, 清空, 确定) draw their captions in
                // DownTextColor.
                Color text = key == _pressed || key.Dark ? table.DownTextColor : table.TextColor;
                using (var brush = new SolidBrush(fill.IsEmpty ? SystemColors.Control : fill))
                    e.Graphics.FillRectangle(brush, r);
                using (var pen = new Pen(table.LightKeysColor.IsEmpty ? SystemColors.ControlDark : table.LightKeysColor))
                    e.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
                TextRenderer.DrawText(e.Graphics, key.Caption, Font, r, text.IsEmpty ? ForeColor : text,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            }
        }
    }
}
