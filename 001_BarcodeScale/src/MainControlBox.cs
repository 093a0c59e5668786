/*
 * A title-bar user control that lays out labels for a logo, a title, store info, a network-status
 * icon and minimize, maximize and close buttons. Touch clicks on the buttons are re-raised as the
 * control's own events, so the host form decides what minimizing, maximizing or closing means.
 * Mouse events on the three text labels are shifted into the control's coordinates and passed to
 * OnMouseDown, OnMouseMove and OnMouseUp, so handlers on the bar see one surface. Each property
 * stores its value in a backing field and pushes it to the matching label. The host calls
 * ChangeMaxBoxUi after a window-state change to swap the maximize glyph.
 */
using EPOS.Core;
using EPOS.Component;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevComponents.DotNetBar;

namespace BarcodeScale
{
    [ToolboxItem(true)]
    public partial class MainControlBox : BaseControl
    {
        /// <summary>
        /// These four flags start false while the designer leaves the labels visible, so a getter
        /// reflects the label only after its setter has run.
        /// </summary>
        private bool _showTitle; //是否显示标题
        private bool _showMoreInfo; //是否显示更多信息
        private bool _showIconBox;  //是否显示logo 
        private bool _network; //网络状态

        /// <summary>
        /// These initial strings are not copied to the labels; the labels keep the designer text
        /// ("门店信息", "标题") until MoreInfo or Title is assigned.
        /// </summary>
        private string _moreInfo = "门店信息";
        private string _title="外设管理";
        /// <summary>
        /// The designer sets lblIcon to 78 wide; this 180 reaches the label only when IconBoxWidth
        /// is assigned.
        /// </summary>
        private int _iconBoxWidth = 180;
        private Color _iconBoxBackColor = Color.Transparent;
        /// <summary>
        /// These three default to true, matching the designer's visible buttons and network icon.
        /// </summary>
        private bool _showMaxBox = true;
        private bool _showMinimizeBox = true;
        private bool _showNetworkStatus = true;

        public MainControlBox()
        {
            // Must run first, because the handlers below attach to labels it creates.
            InitializeComponent();
            lblClose.TouchClick += OnCloseTouchClick;
            lblMin.TouchClick += OnMinTouchClick;
            lblMax.TouchClick += OnMaxTouchClick;
            // Only the three LabelX labels forward mouse events; presses on the touch buttons
            // never reach OnMouseDown.
            lblTitle.MouseDown += TextMouseDown;
            lblTitle.MouseMove += TextMouseMove;
            lblTitle.MouseUp += TextMouseUp;
            lblIcon.MouseDown += TextMouseDown;
            lblIcon.MouseMove += TextMouseMove;
            lblIcon.MouseUp += TextMouseUp;
            lblStoreInfo.MouseDown += TextMouseDown;
            lblStoreInfo.MouseMove += TextMouseMove;
            lblStoreInfo.MouseUp += TextMouseUp;
        }

        // Moves and releases are shifted by the label's Location like presses (below).
        private void TextMouseUp(object sender, MouseEventArgs e)
        {
            // The cast holds because this handler is attached only to the three labels in the
            // constructor.
            var lb = (Control)sender;
            OnMouseUp(new MouseEventArgs(e.Button, e.Clicks, e.X + lb.Left, e.Y + lb.Top, e.Delta));
        }
        private void TextMouseMove(object sender, MouseEventArgs e)
        {
            var lb = (Control)sender;
            OnMouseMove(new MouseEventArgs(e.Button, e.Clicks, e.X + lb.Left, e.Y + lb.Top, e.Delta));
        }
        private void TextMouseDown(object sender, MouseEventArgs e)
        {
            // Senders that are not LabelX are ignored. Example: a press at (10, 5) on lblTitle at
            // Location (78, 0) is raised as (88, 5).
            var lb = sender as LabelX;
            if (lb != null)
            {
                var p = new Point(lb.Location.X, lb.Location.Y);
                var me = new MouseEventArgs(e.Button, e.Clicks, e.X + p.X, e.Y + p.Y, e.Delta);
                OnMouseDown(me);
            }
        }
        public event EventHandler ChangeCashierTypeClick;

        /// <summary>
        /// Passes the original sender through rather than this control.
        /// </summary>
        private void OnChangeTypeTouchClick(object sender, EventArgs e)
        {
            if (ChangeCashierTypeClick != null)
                ChangeCashierTypeClick(sender, e);
        }

        /// <summary>
        /// 标题右侧的信息,为门店信息
        /// </summary>
        public string MoreInfo
        {
            get { return _moreInfo; }
            set
            {
                _moreInfo = value;
                lblStoreInfo.Text = _moreInfo;
                lblStoreInfo.Invalidate();
            }
        }

        /// <summary>
        /// 标题栏显示的文本
        /// </summary>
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

