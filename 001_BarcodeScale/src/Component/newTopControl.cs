/*
 * A title bar user control with a centred title label filling the bar and a close button docked
 * right; a touch on the close button is forwarded as CloseClick, with the button as sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace BarcodeScale.Component
{
    [ToolboxItem(true)]
    public partial class newTopControl : UserControl
    {
        private string _title = String.Empty;
        /// <summary>
        /// Read from the theme's TOP group when the control is created, but applied to the bar only
        /// when NewBackColor is set; until then the designer's SteelBlue shows.
        /// </summary>
        private Color _backColor = EPOS.Common.SkinConfig.Instance.GetColor(EPOS.Common.Global.Instance.Theme,
            EPOS.Entity.ThemeGroupEnum.TOP, "top_back_color");
        public newTopControl()
        {
            InitializeComponent();
        }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                lblTitle.Text = _title;
                lblTitle.Invalidate();
            }
        }
        public Color NewBackColor
        {
            get
            {
                return _backColor;
            }
            // Setting paints the bar and both of the title's background colours, and keeps the
            // close button transparent so that only its image shows over the new colour.
            set
            {
                _backColor = value;
                BackColor = value;
                lblTitle.BackColor = value;
                lblTitle.BackgroundStyle.BackColor = value;
                lblTitle.BackgroundStyle.BackColor2 = value;
                btnClose.BackColor = Color.Transparent;
                btnClose.BackColor1 = Color.Transparent;
                btnClose.BackColor2 = Color.Transparent;               
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            bool dsg = DesignMode;
        }
        public event EventHandler CloseClick;

        private void OnCloseTouchClick(object sender, EventArgs e)
        {
            CloseClick?.Invoke(sender, e);
        }
    }
}
