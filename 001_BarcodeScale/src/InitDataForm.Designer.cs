namespace BarcodeScale
{
    partial class InitDataForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.txtPwd = new EPOS.Component.NumericTextBox();
            this.btnRegist = new EPOS.Component.TouchButtonX();
            this.touchButtonX1 = new EPOS.Component.TouchButtonX();
            this.SuspendLayout();
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX2.Location = new System.Drawing.Point(22, 72);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(526, 78);
            this.labelX2.TabIndex = 73;
            this.labelX2.Text = "<b>本操作将清除本地营业数据，请谨慎操作。</b>\r\n请注意:该操作为不可恢复操作，请务必谨慎操作。\r\n该操作将会删除本地营业数据，不会删除硬件配置、以及参数设置。";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Font = new System.Drawing.Font("微软雅黑", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX1.Location = new System.Drawing.Point(21, 22);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(213, 44);
            this.labelX1.TabIndex = 74;
            this.labelX1.Text = "清除数据";
            // 
            // txtPwd
            // 
            this.txtPwd.AllowDecimalSeparator = false;
            this.txtPwd.AllowNegativeSign = false;
            this.txtPwd.AllowSpace = false;
            this.txtPwd.BackColor = System.Drawing.Color.White;
            this.txtPwd.Border.Class = "TextBoxBorder";
            this.txtPwd.Border.CornerDiameter = 4;
            this.txtPwd.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.txtPwd.DisabledBackColor = System.Drawing.Color.LightGray;
            this.txtPwd.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPwd.ForeColor = System.Drawing.Color.Black;
            this.txtPwd.Location = new System.Drawing.Point(153, 184);
            this.txtPwd.MaxDecimalDigit = 0;
            this.txtPwd.MaxLength = 24;
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(226, 33);
            this.txtPwd.TabIndex = 75;
            this.txtPwd.WatermarkBehavior = DevComponents.DotNetBar.eWatermarkBehavior.HideNonEmpty;
            this.txtPwd.WatermarkFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPwd.WatermarkText = "请输入密码";
            this.txtPwd.WordWrap = false;
            // 
            // btnRegist
            // 
            this.btnRegist.BackColor1 = System.Drawing.Color.Red;
            this.btnRegist.BackColor2 = System.Drawing.Color.LightGray;
            this.btnRegist.CanvasColor = System.Drawing.SystemColors.Control;
            this.btnRegist.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnRegist.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRegist.DisabledBackColor = System.Drawing.Color.Empty;
            this.btnRegist.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRegist.KeyCode = "accept";
            this.btnRegist.Location = new System.Drawing.Point(108, 289);
            this.btnRegist.Lock = false;
            this.btnRegist.LockSize = new System.Drawing.Size(26, 26);
            this.btnRegist.Margin = new System.Windows.Forms.Padding(1);
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.Notify = false;
            this.btnRegist.NotifyColor = System.Drawing.Color.Red;
            this.btnRegist.NotifySize = new System.Drawing.Size(30, 16);
            this.btnRegist.NotifyText = "99+";
            this.btnRegist.Size = new System.Drawing.Size(166, 36);
            this.btnRegist.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.btnRegist.Style.BackColor1.Color = System.Drawing.Color.Red;
            this.btnRegist.Style.BackColor2.Color = System.Drawing.Color.Red;
            this.btnRegist.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.btnRegist.Style.BorderColor.Color = System.Drawing.Color.Red;
            this.btnRegist.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.btnRegist.Style.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRegist.Style.ForeColor.Color = System.Drawing.Color.White;
            this.btnRegist.Style.GradientAngle = 90;
            this.btnRegist.SymbolColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnRegist.SymbolSize = 0F;
            this.btnRegist.TabIndex = 96;
            this.btnRegist.Text = "清除";
            this.btnRegist.TouchClick += new EPOS.Component.TouchButtonX.EventHandler(this.OnAcceptTouchClick);
            // 
            // touchButtonX1
            // 
            this.touchButtonX1.BackColor1 = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.touchButtonX1.BackColor2 = System.Drawing.Color.LightGray;
            this.touchButtonX1.CanvasColor = System.Drawing.SystemColors.Control;
            this.touchButtonX1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.touchButtonX1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.touchButtonX1.DisabledBackColor = System.Drawing.Color.Empty;
            this.touchButtonX1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.touchButtonX1.KeyCode = "accept";
            this.touchButtonX1.Location = new System.Drawing.Point(312, 289);
            this.touchButtonX1.Lock = false;
            this.touchButtonX1.LockSize = new System.Drawing.Size(26, 26);
            this.touchButtonX1.Margin = new System.Windows.Forms.Padding(1);
            this.touchButtonX1.Name = "touchButtonX1";
            this.touchButtonX1.Notify = false;
            this.touchButtonX1.NotifyColor = System.Drawing.Color.Red;
            this.touchButtonX1.NotifySize = new System.Drawing.Size(30, 16);
            this.touchButtonX1.NotifyText = "99+";
            this.touchButtonX1.Size = new System.Drawing.Size(166, 36);
            this.touchButtonX1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.touchButtonX1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.touchButtonX1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.touchButtonX1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.touchButtonX1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.touchButtonX1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.touchButtonX1.Style.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.touchButtonX1.Style.ForeColor.Color = System.Drawing.Color.White;
            this.touchButtonX1.Style.GradientAngle = 90;
            this.touchButtonX1.SymbolColor = System.Drawing.SystemColors.ControlDarkDark;
            this.touchButtonX1.SymbolSize = 0F;
            this.touchButtonX1.TabIndex = 103;
            this.touchButtonX1.Text = "关闭";
            this.touchButtonX1.TouchClick += new EPOS.Component.TouchButtonX.EventHandler(this.OnCloseTouchClick);
            // 
            // InitDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(576, 371);
            this.Controls.Add(this.touchButtonX1);
            this.Controls.Add(this.btnRegist);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.labelX2);
            this.Name = "InitDataForm";
            this.Text = "InitDataForm";
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private EPOS.Component.NumericTextBox txtPwd;
        private EPOS.Component.TouchButtonX btnRegist;
        private EPOS.Component.TouchButtonX touchButtonX1;
    }
}