        /// <summary>
        /// 是否显示标题
        /// </summary>
        public bool ShowTitle
        {
            get { return _showTitle; }
            set
            {
                _showTitle = value;
                lblTitle.Visible = _showTitle;
                lblTitle.Invalidate();
            }
        }

        /// <summary>
        /// 是否显示门店的信息
        /// </summary>
        public bool ShowMoreInfo
        {
            get { return _showMoreInfo; }
            set
            {
                _showMoreInfo = value;
                lblStoreInfo.Visible = _showMoreInfo;
                lblStoreInfo.Invalidate();
            }
        }

        /// <summary>
        /// 是否显示logo
        /// </summary>
        public bool ShowIconBox
        {
            get { return _showIconBox; }
            set
            {
                _showIconBox = value;
                lblIcon.Visible = _showIconBox;
                // Repaints the whole control, because hiding the Left-docked icon lets lblTitle
                // and lblStoreInfo move left.
                this.Invalidate();
            }
        }

        /// <summary>
        /// logo的宽度
        /// </summary>
        public int IconBoxWidth
        {
            get { return _iconBoxWidth; }
            set
            {
                _iconBoxWidth = value;
                // A wider icon pushes the Left- and Fill-docked labels after it to the right.
                lblIcon.Width = _iconBoxWidth;
                this.Invalidate();
            }
        }

        /// <summary>
        /// logo的背景颜色
        /// </summary>
        public Color IconBoxBackColor
        {
            get { return _iconBoxBackColor; }
            set
            {
                // Only stores the color and repaints the control; no label property is changed
                // here.
                _iconBoxBackColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 是否显示最大化按钮
        /// </summary>
        public bool ShowMaxBox
        {
            get { return _showMaxBox; }
            set
            {
                _showMaxBox = value;
                // No Invalidate is needed; a visibility change relayouts the Right-docked buttons.
                lblMax.Visible = _showMaxBox;
            }
        }

        /// <summary>
        /// 窗体的状态值发生变化时,改变窗体最大化按钮的Ui显示
        /// </summary>
        /// <param name="state"></param>
        public void ChangeMaxBoxUi(FormWindowState state)
        {
            // Normal restores the designer glyph, Maximized switches to the other one, and
            // Minimized leaves the glyph as it was, so restoring from a minimize keeps the
            // previous glyph.
            switch (state)
            {
                case FormWindowState.Normal:
                    lblMax.Symbol = "58305";
                    break;
                case FormWindowState.Minimized:
                    break;
                case FormWindowState.Maximized:
                    lblMax.Symbol = "58336";
                    break;
                default:
                    break;
            }
            // Runs for every state, including Minimized, where the symbol is unchanged.
            lblMax.Invalidate();
        }

        /// <summary>
        /// 是否显示最小化按钮
        /// </summary>
        public bool ShowMinimizeBox
        {
            get { return _showMinimizeBox; }
            set
            {
                _showMinimizeBox = value;
                lblMin.Visible = _showMinimizeBox;
            }
        }

        /// <summary>
        /// 是否显示网络状态图标
        /// </summary>
        public bool ShowNetworkStatus
        {
            get { return _showNetworkStatus; }
            set
            {
                _showNetworkStatus = value;
                lblNetworkStatus.Visible = _showNetworkStatus;
                lblNetworkStatus.Invalidate();
            }
        }
        /// <summary>
        /// 网络状态 连接:true  异常:false
        /// </summary>
        public bool NetworkStatus
        {
            get { return _network; }
            set
            {
                _network = value;
                // True picks the normal-network image and false the error image; the layout is set
                // to Center again on each assignment.
                lblNetworkStatus.BackgroundImage = value ? EPOS.Component.Properties.Resources.网络正常 : EPOS.Component.Properties.Resources.网络异常;
                lblNetworkStatus.BackgroundImageLayout = ImageLayout.Center;
                lblNetworkStatus.Invalidate();
            }
        }

        private void OnMinTouchClick(object sender, EventArgs e)
        {
            // Minimize and close go through protected virtual raisers that pass this control as
            // sender, so a subclass can override them.
            OnMinimizedClick(e);
        }
        private void OnCloseTouchClick(object sender, EventArgs e)
        {
            OnCloseClick(e);
        }
        public event EventHandler MinimizedClick;

        /// <summary>
        /// 点击了最小化按钮
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnMinimizedClick(EventArgs e)
        {
            if (MinimizedClick != null)
                MinimizedClick(this, e);
        }

        public event EventHandler CloseClick;

        /// <summary>
        /// 点击了关闭的按钮
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnCloseClick(EventArgs e)
        {
            if (CloseClick != null)
                CloseClick(this, e);
        }
        public event EventHandler MaxClick;
        private void OnMaxTouchClick(object sender, EventArgs e)
        {
            // Unlike minimize and close, MaxClick is raised with lblMax as sender and no
            // overridable raiser, and it leaves the glyph unchanged until the host calls
            // ChangeMaxBoxUi.
            if (MaxClick != null)
                MaxClick(sender, e);
        }
    }
}
