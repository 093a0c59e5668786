namespace BarcodeScale
{
    partial class MainControlBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblMin = new EPOS.Component.TouchLabelX();
            this.lblClose = new EPOS.Component.TouchLabelX();
            this.lblMax = new EPOS.Component.TouchLabelX();
            this.lblNetworkStatus = new EPOS.Component.TouchLabelX();
            this.lblStoreInfo = new DevComponents.DotNetBar.LabelX();
            this.lblTitle = new DevComponents.DotNetBar.LabelX();
            this.lblIcon = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // lblMin
            // 
            this.lblMin.BackColor = System.Drawing.Color.Transparent;
            this.lblMin.BackColor1 = System.Drawing.Color.Transparent;
            this.lblMin.BackColor2 = System.Drawing.Color.Silver;
            this.lblMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMin.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblMin.ImageTextSpacing = 8;
            this.lblMin.KeyCode = "";
            this.lblMin.Location = new System.Drawing.Point(874, 0);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(50, 40);
            this.lblMin.Symbol = "57691";
            this.lblMin.SymbolColor = System.Drawing.Color.FromArgb(72, 70, 68);
            this.lblMin.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.lblMin.SymbolSize = 18F;
            this.lblMin.TabIndex = 3;
            this.lblMin.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblClose
            // 
            this.lblClose.BackColor = System.Drawing.Color.Transparent;
            this.lblClose.BackColor1 = System.Drawing.Color.Transparent;
            this.lblClose.BackColor2 = System.Drawing.Color.Silver;
            this.lblClose.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblClose.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.lblClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblClose.ImageTextSpacing = 8;
            this.lblClose.KeyCode = "";
            this.lblClose.Location = new System.Drawing.Point(974, 0);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(50, 40);
            this.lblClose.Symbol = "57676";
            this.lblClose.SymbolColor = System.Drawing.Color.FromArgb(72, 70, 68);
            this.lblClose.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.lblClose.SymbolSize = 18F;
            this.lblClose.TabIndex = 2;
            this.lblClose.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblMax
            // 
            this.lblMax.BackColor = System.Drawing.Color.Transparent;
            this.lblMax.BackColor1 = System.Drawing.Color.Transparent;
            this.lblMax.BackColor2 = System.Drawing.Color.Silver;
            this.lblMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMax.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.lblMax.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblMax.ImageTextSpacing = 8;
            this.lblMax.KeyCode = "";
            this.lblMax.Location = new System.Drawing.Point(924, 0);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(50, 40);
            this.lblMax.Symbol = "58305";
            this.lblMax.SymbolColor = System.Drawing.Color.FromArgb(72, 70, 68);
            this.lblMax.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.lblMax.SymbolSize = 15F;
            this.lblMax.TabIndex = 9;
            this.lblMax.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblNetworkStatus
            // 
            this.lblNetworkStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblNetworkStatus.BackColor1 = System.Drawing.Color.Transparent;
            this.lblNetworkStatus.BackColor2 = System.Drawing.Color.Silver;
            this.lblNetworkStatus.BackgroundImage = EPOS.Component.Properties.Resources.网络正常;
            this.lblNetworkStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblNetworkStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNetworkStatus.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblNetworkStatus.ImageTextSpacing = 8;
            this.lblNetworkStatus.KeyCode = "";
            this.lblNetworkStatus.Location = new System.Drawing.Point(831, 0);
            this.lblNetworkStatus.Name = "lblNetworkStatus";
            this.lblNetworkStatus.Size = new System.Drawing.Size(43, 40);
            this.lblNetworkStatus.SymbolColor = System.Drawing.Color.FromArgb(72, 70, 68);
            this.lblNetworkStatus.SymbolSize = 14F;
            this.lblNetworkStatus.TabIndex = 5;
            this.lblNetworkStatus.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblStoreInfo
            // 
            this.lblStoreInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStoreInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStoreInfo.Location = new System.Drawing.Point(270, 0);
            this.lblStoreInfo.Name = "lblStoreInfo";
            this.lblStoreInfo.PaddingLeft = 3;
            this.lblStoreInfo.Size = new System.Drawing.Size(561, 40);
            this.lblStoreInfo.TabIndex = 10;
            this.lblStoreInfo.Text = "门店信息";
            // 
            // lblTitle
            // 
            this.lblTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTitle.Location = new System.Drawing.Point(78, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.PaddingLeft = 2;
            this.lblTitle.Size = new System.Drawing.Size(192, 40);
            this.lblTitle.TabIndex = 11;
            this.lblTitle.Text = "标题";
            // 
            // lblIcon
            // 
            this.lblIcon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblIcon.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblIcon.Location = new System.Drawing.Point(0, 0);
            this.lblIcon.Name = "lblIcon";
            this.lblIcon.PaddingLeft = 2;
            this.lblIcon.Size = new System.Drawing.Size(78, 40);
            this.lblIcon.TabIndex = 12;
            this.lblIcon.Text = "logo";
            // 
            // MainControlBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblStoreInfo);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblNetworkStatus);
            this.Controls.Add(this.lblMin);
            this.Controls.Add(this.lblMax);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.lblIcon);
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MainControlBox";
            this.Size = new System.Drawing.Size(1024, 40);
            this.ResumeLayout(false);
        }

        private EPOS.Component.TouchLabelX lblClose;
        private EPOS.Component.TouchLabelX lblMin;
        private EPOS.Component.TouchLabelX lblNetworkStatus;
        private EPOS.Component.TouchLabelX lblMax;
        private DevComponents.DotNetBar.LabelX lblStoreInfo;
        private DevComponents.DotNetBar.LabelX lblTitle;
        private DevComponents.DotNetBar.LabelX lblIcon;
    }
}
