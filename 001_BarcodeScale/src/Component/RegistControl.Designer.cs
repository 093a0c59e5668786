using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Keyboard;
using EPOS.Component;

namespace BarcodeScale.Component
{
    partial class RegistControl
    {
        private IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            DevComponents.DotNetBar.Keyboard.VirtualKeyboardColorTable virtualKeyboardColorTable1 = new DevComponents.DotNetBar.Keyboard.VirtualKeyboardColorTable();
            DevComponents.DotNetBar.Keyboard.FlatStyleRenderer flatStyleRenderer1 = new DevComponents.DotNetBar.Keyboard.FlatStyleRenderer();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.txtTenant = new EPOS.Component.NumericTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.txtAuthCode = new EPOS.Component.NumericTextBox();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.loginKeyboardControl1 = new EPOS.Component.LoginKeyboardControl(true);
            this.btnRegist = new EPOS.Component.TouchButtonX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX2.Location = new System.Drawing.Point(13, 21);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(312, 42);
            this.labelX2.TabIndex = 72;
            this.labelX2.Text = "<b>本操作将引导您完成产品授权</b>\r\n请注意:操作过程需要本机连接Internet网络";
            // 
            // txtTenant
            // 
            // 
            // 
            // 
            this.txtTenant.AllowDecimalSeparator = false;
            this.txtTenant.AllowNegativeSign = false;
            this.txtTenant.AllowSpace = false;
            this.txtTenant.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.txtTenant.Border.Class = "TextBoxBorder";
            this.txtTenant.Border.CornerDiameter = 4;
            this.txtTenant.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.txtTenant.DisabledBackColor = System.Drawing.Color.LightGray;
            this.txtTenant.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTenant.ForeColor = System.Drawing.Color.Black;
            this.txtTenant.Location = new System.Drawing.Point(99, 140);
            this.txtTenant.MaxDecimalDigit = 0;
            this.txtTenant.MaxLength = 10;
            this.txtTenant.Name = "txtTenant";
            this.txtTenant.Size = new System.Drawing.Size(226, 33);
            this.txtTenant.TabIndex = 42;
            // 
            // 
            // 
            this.txtTenant.WatermarkBehavior = DevComponents.DotNetBar.eWatermarkBehavior.HideNonEmpty;
            this.txtTenant.WordWrap = false;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.labelX1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelX1.Location = new System.Drawing.Point(26, 142);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(67, 33);
            this.labelX1.TabIndex = 39;
            this.labelX1.Text = "商户编号:";
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // txtAuthCode
            // 
            // 
            // 
            // 
            this.txtAuthCode.AllowDecimalSeparator = false;
            this.txtAuthCode.AllowNegativeSign = false;
            this.txtAuthCode.AllowSpace = false;
            this.txtAuthCode.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.txtAuthCode.Border.Class = "TextBoxBorder";
            this.txtAuthCode.Border.CornerDiameter = 4;
            this.txtAuthCode.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.txtAuthCode.DisabledBackColor = System.Drawing.Color.LightGray;
            this.txtAuthCode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAuthCode.ForeColor = System.Drawing.Color.Black;
            this.txtAuthCode.Location = new System.Drawing.Point(99, 190);
            this.txtAuthCode.MaxDecimalDigit = 0;
            this.txtAuthCode.MaxLength = 24;
            this.txtAuthCode.Name = "txtAuthCode";
            this.txtAuthCode.Size = new System.Drawing.Size(226, 33);
            this.txtAuthCode.TabIndex = 43;
            // 
            // 
            // 
            this.txtAuthCode.WatermarkBehavior = DevComponents.DotNetBar.eWatermarkBehavior.HideNonEmpty;
            this.txtAuthCode.WordWrap = false;
            this.txtAuthCode.OnEnterClick += new EPOS.Component.NumericTextBox.EventHandler(this.OnAuthCodeEnterClick);
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.labelX5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelX5.Location = new System.Drawing.Point(27, 190);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(67, 33);
            this.labelX5.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.labelX5.SymbolSize = 8F;
            this.labelX5.TabIndex = 38;
            this.labelX5.Text = "激活码:";
            this.labelX5.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // loginKeyboardControl1
            // 
            // 
            // 
            // 
            virtualKeyboardColorTable1.BackgroundColor = System.Drawing.Color.White;
            virtualKeyboardColorTable1.DarkKeysColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(28)))), ((int)(((byte)(33)))));
            virtualKeyboardColorTable1.DownKeysColor = System.Drawing.Color.LightGray;
            virtualKeyboardColorTable1.DownTextColor = System.Drawing.Color.White;
            virtualKeyboardColorTable1.KeysColor = System.Drawing.Color.White;
            virtualKeyboardColorTable1.LightKeysColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(68)))), ((int)(((byte)(76)))));
            virtualKeyboardColorTable1.PressedKeysColor = System.Drawing.Color.LightGray;
            virtualKeyboardColorTable1.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            virtualKeyboardColorTable1.ToggleTextColor = System.Drawing.Color.DarkRed;
            virtualKeyboardColorTable1.TopBarTextColor = System.Drawing.Color.Black;
            this.loginKeyboardControl1.ColorTable = virtualKeyboardColorTable1;
            this.loginKeyboardControl1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.loginKeyboardControl1.IsTopBarVisible = false;
            this.loginKeyboardControl1.Location = new System.Drawing.Point(335, 58);
            this.loginKeyboardControl1.Name = "loginKeyboardControl1";
            flatStyleRenderer1.ColorTable = virtualKeyboardColorTable1;
            flatStyleRenderer1.ForceAntiAlias = false;
            this.loginKeyboardControl1.Renderer = flatStyleRenderer1;
            this.loginKeyboardControl1.Size = new System.Drawing.Size(350, 330);
            this.loginKeyboardControl1.TabIndex = 88;
            this.loginKeyboardControl1.Text = "loginKeyboardControl1";
            // 
            // btnRegist
            // 
            this.btnRegist.BackColor1 = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(133)))), ((int)(((byte)(255)))));
            this.btnRegist.BackColor2 = System.Drawing.Color.LightGray;
            this.btnRegist.CanvasColor = System.Drawing.SystemColors.Control;
            this.btnRegist.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnRegist.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRegist.DisabledBackColor = System.Drawing.Color.Empty;
            this.btnRegist.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRegist.KeyCode = "accept";
            this.btnRegist.Location = new System.Drawing.Point(36, 392);
            this.btnRegist.Lock = false;
            this.btnRegist.LockSize = new System.Drawing.Size(26, 26);
            this.btnRegist.Margin = new System.Windows.Forms.Padding(1);
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.Notify = false;
            this.btnRegist.NotifyColor = System.Drawing.Color.Red;
            this.btnRegist.NotifySize = new System.Drawing.Size(30, 16);
            this.btnRegist.NotifyText = "99+";
            this.btnRegist.Size = new System.Drawing.Size(256, 36);
            this.btnRegist.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.btnRegist.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(133)))), ((int)(((byte)(255)))));
            this.btnRegist.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(133)))), ((int)(((byte)(255)))));
            this.btnRegist.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.btnRegist.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(133)))), ((int)(((byte)(255)))));
            this.btnRegist.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.btnRegist.Style.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRegist.Style.ForeColor.Color = System.Drawing.Color.White;
            this.btnRegist.Style.GradientAngle = 90;
            this.btnRegist.SymbolColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnRegist.SymbolSize = 0F;
            this.btnRegist.TabIndex = 92;
            this.btnRegist.Text = "注册";
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelX3.Location = new System.Drawing.Point(27, 250);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(298, 74);
            this.labelX3.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.labelX3.SymbolSize = 8F;
            this.labelX3.TabIndex = 96;
            this.labelX3.Text = "激活码所在位置：\r\n后台管理系统-档案管理-门店信息  \r\n双击需要注册的门店，生成外设助手激活码";
            // 
            // RegistControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.btnRegist);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.txtTenant);
            this.Controls.Add(this.loginKeyboardControl1);
            this.Controls.Add(this.txtAuthCode);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.labelX2);
            this.Name = "RegistControl";
            this.Size = new System.Drawing.Size(688, 500);
            this.ResumeLayout(false);
        }

        #endregion

        private LabelX labelX2;
        private NumericTextBox txtAuthCode;
        private LabelX labelX5;
        private LabelX labelX1;
        private NumericTextBox txtTenant;
        private LoginKeyboardControl loginKeyboardControl1;
        private TouchButtonX btnRegist;
        private LabelX labelX3;
    }
}
