// Stand-in for the DotNetBar control suite (DevComponents): CheckBoxX, a check box. In radio
// style, checking it unchecks the other radio-style CheckBoxX of the same parent, and clicking a
// checked one leaves it checked.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : CheckBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public Image CheckBoxImageChecked { get; set; }

        public Image CheckBoxImageUnChecked { get; set; }

        public eCheckBoxStyle CheckBoxStyle { get; set; }

        public object CheckValue { get; set; }

        public bool FocusCuesEnabled { get; set; }

        public eDotNetBarStyle Style { get; set; }

        protected override void OnClick(EventArgs e)
        {
            if (CheckBoxStyle == eCheckBoxStyle.RadioButton && AutoCheck)
            {
                Checked = true;
                AutoCheck = false;
                try { base.OnClick(e); }
                finally { AutoCheck = true; }
                return;
            }
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && CheckBoxStyle == eCheckBoxStyle.RadioButton && Parent != null)
            {
                foreach (Control sibling in Parent.Controls)
                {
                    var other = sibling as CheckBoxX;
                    if (other != null && other != this && other.CheckBoxStyle == eCheckBoxStyle.RadioButton)
                        other.Checked = false;
                }
            }
            base.OnCheckedChanged(e);
        }
    }
}
