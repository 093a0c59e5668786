using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using EPOS.Component;

namespace BarcodeScale.Component
{
    partial class newTopControl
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
            this.lblTitle = new DevComponents.DotNetBar.LabelX();
            this.btnClose = new EPOS.Component.TouchLabelX();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblTitle.BackgroundStyle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.BackgroundStyle.BackColor2 = System.Drawing.Color.Transparent;
            this.lblTitle.BackgroundStyle.CornerDiameter = 4;
            this.lblTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTitle.BackgroundStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.lblTitle.BackgroundStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(437, 66);
            this.lblTitle.TabIndex = 8;
            this.lblTitle.Text = "头部";
            this.lblTitle.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackColor1 = System.Drawing.Color.Transparent;
            this.btnClose.BackColor2 = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = global::EPOS.Component.Properties.Resources.关闭按钮2;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            // 
            // 
            // 
            this.btnClose.BackgroundStyle.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundStyle.BackColor2 = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.btnClose.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.KeyCode = "";
            this.btnClose.Location = new System.Drawing.Point(371, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(66, 66);
            this.btnClose.SymbolSize = 24F;
            this.btnClose.TabIndex = 9;
            this.btnClose.TextAlignment = System.Drawing.StringAlignment.Center;
            this.btnClose.TouchClick += new System.EventHandler(this.OnCloseTouchClick);
            // 
            // newTopControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblTitle);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "newTopControl";
            this.Size = new System.Drawing.Size(437, 66);
            this.ResumeLayout(false);
        }

        #endregion

        private LabelX lblTitle;
        private TouchLabelX btnClose;
    }
}
