/*
 * Builds the label-printing window with four tabs (product grid, printer settings, label design
 * with #field# text placeholders, preview), plus a print button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Drawing.Printing; 
using LabelPrinterV3;
using EPOS.Common;
using EPOS.Entity;

namespace LabelPrinterV3
{
    public partial class MainForm : BaseForm
    {
        /// <summary>
        /// Layout is suspended while controls are set up and resumed at the end, so the form lays
        /// out once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevComponents.DotNetBar.Rendering.SuperTabColorTable superTabColorTable1 = new DevComponents.DotNetBar.Rendering.SuperTabColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable1 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            DevComponents.DotNetBar.SuperGrid.Style.Background background1 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background background2 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background background3 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background background4 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background background5 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background background6 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            DevComponents.DotNetBar.SuperGrid.Style.Background background7 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            this.superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel3 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
            this.labelDesignPanel = new DevComponents.DotNetBar.PanelEx();
            this.textBoxExt20 = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.itemSpecCodeCom = new System.Windows.Forms.PictureBox();
            this.itemSubNoCom = new System.Windows.Forms.PictureBox();
            this.specCode = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.colorSize_texture = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.colorSize_year = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.colorSize_season = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.colorSize_lining = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.colorSize_shellFabric = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.colorSize_executiveStandard = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.colorSize_safetyStandard = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.textBoxExt9 = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.textBoxExt2 = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.textBoxExt6 = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.textBoxExt5 = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.textBoxExt4 = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.textBoxExt3 = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.textBoxExt15 = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.textBoxExt21 = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.itemBarCodeCom = new System.Windows.Forms.PictureBox();
            this.textBoxExt18 = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.textBoxExt17 = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.textBoxExt16 = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.textBoxExt13 = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.textBoxExt19 = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.textBoxExt14 = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.textBoxExt10 = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.textBoxExt12 = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.textBoxExt11 = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.textBoxExt8 = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.textBoxExt1 = new LabelPrinterV3.Component.TextBoxExt(this.components);
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.selectLabelTemplateCom = new DevComponents.DotNetBar.ButtonX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.saveTemplateToCom = new DevComponents.DotNetBar.ButtonX();
            this.panelEx7 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx6 = new DevComponents.DotNetBar.PanelEx();
            this.chxProNameNewLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxPrintBorder = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelLeftPaddingCom = new System.Windows.Forms.NumericUpDown();
            this.labelTopPaddingCom = new System.Windows.Forms.NumericUpDown();
            this.labelX22 = new DevComponents.DotNetBar.LabelX();
            this.labelX21 = new DevComponents.DotNetBar.LabelX();
            this.labelColumnNumCom = new System.Windows.Forms.NumericUpDown();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
            this.cbxLabelType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.barcodeHeightCom = new System.Windows.Forms.NumericUpDown();
            this.barcodeLineWidthCom = new System.Windows.Forms.NumericUpDown();
            this.labelHeightCom = new System.Windows.Forms.NumericUpDown();
            this.labelColumnLengthCom = new System.Windows.Forms.NumericUpDown();
            this.labelRowLengthCom = new System.Windows.Forms.NumericUpDown();
            this.labelWidthCom = new System.Windows.Forms.NumericUpDown();
            this.designPageSizeCom = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem23 = new DevComponents.Editors.ComboItem();
            this.comboItem24 = new DevComponents.Editors.ComboItem();
            this.comboItem25 = new DevComponents.Editors.ComboItem();
            this.comboItem26 = new DevComponents.Editors.ComboItem();
            this.comboItem27 = new DevComponents.Editors.ComboItem();
            this.labelX17 = new DevComponents.DotNetBar.LabelX();
            this.labelX20 = new DevComponents.DotNetBar.LabelX();
            this.labelX18 = new DevComponents.DotNetBar.LabelX();
            this.labelX19 = new DevComponents.DotNetBar.LabelX();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.superTabItem3 = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.gridProduct = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.gridColumn16 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn18 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn17 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn20 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn21 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn22 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn19 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn23 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn24 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.VipPrice2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.VipPrice3 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.VipPrice4 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn28 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn31 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn25 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn26 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn27 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn29 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn30 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn32 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn33 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn34 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.btnImpPromotionTicket = new DevComponents.DotNetBar.ButtonX();
            this.btnLabelTicket = new DevComponents.DotNetBar.ButtonX();
            this.labelX32 = new DevComponents.DotNetBar.LabelX();
            this.dateTimeInput1 = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.labelX31 = new DevComponents.DotNetBar.LabelX();
            this.cmbUnit = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cbxSelectTicketQuantity = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxSelectStockQuantity = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnAddNewProduct = new DevComponents.DotNetBar.ButtonX();
            this.line4 = new DevComponents.DotNetBar.Controls.Line();
            this.cbxStore = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX30 = new DevComponents.DotNetBar.LabelX();
            this.cbxSelectNextRow = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnPurchaseReceiptTicket = new DevComponents.DotNetBar.ButtonX();
            this.btnAdjustPriceTicket = new DevComponents.DotNetBar.ButtonX();
            this.btnAddGoods = new DevComponents.DotNetBar.ButtonX();
            this.btnPromotion = new DevComponents.DotNetBar.ButtonX();
            this.cbxWeightJinPrice = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.deleteSelectedCom = new DevComponents.DotNetBar.ButtonX();
            this.deleteAllCom = new DevComponents.DotNetBar.ButtonX();
            this.selectGoodsCom = new DevComponents.DotNetBar.ButtonX();
            this.line1 = new DevComponents.DotNetBar.Controls.Line();
            this.superTabItem1 = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX29 = new DevComponents.DotNetBar.LabelX();
            this.cbxPrintDelay = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem33 = new DevComponents.Editors.ComboItem();
            this.comboItem34 = new DevComponents.Editors.ComboItem();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.cbxBarcodeFormat = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cbxBarcode13Format = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cbxBarcode8Format = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.cbxBarcodeType1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.cbxBarcodeType2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.line3 = new DevComponents.DotNetBar.Controls.Line();
            this.line2 = new DevComponents.DotNetBar.Controls.Line();
            this.labelX28 = new DevComponents.DotNetBar.LabelX();
            this.densityCom = new System.Windows.Forms.NumericUpDown();
            this.labelX27 = new DevComponents.DotNetBar.LabelX();
            this.blackGoPageLengthCom = new System.Windows.Forms.NumericUpDown();
            this.blackHCom = new System.Windows.Forms.NumericUpDown();
            this.labelX23 = new DevComponents.DotNetBar.LabelX();
            this.labelX26 = new DevComponents.DotNetBar.LabelX();
            this.cbxXz0 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX25 = new DevComponents.DotNetBar.LabelX();
            this.cbxXz180 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.printerSenseCom = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem28 = new DevComponents.Editors.ComboItem();
            this.comboItem29 = new DevComponents.Editors.ComboItem();
            this.cbxXz90r = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX24 = new DevComponents.DotNetBar.LabelX();
            this.cbxXz90l = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbxPrinterTypeDriver = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnInstall = new DevComponents.DotNetBar.ButtonX();
            this.checkBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.printerDpiCom = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem9 = new DevComponents.Editors.ComboItem();
            this.comboItem10 = new DevComponents.Editors.ComboItem();
            this.comboItem11 = new DevComponents.Editors.ComboItem();
            this.printerIPCom = new DevComponents.Editors.IpAddressInput();
            this.cbxLptPort = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem19 = new DevComponents.Editors.ComboItem();
            this.comboItem20 = new DevComponents.Editors.ComboItem();
            this.comboItem21 = new DevComponents.Editors.ComboItem();
            this.comboItem22 = new DevComponents.Editors.ComboItem();
            this.comboItem30 = new DevComponents.Editors.ComboItem();
            this.comboItem31 = new DevComponents.Editors.ComboItem();
            this.comboItem32 = new DevComponents.Editors.ComboItem();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.cbxComPort = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem12 = new DevComponents.Editors.ComboItem();
            this.comboItem13 = new DevComponents.Editors.ComboItem();
            this.comboItem14 = new DevComponents.Editors.ComboItem();
            this.comboItem15 = new DevComponents.Editors.ComboItem();
            this.comboItem16 = new DevComponents.Editors.ComboItem();
            this.comboItem17 = new DevComponents.Editors.ComboItem();
            this.comboItem18 = new DevComponents.Editors.ComboItem();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.cbxComBaud = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.comboItem6 = new DevComponents.Editors.ComboItem();
            this.comboItem7 = new DevComponents.Editors.ComboItem();
            this.comboItem8 = new DevComponents.Editors.ComboItem();
            this.cbxPrinterTypeLabel = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbxPrinterTypeBlank = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.printerNameCom = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.general = new DevComponents.Editors.ComboItem();
            this.printerDriverCom = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.printerPortCom = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.USB = new DevComponents.Editors.ComboItem();
            this.COM1 = new DevComponents.Editors.ComboItem();
            this.COM2 = new DevComponents.Editors.ComboItem();
            this.COM3 = new DevComponents.Editors.ComboItem();
            this.COM4 = new DevComponents.Editors.ComboItem();
            this.LPT1 = new DevComponents.Editors.ComboItem();
            this.LPT2 = new DevComponents.Editors.ComboItem();
            this.网口 = new DevComponents.Editors.ComboItem();
            this.驱动 = new DevComponents.Editors.ComboItem();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.superTabItem2 = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel4 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.previewPanel = new System.Windows.Forms.Panel();
            this.superTabItem4 = new DevComponents.DotNetBar.SuperTabItem();
            this.printCom = new DevComponents.DotNetBar.ButtonX();
            this.gridColumn11 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn10 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn14 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn13 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn15 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn9 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn8 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn7 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn6 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn5 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn4 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn12 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn3 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).BeginInit();
            this.superTabControl1.SuspendLayout();
            this.superTabControlPanel3.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.labelDesignPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemSpecCodeCom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSubNoCom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemBarCodeCom)).BeginInit();
            this.panelEx3.SuspendLayout();
            this.panelEx7.SuspendLayout();
            this.panelEx6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelLeftPaddingCom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelTopPaddingCom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelColumnNumCom)).BeginInit();
            this.panelEx5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barcodeHeightCom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barcodeLineWidthCom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelHeightCom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelColumnLengthCom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelRowLengthCom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelWidthCom)).BeginInit();
            this.superTabControlPanel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput1)).BeginInit();
            this.superTabControlPanel2.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.densityCom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blackGoPageLengthCom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blackHCom)).BeginInit();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.printerIPCom)).BeginInit();
            this.superTabControlPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // superTabControl1
            // 
            this.superTabControl1.BackColor = System.Drawing.Color.Thistle;
            this.superTabControl1.ControlBox.CloseBox.Name = "";
            this.superTabControl1.ControlBox.MenuBox.Name = "";
            this.superTabControl1.ControlBox.Name = "";
            this.superTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl1.ControlBox.MenuBox,
            this.superTabControl1.ControlBox.CloseBox});
            this.superTabControl1.ControlBox.Visible = false;
            this.superTabControl1.Controls.Add(this.superTabControlPanel3);
            this.superTabControl1.Controls.Add(this.superTabControlPanel2);
            this.superTabControl1.Controls.Add(this.superTabControlPanel1);
            this.superTabControl1.Controls.Add(this.superTabControlPanel4);
            this.superTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControl1.ForeColor = System.Drawing.Color.Black;
            this.superTabControl1.Location = new System.Drawing.Point(0, 0);
            this.superTabControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.superTabControl1.Name = "superTabControl1";
            this.superTabControl1.ReorderTabsEnabled = true;
            this.superTabControl1.SelectedTabFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.superTabControl1.SelectedTabIndex = 0;
            this.superTabControl1.Size = new System.Drawing.Size(857, 558);
            this.superTabControl1.TabFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.superTabControl1.TabIndex = 0;
            this.superTabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabItem1,
            this.superTabItem2,
            this.superTabItem3,
            this.superTabItem4});
            superTabLinearGradientColorTable1.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Empty};
            superTabColorTable1.Background = superTabLinearGradientColorTable1;
            this.superTabControl1.TabStripColor = superTabColorTable1;
            this.superTabControl1.Text = "superTabControl1";
            // 
            // superTabControlPanel3
            // 
            this.superTabControlPanel3.Controls.Add(this.panelEx4);
            this.superTabControlPanel3.Controls.Add(this.panelEx7);
            this.superTabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel3.Location = new System.Drawing.Point(0, 28);
            this.superTabControlPanel3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.superTabControlPanel3.Name = "superTabControlPanel3";
            this.superTabControlPanel3.Size = new System.Drawing.Size(857, 530);
            this.superTabControlPanel3.TabIndex = 0;
            this.superTabControlPanel3.TabItem = this.superTabItem3;
            // 
            // panelEx4
            // 
            this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx4.Controls.Add(this.labelDesignPanel);
            this.panelEx4.Controls.Add(this.panelEx3);
            this.panelEx4.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx4.Location = new System.Drawing.Point(200, 0);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Padding = new System.Windows.Forms.Padding(30, 30, 0, 0);
            this.panelEx4.Size = new System.Drawing.Size(657, 530);
            this.panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx4.Style.BackColor1.Alpha = ((byte)(0));
            this.panelEx4.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx4.Style.BackColor2.Alpha = ((byte)(0));
            this.panelEx4.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx4.Style.GradientAngle = 90;
            this.panelEx4.TabIndex = 41;
            this.panelEx4.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPanelEx4Paint);
            // 
            // labelDesignPanel
            // 
            this.labelDesignPanel.AutoScroll = true;
            this.labelDesignPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.labelDesignPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelDesignPanel.Controls.Add(this.textBoxExt20);
            this.labelDesignPanel.Controls.Add(this.itemSpecCodeCom);
            this.labelDesignPanel.Controls.Add(this.itemSubNoCom);
            this.labelDesignPanel.Controls.Add(this.specCode);
            this.labelDesignPanel.Controls.Add(this.colorSize_texture);
            this.labelDesignPanel.Controls.Add(this.colorSize_year);
            this.labelDesignPanel.Controls.Add(this.colorSize_season);
            this.labelDesignPanel.Controls.Add(this.colorSize_lining);
            this.labelDesignPanel.Controls.Add(this.colorSize_shellFabric);
            this.labelDesignPanel.Controls.Add(this.colorSize_executiveStandard);
            this.labelDesignPanel.Controls.Add(this.colorSize_safetyStandard);
            this.labelDesignPanel.Controls.Add(this.textBoxExt9);
            this.labelDesignPanel.Controls.Add(this.textBoxExt2);
            this.labelDesignPanel.Controls.Add(this.textBoxExt6);
            this.labelDesignPanel.Controls.Add(this.textBoxExt5);
            this.labelDesignPanel.Controls.Add(this.textBoxExt4);
            this.labelDesignPanel.Controls.Add(this.textBoxExt3);
            this.labelDesignPanel.Controls.Add(this.textBoxExt15);
            this.labelDesignPanel.Controls.Add(this.textBoxExt21);
            this.labelDesignPanel.Controls.Add(this.itemBarCodeCom);
            this.labelDesignPanel.Controls.Add(this.textBoxExt18);
            this.labelDesignPanel.Controls.Add(this.textBoxExt17);
            this.labelDesignPanel.Controls.Add(this.textBoxExt16);
            this.labelDesignPanel.Controls.Add(this.textBoxExt13);
            this.labelDesignPanel.Controls.Add(this.textBoxExt19);
            this.labelDesignPanel.Controls.Add(this.textBoxExt14);
            this.labelDesignPanel.Controls.Add(this.textBoxExt10);
            this.labelDesignPanel.Controls.Add(this.textBoxExt12);
            this.labelDesignPanel.Controls.Add(this.textBoxExt11);
            this.labelDesignPanel.Controls.Add(this.textBoxExt8);
            this.labelDesignPanel.Controls.Add(this.textBoxExt1);
            this.labelDesignPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.labelDesignPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDesignPanel.Location = new System.Drawing.Point(30, 30);
            this.labelDesignPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelDesignPanel.Name = "labelDesignPanel";
            this.labelDesignPanel.Size = new System.Drawing.Size(523, 500);
            this.labelDesignPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.labelDesignPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.labelDesignPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.labelDesignPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.labelDesignPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.labelDesignPanel.Style.GradientAngle = 90;
            this.labelDesignPanel.TabIndex = 4;
            this.labelDesignPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.LabelDesignPanel_Paint);
            // 
            // textBoxExt20
            // 
            this.textBoxExt20.BackColor = System.Drawing.Color.White;
            this.textBoxExt20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExt20.Location = new System.Drawing.Point(352, 415);
            this.textBoxExt20.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxExt20.Name = "textBoxExt20";
            this.textBoxExt20.Size = new System.Drawing.Size(116, 23);
            this.textBoxExt20.TabIndex = 40;
            this.textBoxExt20.Text = "供应商:#供应商名称#";
            // 
            // itemSpecCodeCom
            // 
            this.itemSpecCodeCom.BackColor = System.Drawing.Color.White;
            this.itemSpecCodeCom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("itemSpecCodeCom.BackgroundImage")));
            this.itemSpecCodeCom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.itemSpecCodeCom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.itemSpecCodeCom.Location = new System.Drawing.Point(264, 272);
            this.itemSpecCodeCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.itemSpecCodeCom.Name = "itemSpecCodeCom";
            this.itemSpecCodeCom.Size = new System.Drawing.Size(117, 60);
            this.itemSpecCodeCom.TabIndex = 37;
            this.itemSpecCodeCom.TabStop = false;
            this.itemSpecCodeCom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.itemSubNoCom_MouseDown);
            this.itemSpecCodeCom.MouseMove += new System.Windows.Forms.MouseEventHandler(this.itemSubNoCom_MouseMove);
            this.itemSpecCodeCom.MouseUp += new System.Windows.Forms.MouseEventHandler(this.itemSubNoCom_MouseUp);
            // 
            // itemSubNoCom
            // 
            this.itemSubNoCom.BackColor = System.Drawing.Color.White;
            this.itemSubNoCom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("itemSubNoCom.BackgroundImage")));
            this.itemSubNoCom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.itemSubNoCom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.itemSubNoCom.Location = new System.Drawing.Point(387, 272);
            this.itemSubNoCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.itemSubNoCom.Name = "itemSubNoCom";
            this.itemSubNoCom.Size = new System.Drawing.Size(117, 60);
            this.itemSubNoCom.TabIndex = 37;
            this.itemSubNoCom.TabStop = false;
            this.itemSubNoCom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.itemSubNoCom_MouseDown);
            this.itemSubNoCom.MouseMove += new System.Windows.Forms.MouseEventHandler(this.itemSubNoCom_MouseMove);
            this.itemSubNoCom.MouseUp += new System.Windows.Forms.MouseEventHandler(this.itemSubNoCom_MouseUp);
            // 
            // specCode
            // 
            this.specCode.BackColor = System.Drawing.Color.White;
            this.specCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.specCode.Location = new System.Drawing.Point(131, 443);
            this.specCode.Name = "specCode";
            this.specCode.Size = new System.Drawing.Size(99, 23);
            this.specCode.TabIndex = 36;
            this.specCode.Text = "规格码:#规格码#";
            // 
            // colorSize_texture
            // 
            this.colorSize_texture.BackColor = System.Drawing.Color.White;
            this.colorSize_texture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorSize_texture.Location = new System.Drawing.Point(318, 472);
            this.colorSize_texture.Name = "colorSize_texture";
            this.colorSize_texture.Size = new System.Drawing.Size(99, 23);
            this.colorSize_texture.TabIndex = 36;
            this.colorSize_texture.Text = "材质:#材质#";
            // 
            // colorSize_year
            // 
            this.colorSize_year.BackColor = System.Drawing.Color.White;
            this.colorSize_year.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorSize_year.Location = new System.Drawing.Point(420, 472);
            this.colorSize_year.Name = "colorSize_year";
            this.colorSize_year.Size = new System.Drawing.Size(99, 23);
            this.colorSize_year.TabIndex = 36;
            this.colorSize_year.Text = "年份:#年份#";
            // 
            // colorSize_season
            // 
            this.colorSize_season.BackColor = System.Drawing.Color.White;
            this.colorSize_season.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorSize_season.Location = new System.Drawing.Point(214, 472);
            this.colorSize_season.Name = "colorSize_season";
            this.colorSize_season.Size = new System.Drawing.Size(99, 23);
            this.colorSize_season.TabIndex = 36;
            this.colorSize_season.Text = "季节:#季节#";
            // 
            // colorSize_lining
            // 
            this.colorSize_lining.BackColor = System.Drawing.Color.White;
            this.colorSize_lining.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorSize_lining.Location = new System.Drawing.Point(8, 472);
            this.colorSize_lining.Name = "colorSize_lining";
            this.colorSize_lining.Size = new System.Drawing.Size(99, 23);
            this.colorSize_lining.TabIndex = 36;
            this.colorSize_lining.Text = "里料:#里料#";
            // 
            // colorSize_shellFabric
            // 
            this.colorSize_shellFabric.BackColor = System.Drawing.Color.White;
            this.colorSize_shellFabric.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorSize_shellFabric.Location = new System.Drawing.Point(111, 472);
            this.colorSize_shellFabric.Name = "colorSize_shellFabric";
            this.colorSize_shellFabric.Size = new System.Drawing.Size(99, 23);
            this.colorSize_shellFabric.TabIndex = 36;
            this.colorSize_shellFabric.Text = "面料:#面料#";
            // 
            // colorSize_executiveStandard
            // 
            this.colorSize_executiveStandard.BackColor = System.Drawing.Color.White;
            this.colorSize_executiveStandard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorSize_executiveStandard.Location = new System.Drawing.Point(370, 443);
            this.colorSize_executiveStandard.Name = "colorSize_executiveStandard";
            this.colorSize_executiveStandard.Size = new System.Drawing.Size(126, 23);
            this.colorSize_executiveStandard.TabIndex = 36;
            this.colorSize_executiveStandard.Text = "执行标准:#执行标准#";
            // 
            // colorSize_safetyStandard
            // 
            this.colorSize_safetyStandard.BackColor = System.Drawing.Color.White;
            this.colorSize_safetyStandard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorSize_safetyStandard.Location = new System.Drawing.Point(239, 443);
            this.colorSize_safetyStandard.Name = "colorSize_safetyStandard";
            this.colorSize_safetyStandard.Size = new System.Drawing.Size(126, 23);
            this.colorSize_safetyStandard.TabIndex = 36;
            this.colorSize_safetyStandard.Text = "安全标准:#安全标准#";
            // 
            // textBoxExt9
            // 
            this.textBoxExt9.BackColor = System.Drawing.Color.White;
            this.textBoxExt9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExt9.Location = new System.Drawing.Point(8, 443);
            this.textBoxExt9.Name = "textBoxExt9";
            this.textBoxExt9.Size = new System.Drawing.Size(116, 23);
            this.textBoxExt9.TabIndex = 36;
            this.textBoxExt9.Text = "自编码:#自编码#";
            // 
            // textBoxExt2
            // 
            this.textBoxExt2.BackColor = System.Drawing.Color.White;
            this.textBoxExt2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExt2.Location = new System.Drawing.Point(372, 337);
            this.textBoxExt2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxExt2.Name = "textBoxExt2";
            this.textBoxExt2.Size = new System.Drawing.Size(97, 23);
            this.textBoxExt2.TabIndex = 34;
            this.textBoxExt2.Text = "#供应商编号#";
            // 
            // textBoxExt6
            // 
            this.textBoxExt6.BackColor = System.Drawing.Color.White;
            this.textBoxExt6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExt6.Location = new System.Drawing.Point(395, 389);
            this.textBoxExt6.Name = "textBoxExt6";
            this.textBoxExt6.Size = new System.Drawing.Size(118, 23);
            this.textBoxExt6.TabIndex = 33;
            this.textBoxExt6.Text = "特价时间:#特价时间#";
            // 
            // textBoxExt5
            // 
            this.textBoxExt5.BackColor = System.Drawing.Color.White;
            this.textBoxExt5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExt5.Location = new System.Drawing.Point(369, 363);
            this.textBoxExt5.Name = "textBoxExt5";
            this.textBoxExt5.Size = new System.Drawing.Size(100, 23);
            this.textBoxExt5.TabIndex = 32;
            this.textBoxExt5.Text = "特价:#特价#";
            // 
            // textBoxExt4
            // 
            this.textBoxExt4.BackColor = System.Drawing.Color.White;
            this.textBoxExt4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExt4.Location = new System.Drawing.Point(262, 363);
            this.textBoxExt4.Name = "textBoxExt4";
            this.textBoxExt4.Size = new System.Drawing.Size(100, 23);
            this.textBoxExt4.TabIndex = 31;
            this.textBoxExt4.Text = "品牌:#品牌#";
            // 
            // textBoxExt3
            // 
            this.textBoxExt3.BackColor = System.Drawing.Color.White;
            this.textBoxExt3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExt3.Location = new System.Drawing.Point(289, 389);
            this.textBoxExt3.Name = "textBoxExt3";
            this.textBoxExt3.Size = new System.Drawing.Size(100, 23);
            this.textBoxExt3.TabIndex = 30;
            this.textBoxExt3.Text = "品名:#简称#";
            // 
            // textBoxExt15
            // 
            this.textBoxExt15.BackColor = System.Drawing.Color.White;
            this.textBoxExt15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExt15.Location = new System.Drawing.Point(183, 389);
            this.textBoxExt15.Name = "textBoxExt15";
            this.textBoxExt15.Size = new System.Drawing.Size(100, 23);
            this.textBoxExt15.TabIndex = 29;
            this.textBoxExt15.Text = "条码:#条码#";
            // 
            // textBoxExt21
            // 
            this.textBoxExt21.BackColor = System.Drawing.Color.White;
            this.textBoxExt21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExt21.Location = new System.Drawing.Point(8, 363);
            this.textBoxExt21.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxExt21.Name = "textBoxExt21";
            this.textBoxExt21.Size = new System.Drawing.Size(124, 23);
            this.textBoxExt21.TabIndex = 21;
            this.textBoxExt21.Text = "保质期：#保质期#天";
            // 
            // itemBarCodeCom
            // 
            this.itemBarCodeCom.BackColor = System.Drawing.Color.White;
            this.itemBarCodeCom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("itemBarCodeCom.BackgroundImage")));
            this.itemBarCodeCom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.itemBarCodeCom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.itemBarCodeCom.Location = new System.Drawing.Point(3, 59);
            this.itemBarCodeCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.itemBarCodeCom.Name = "itemBarCodeCom";
            this.itemBarCodeCom.Size = new System.Drawing.Size(134, 55);
            this.itemBarCodeCom.TabIndex = 20;
            this.itemBarCodeCom.TabStop = false;
            this.itemBarCodeCom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.itemBarCodeCom_MouseDown);
            this.itemBarCodeCom.MouseMove += new System.Windows.Forms.MouseEventHandler(this.itemBarCodeCom_MouseMove);
            this.itemBarCodeCom.MouseUp += new System.Windows.Forms.MouseEventHandler(this.itemBarCodeCom_MouseUp);
            // 
            // textBoxExt18
            // 
            this.textBoxExt18.BackColor = System.Drawing.Color.White;
            this.textBoxExt18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExt18.Location = new System.Drawing.Point(3, 31);
            this.textBoxExt18.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxExt18.Name = "textBoxExt18";
            this.textBoxExt18.Size = new System.Drawing.Size(134, 23);
            this.textBoxExt18.TabIndex = 17;
            this.textBoxExt18.Text = "零售价:#零售价#";
            // 
            // textBoxExt17
            // 
            this.textBoxExt17.BackColor = System.Drawing.Color.White;
            this.textBoxExt17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExt17.Location = new System.Drawing.Point(8, 336);
            this.textBoxExt17.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxExt17.Name = "textBoxExt17";
            this.textBoxExt17.Size = new System.Drawing.Size(125, 23);
            this.textBoxExt17.TabIndex = 16;
            this.textBoxExt17.Text = "生产日期:#生产日期#";
            // 
            // textBoxExt16
            // 
            this.textBoxExt16.BackColor = System.Drawing.Color.White;
            this.textBoxExt16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExt16.Location = new System.Drawing.Point(8, 389);
            this.textBoxExt16.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxExt16.Name = "textBoxExt16";
            this.textBoxExt16.Size = new System.Drawing.Size(88, 23);
            this.textBoxExt16.TabIndex = 15;
            this.textBoxExt16.Text = "产地:#产地#";
            // 
            // textBoxExt13
            // 
            this.textBoxExt13.BackColor = System.Drawing.Color.White;
            this.textBoxExt13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExt13.Location = new System.Drawing.Point(280, 337);
            this.textBoxExt13.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxExt13.Name = "textBoxExt13";
            this.textBoxExt13.Size = new System.Drawing.Size(86, 23);
            this.textBoxExt13.TabIndex = 12;
            this.textBoxExt13.Text = "单位:#单位#";
            // 
            // textBoxExt19
            // 
            this.textBoxExt19.BackColor = System.Drawing.Color.White;
            this.textBoxExt19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExt19.Location = new System.Drawing.Point(238, 415);
            this.textBoxExt19.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxExt19.Name = "textBoxExt19";
            this.textBoxExt19.Size = new System.Drawing.Size(108, 23);
            this.textBoxExt19.TabIndex = 11;
            this.textBoxExt19.Text = "会员价:#会员价4#";
            // 
            // textBoxExt14
            // 
            this.textBoxExt14.BackColor = System.Drawing.Color.White;
            this.textBoxExt14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExt14.Location = new System.Drawing.Point(123, 415);
            this.textBoxExt14.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxExt14.Name = "textBoxExt14";
            this.textBoxExt14.Size = new System.Drawing.Size(110, 23);
            this.textBoxExt14.TabIndex = 11;
            this.textBoxExt14.Text = "会员价:#会员价3#";
            // 
            // textBoxExt10
            // 
            this.textBoxExt10.BackColor = System.Drawing.Color.White;
            this.textBoxExt10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExt10.Location = new System.Drawing.Point(8, 415);
            this.textBoxExt10.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxExt10.Name = "textBoxExt10";
            this.textBoxExt10.Size = new System.Drawing.Size(109, 23);
            this.textBoxExt10.TabIndex = 11;
            this.textBoxExt10.Text = "会员价:#会员价2#";
            // 
            // textBoxExt12
            // 
            this.textBoxExt12.BackColor = System.Drawing.Color.White;
            this.textBoxExt12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExt12.Location = new System.Drawing.Point(141, 363);
            this.textBoxExt12.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxExt12.Name = "textBoxExt12";
            this.textBoxExt12.Size = new System.Drawing.Size(115, 23);
            this.textBoxExt12.TabIndex = 11;
            this.textBoxExt12.Text = "会员价:#会员价#";
            // 
            // textBoxExt11
            // 
            this.textBoxExt11.BackColor = System.Drawing.Color.White;
            this.textBoxExt11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExt11.Location = new System.Drawing.Point(102, 389);
            this.textBoxExt11.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxExt11.Name = "textBoxExt11";
            this.textBoxExt11.Size = new System.Drawing.Size(75, 23);
            this.textBoxExt11.TabIndex = 10;
            this.textBoxExt11.Text = "规格:#规格#";
            // 
            // textBoxExt8
            // 
            this.textBoxExt8.BackColor = System.Drawing.Color.White;
            this.textBoxExt8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExt8.Location = new System.Drawing.Point(141, 337);
            this.textBoxExt8.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxExt8.Name = "textBoxExt8";
            this.textBoxExt8.Size = new System.Drawing.Size(134, 23);
            this.textBoxExt8.TabIndex = 7;
            this.textBoxExt8.Text = "有效日期:#有效日期#";
            // 
            // textBoxExt1
            // 
            this.textBoxExt1.BackColor = System.Drawing.Color.White;
            this.textBoxExt1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxExt1.Location = new System.Drawing.Point(4, 4);
            this.textBoxExt1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxExt1.Name = "textBoxExt1";
            this.textBoxExt1.Size = new System.Drawing.Size(116, 23);
            this.textBoxExt1.TabIndex = 0;
            this.textBoxExt1.Text = "品名:#品名#";
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx3.Controls.Add(this.selectLabelTemplateCom);
            this.panelEx3.Controls.Add(this.buttonX1);
            this.panelEx3.Controls.Add(this.saveTemplateToCom);
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx3.Location = new System.Drawing.Point(553, 30);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(104, 500);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 37;
            // 
            // selectLabelTemplateCom
            // 
            this.selectLabelTemplateCom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.selectLabelTemplateCom.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.selectLabelTemplateCom.Location = new System.Drawing.Point(8, 167);
            this.selectLabelTemplateCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.selectLabelTemplateCom.Name = "selectLabelTemplateCom";
            this.selectLabelTemplateCom.Size = new System.Drawing.Size(87, 33);
            this.selectLabelTemplateCom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.selectLabelTemplateCom.TabIndex = 7;
            this.selectLabelTemplateCom.Text = "选择模板";
            this.selectLabelTemplateCom.Click += new System.EventHandler(this.SelectLabelTemplateCom_Click);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX1.Location = new System.Drawing.Point(8, 273);
            this.buttonX1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(87, 33);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.TabIndex = 27;
            this.buttonX1.Text = "保存模板";
            this.buttonX1.Click += new System.EventHandler(this.SaveTemplateCom_Click);
            // 
            // saveTemplateToCom
            // 
            this.saveTemplateToCom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.saveTemplateToCom.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.saveTemplateToCom.Location = new System.Drawing.Point(8, 220);
            this.saveTemplateToCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.saveTemplateToCom.Name = "saveTemplateToCom";
            this.saveTemplateToCom.Size = new System.Drawing.Size(87, 33);
            this.saveTemplateToCom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.saveTemplateToCom.TabIndex = 6;
            this.saveTemplateToCom.Text = "模板另存为";
            this.saveTemplateToCom.Click += new System.EventHandler(this.SaveTemplateToCom_Click);
            // 
            // panelEx7
            // 
            this.panelEx7.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx7.Controls.Add(this.panelEx6);
            this.panelEx7.Controls.Add(this.panelEx5);
            this.panelEx7.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx7.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx7.Location = new System.Drawing.Point(0, 0);
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Size = new System.Drawing.Size(200, 530);
            this.panelEx7.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx7.Style.BackColor1.Alpha = ((byte)(0));
            this.panelEx7.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx7.Style.BackColor2.Alpha = ((byte)(0));
            this.panelEx7.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx7.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx7.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx7.Style.GradientAngle = 90;
            this.panelEx7.TabIndex = 45;
            // 
            // panelEx6
            // 
            this.panelEx6.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx6.Controls.Add(this.chxProNameNewLine);
            this.panelEx6.Controls.Add(this.cbxPrintBorder);
            this.panelEx6.Controls.Add(this.labelLeftPaddingCom);
            this.panelEx6.Controls.Add(this.labelTopPaddingCom);
            this.panelEx6.Controls.Add(this.labelX22);
            this.panelEx6.Controls.Add(this.labelX21);
            this.panelEx6.Controls.Add(this.labelColumnNumCom);
            this.panelEx6.Controls.Add(this.labelX14);
            this.panelEx6.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx6.Location = new System.Drawing.Point(8, 307);
            this.panelEx6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(192, 213);
            this.panelEx6.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx6.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx6.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx6.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx6.Style.GradientAngle = 90;
            this.panelEx6.TabIndex = 4;
            // 
            // chxProNameNewLine
            // 
            this.chxProNameNewLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chxProNameNewLine.CheckBoxImageChecked = global::LabelPrinterV3.Properties.Resources.checkbox_checked;
            this.chxProNameNewLine.CheckBoxImageUnChecked = global::LabelPrinterV3.Properties.Resources.复选_未选中;
            this.chxProNameNewLine.FocusCuesEnabled = false;
            this.chxProNameNewLine.Location = new System.Drawing.Point(10, 158);
            this.chxProNameNewLine.Name = "chxProNameNewLine";
            this.chxProNameNewLine.Size = new System.Drawing.Size(168, 23);
            this.chxProNameNewLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chxProNameNewLine.TabIndex = 22;
            this.chxProNameNewLine.Text = "超出打印边界自动换行";
            // 
            // cbxPrintBorder
            // 
            this.cbxPrintBorder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxPrintBorder.CheckBoxImageChecked = global::LabelPrinterV3.Properties.Resources.checkbox_checked;
            this.cbxPrintBorder.CheckBoxImageUnChecked = global::LabelPrinterV3.Properties.Resources.复选_未选中;
            this.cbxPrintBorder.FocusCuesEnabled = false;
            this.cbxPrintBorder.Location = new System.Drawing.Point(10, 126);
            this.cbxPrintBorder.Name = "cbxPrintBorder";
            this.cbxPrintBorder.Size = new System.Drawing.Size(168, 23);
            this.cbxPrintBorder.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxPrintBorder.TabIndex = 21;
            this.cbxPrintBorder.Text = "打印商品标签最外围边框";
            // 
            // labelLeftPaddingCom
            // 
            this.labelLeftPaddingCom.Location = new System.Drawing.Point(86, 87);
            this.labelLeftPaddingCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelLeftPaddingCom.Name = "labelLeftPaddingCom";
            this.labelLeftPaddingCom.Size = new System.Drawing.Size(96, 23);
            this.labelLeftPaddingCom.TabIndex = 20;
            this.labelLeftPaddingCom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.labelLeftPaddingCom.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // labelTopPaddingCom
            // 
            this.labelTopPaddingCom.Location = new System.Drawing.Point(86, 54);
            this.labelTopPaddingCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelTopPaddingCom.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.labelTopPaddingCom.Name = "labelTopPaddingCom";
            this.labelTopPaddingCom.Size = new System.Drawing.Size(96, 23);
            this.labelTopPaddingCom.TabIndex = 18;
            this.labelTopPaddingCom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.labelTopPaddingCom.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // labelX22
            // 
            this.labelX22.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX22.Location = new System.Drawing.Point(5, 80);
            this.labelX22.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX22.Name = "labelX22";
            this.labelX22.Size = new System.Drawing.Size(87, 33);
            this.labelX22.TabIndex = 19;
            this.labelX22.Text = "打印左边距:";
            // 
            // labelX21
            // 
            this.labelX21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX21.Location = new System.Drawing.Point(5, 47);
            this.labelX21.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX21.Name = "labelX21";
            this.labelX21.Size = new System.Drawing.Size(87, 33);
            this.labelX21.TabIndex = 18;
            this.labelX21.Text = "打印上边距:";
            // 
            // labelColumnNumCom
            // 
            this.labelColumnNumCom.Location = new System.Drawing.Point(86, 21);
            this.labelColumnNumCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelColumnNumCom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.labelColumnNumCom.Name = "labelColumnNumCom";
            this.labelColumnNumCom.Size = new System.Drawing.Size(96, 23);
            this.labelColumnNumCom.TabIndex = 11;
            this.labelColumnNumCom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.labelColumnNumCom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelX14
            // 
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.Location = new System.Drawing.Point(13, 14);
            this.labelX14.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(87, 33);
            this.labelX14.TabIndex = 2;
            this.labelX14.Text = " 每行个数:";
            // 
            // panelEx5
            // 
            this.panelEx5.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx5.Controls.Add(this.cbxLabelType);
            this.panelEx5.Controls.Add(this.labelX9);
            this.panelEx5.Controls.Add(this.barcodeHeightCom);
            this.panelEx5.Controls.Add(this.barcodeLineWidthCom);
            this.panelEx5.Controls.Add(this.labelHeightCom);
            this.panelEx5.Controls.Add(this.labelColumnLengthCom);
            this.panelEx5.Controls.Add(this.labelRowLengthCom);
            this.panelEx5.Controls.Add(this.labelWidthCom);
            this.panelEx5.Controls.Add(this.designPageSizeCom);
            this.panelEx5.Controls.Add(this.labelX17);
            this.panelEx5.Controls.Add(this.labelX20);
            this.panelEx5.Controls.Add(this.labelX18);
            this.panelEx5.Controls.Add(this.labelX19);
            this.panelEx5.Controls.Add(this.labelX16);
            this.panelEx5.Controls.Add(this.labelX15);
            this.panelEx5.Controls.Add(this.labelX13);
            this.panelEx5.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx5.Location = new System.Drawing.Point(8, 10);
            this.panelEx5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(192, 289);
            this.panelEx5.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx5.Style.GradientAngle = 90;
            this.panelEx5.TabIndex = 0;
            // 
            // cbxLabelType
            // 
            this.cbxLabelType.DisplayMember = "Text";
            this.cbxLabelType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxLabelType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLabelType.ForeColor = System.Drawing.Color.Black;
            this.cbxLabelType.FormattingEnabled = true;
            this.cbxLabelType.ItemHeight = 18;
            this.cbxLabelType.Location = new System.Drawing.Point(71, 11);
            this.cbxLabelType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxLabelType.Name = "cbxLabelType";
            this.cbxLabelType.Size = new System.Drawing.Size(113, 24);
            this.cbxLabelType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxLabelType.TabIndex = 19;
            // 
            // labelX9
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(5, 4);
            this.labelX9.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(87, 33);
            this.labelX9.TabIndex = 18;
            this.labelX9.Text = "标签类型:";
            // 
            // barcodeHeightCom
            // 
            this.barcodeHeightCom.Location = new System.Drawing.Point(71, 245);
            this.barcodeHeightCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barcodeHeightCom.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.barcodeHeightCom.Name = "barcodeHeightCom";
            this.barcodeHeightCom.Size = new System.Drawing.Size(113, 23);
            this.barcodeHeightCom.TabIndex = 17;
            this.barcodeHeightCom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.barcodeHeightCom.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.barcodeHeightCom.ValueChanged += new System.EventHandler(this.barcodeHeightCom_ValueChanged);
            // 
            // barcodeLineWidthCom
            // 
            this.barcodeLineWidthCom.Location = new System.Drawing.Point(71, 210);
            this.barcodeLineWidthCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barcodeLineWidthCom.Name = "barcodeLineWidthCom";
            this.barcodeLineWidthCom.Size = new System.Drawing.Size(113, 23);
            this.barcodeLineWidthCom.TabIndex = 16;
            this.barcodeLineWidthCom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.barcodeLineWidthCom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelHeightCom
            // 
            this.labelHeightCom.DecimalPlaces = 1;
            this.labelHeightCom.Location = new System.Drawing.Point(71, 111);
            this.labelHeightCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelHeightCom.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.labelHeightCom.Name = "labelHeightCom";
            this.labelHeightCom.Size = new System.Drawing.Size(113, 23);
            this.labelHeightCom.TabIndex = 15;
            this.labelHeightCom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.labelHeightCom.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.labelHeightCom.ValueChanged += new System.EventHandler(this.labelHeightCom_ValueChanged);
            // 
            // labelColumnLengthCom
            // 
            this.labelColumnLengthCom.DecimalPlaces = 1;
            this.labelColumnLengthCom.Location = new System.Drawing.Point(71, 177);
            this.labelColumnLengthCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelColumnLengthCom.Name = "labelColumnLengthCom";
            this.labelColumnLengthCom.Size = new System.Drawing.Size(113, 23);
            this.labelColumnLengthCom.TabIndex = 13;
            this.labelColumnLengthCom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.labelColumnLengthCom.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // labelRowLengthCom
            // 
            this.labelRowLengthCom.DecimalPlaces = 1;
            this.labelRowLengthCom.Location = new System.Drawing.Point(71, 143);
            this.labelRowLengthCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelRowLengthCom.Name = "labelRowLengthCom";
            this.labelRowLengthCom.Size = new System.Drawing.Size(113, 23);
            this.labelRowLengthCom.TabIndex = 12;
            this.labelRowLengthCom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.labelRowLengthCom.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // labelWidthCom
            // 
            this.labelWidthCom.Location = new System.Drawing.Point(71, 79);
            this.labelWidthCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelWidthCom.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.labelWidthCom.Name = "labelWidthCom";
            this.labelWidthCom.Size = new System.Drawing.Size(113, 23);
            this.labelWidthCom.TabIndex = 14;
            this.labelWidthCom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.labelWidthCom.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.labelWidthCom.ValueChanged += new System.EventHandler(this.labelWidthCom_ValueChanged);
            // 
            // designPageSizeCom
            // 
            this.designPageSizeCom.DisplayMember = "Text";
            this.designPageSizeCom.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.designPageSizeCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.designPageSizeCom.ForeColor = System.Drawing.Color.Black;
            this.designPageSizeCom.FormattingEnabled = true;
            this.designPageSizeCom.ItemHeight = 18;
            this.designPageSizeCom.Items.AddRange(new object[] {
            this.comboItem23,
            this.comboItem24,
            this.comboItem25,
            this.comboItem26,
            this.comboItem27});
            this.designPageSizeCom.Location = new System.Drawing.Point(71, 46);
            this.designPageSizeCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.designPageSizeCom.Name = "designPageSizeCom";
            this.designPageSizeCom.Size = new System.Drawing.Size(113, 24);
            this.designPageSizeCom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.designPageSizeCom.TabIndex = 10;
            this.designPageSizeCom.SelectedValueChanged += new System.EventHandler(this.DesignPageSizeCom_SelectedValueChanged);
            // 
            // comboItem23
            // 
            this.comboItem23.Text = "95*35";
            // 
            // comboItem24
            // 
            this.comboItem24.Text = "60*40";
            // 
            // comboItem25
            // 
            this.comboItem25.Text = "40*30";
            // 
            // comboItem26
            // 
            this.comboItem26.Text = "32*19";
            // 
            // comboItem27
            // 
            this.comboItem27.Text = "25*15";
            // 
            // labelX17
            // 
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX17.Location = new System.Drawing.Point(4, 72);
            this.labelX17.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX17.Name = "labelX17";
            this.labelX17.Size = new System.Drawing.Size(87, 33);
            this.labelX17.TabIndex = 5;
            this.labelX17.Text = "标签宽度:";
            // 
            // labelX20
            // 
            this.labelX20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX20.Location = new System.Drawing.Point(5, 204);
            this.labelX20.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX20.Name = "labelX20";
            this.labelX20.Size = new System.Drawing.Size(87, 33);
            this.labelX20.TabIndex = 8;
            this.labelX20.Text = "条码线宽:";
            // 
            // labelX18
            // 
            this.labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX18.Location = new System.Drawing.Point(4, 105);
            this.labelX18.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX18.Name = "labelX18";
            this.labelX18.Size = new System.Drawing.Size(87, 33);
            this.labelX18.TabIndex = 6;
            this.labelX18.Text = "标签高度:";
            // 
            // labelX19
            // 
            this.labelX19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX19.Location = new System.Drawing.Point(5, 237);
            this.labelX19.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX19.Name = "labelX19";
            this.labelX19.Size = new System.Drawing.Size(87, 33);
            this.labelX19.TabIndex = 7;
            this.labelX19.Text = "条码高度:";
            // 
            // labelX16
            // 
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX16.Location = new System.Drawing.Point(5, 171);
            this.labelX16.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX16.Name = "labelX16";
            this.labelX16.Size = new System.Drawing.Size(87, 33);
            this.labelX16.TabIndex = 4;
            this.labelX16.Text = "标签列距:";
            // 
            // labelX15
            // 
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX15.Location = new System.Drawing.Point(3, 138);
            this.labelX15.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX15.Name = "labelX15";
            this.labelX15.Size = new System.Drawing.Size(87, 33);
            this.labelX15.TabIndex = 3;
            this.labelX15.Text = "标签行距:";
            // 
            // labelX13
            // 
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Location = new System.Drawing.Point(5, 38);
            this.labelX13.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(87, 33);
            this.labelX13.TabIndex = 1;
            this.labelX13.Text = "标签规格:";
            // 
            // superTabItem3
            // 
            this.superTabItem3.AttachedControl = this.superTabControlPanel3;
            this.superTabItem3.GlobalItem = false;
            this.superTabItem3.Name = "superTabItem3";
            this.superTabItem3.Text = "标签设计";
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.gridProduct);
            this.superTabControlPanel1.Controls.Add(this.panelEx1);
            this.superTabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel1.Location = new System.Drawing.Point(0, 28);
            this.superTabControlPanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.Size = new System.Drawing.Size(857, 530);
            this.superTabControlPanel1.TabIndex = 1;
            this.superTabControlPanel1.TabItem = this.superTabItem1;
            // 
            // gridProduct
            // 
            this.gridProduct.BackColor = System.Drawing.Color.White;
            background1.Color1 = System.Drawing.Color.Yellow;
            background1.Color2 = System.Drawing.Color.Yellow;
            this.gridProduct.DefaultVisualStyles.CellStyles.Selected.Background = background1;
            background2.Color1 = System.Drawing.Color.White;
            this.gridProduct.DefaultVisualStyles.GridPanelStyle.Background = background2;
            background3.Color1 = System.Drawing.Color.Red;
            background3.Color2 = System.Drawing.Color.Red;
            this.gridProduct.DefaultVisualStyles.RowStyles.Default.Background = background3;
            background4.Color1 = System.Drawing.Color.Red;
            background4.Color2 = System.Drawing.Color.Red;
            this.gridProduct.DefaultVisualStyles.RowStyles.Selected.Background = background4;
            this.gridProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridProduct.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.gridProduct.ForeColor = System.Drawing.Color.Black;
            this.gridProduct.LicenseKey = "YOUR-SUPERGRID-LICENSE-KEY";
            this.gridProduct.Location = new System.Drawing.Point(0, 120);
            this.gridProduct.Name = "gridProduct";
            this.gridProduct.PrimaryGrid.AutoGenerateColumns = false;
            this.gridProduct.PrimaryGrid.CheckBoxSize = new System.Drawing.Size(18, 18);
            this.gridProduct.PrimaryGrid.Columns.Add(this.gridColumn16);
            this.gridProduct.PrimaryGrid.Columns.Add(this.gridColumn18);
            this.gridProduct.PrimaryGrid.Columns.Add(this.gridColumn17);
            this.gridProduct.PrimaryGrid.Columns.Add(this.gridColumn20);
            this.gridProduct.PrimaryGrid.Columns.Add(this.gridColumn21);
            this.gridProduct.PrimaryGrid.Columns.Add(this.gridColumn22);
            this.gridProduct.PrimaryGrid.Columns.Add(this.gridColumn19);
            this.gridProduct.PrimaryGrid.Columns.Add(this.gridColumn23);
            this.gridProduct.PrimaryGrid.Columns.Add(this.gridColumn24);
            this.gridProduct.PrimaryGrid.Columns.Add(this.VipPrice2);
            this.gridProduct.PrimaryGrid.Columns.Add(this.VipPrice3);
            this.gridProduct.PrimaryGrid.Columns.Add(this.VipPrice4);
            this.gridProduct.PrimaryGrid.Columns.Add(this.gridColumn28);
            this.gridProduct.PrimaryGrid.Columns.Add(this.gridColumn31);
            this.gridProduct.PrimaryGrid.Columns.Add(this.gridColumn25);
            this.gridProduct.PrimaryGrid.Columns.Add(this.gridColumn26);
            this.gridProduct.PrimaryGrid.Columns.Add(this.gridColumn27);
            this.gridProduct.PrimaryGrid.Columns.Add(this.gridColumn29);
            this.gridProduct.PrimaryGrid.Columns.Add(this.gridColumn30);
            this.gridProduct.PrimaryGrid.Columns.Add(this.gridColumn32);
            this.gridProduct.PrimaryGrid.Columns.Add(this.gridColumn33);
            this.gridProduct.PrimaryGrid.Columns.Add(this.gridColumn34);
            background5.Color1 = System.Drawing.Color.Red;
            background5.Color2 = System.Drawing.Color.Red;
            this.gridProduct.PrimaryGrid.DefaultVisualStyles.CellStyles.Selected.Background = background5;
            this.gridProduct.PrimaryGrid.DefaultVisualStyles.CellStyles.Selected.TextColor = System.Drawing.Color.Black;
            background6.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            background6.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.gridProduct.PrimaryGrid.DefaultVisualStyles.CellStyles.SelectedMouseOver.Background = background6;
            this.gridProduct.PrimaryGrid.DefaultVisualStyles.CellStyles.SelectedMouseOver.TextColor = System.Drawing.Color.Black;
            background7.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            background7.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.gridProduct.PrimaryGrid.DefaultVisualStyles.RowStyles.SelectedMouseOver.Background = background7;
            this.gridProduct.PrimaryGrid.EnterKeySelectsNextRow = false;
            this.gridProduct.PrimaryGrid.KeyboardEditMode = DevComponents.DotNetBar.SuperGrid.KeyboardEditMode.EditOnEntry;
            this.gridProduct.PrimaryGrid.MouseEditMode = DevComponents.DotNetBar.SuperGrid.MouseEditMode.SingleClick;
            this.gridProduct.PrimaryGrid.MultiSelect = false;
            this.gridProduct.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.gridProduct.PrimaryGrid.RowHeaderWidth = 50;
            this.gridProduct.PrimaryGrid.ShowRowGridIndex = true;
            this.gridProduct.PrimaryGrid.TopLeftHeaderSelectBehavior = DevComponents.DotNetBar.SuperGrid.TopLeftHeaderSelectBehavior.NoSelection;
            this.gridProduct.Size = new System.Drawing.Size(857, 410);
            this.gridProduct.TabIndex = 311;
            this.gridProduct.Text = "superGridControl1";
            this.gridProduct.CellClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs>(this.gridProduct_CellClick);
            this.gridProduct.BeginEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.gridProduct_BeginEdit);
            this.gridProduct.CloseEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCloseEditEventArgs>(this.GridProduct_CloseEdit);
            this.gridProduct.EndEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.gridProduct_EndEdit);
            this.gridProduct.RowActivated += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridRowActivatedEventArgs>(this.GridProduct_RowActivated);
            this.gridProduct.RowAdded += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridRowAddedEventArgs>(this.gridProduct_RowAdded);
            // 
            // gridColumn16
            // 
            this.gridColumn16.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.gridColumn16.DataPropertyName = "BarCode";
            this.gridColumn16.HeaderText = "条码";
            this.gridColumn16.Name = "BarCode";
            // 
            // gridColumn18
            // 
            this.gridColumn18.AllowEdit = false;
            this.gridColumn18.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.gridColumn18.DataPropertyName = "Name";
            this.gridColumn18.HeaderText = "品名";
            this.gridColumn18.Name = "Name";
            this.gridColumn18.Width = 180;
            // 
            // gridColumn17
            // 
            this.gridColumn17.AllowEdit = false;
            this.gridColumn17.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.gridColumn17.DataPropertyName = "SubNo";
            this.gridColumn17.HeaderText = "自编码";
            this.gridColumn17.Name = "SubNo";
            // 
            // gridColumn20
            // 
            this.gridColumn20.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            this.gridColumn20.DataPropertyName = "PrintNum";
            this.gridColumn20.HeaderText = "打印数量";
            this.gridColumn20.Name = "PrintNum";
            this.gridColumn20.Width = 80;
            // 
            // gridColumn21
            // 
            this.gridColumn21.AllowEdit = false;
            this.gridColumn21.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.gridColumn21.DataPropertyName = "SpecName";
            this.gridColumn21.HeaderText = "规格";
            this.gridColumn21.Name = "SpecName";
            this.gridColumn21.Width = 80;
            // 
            // gridColumn22
            // 
            this.gridColumn22.AllowEdit = false;
            this.gridColumn22.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.gridColumn22.DataPropertyName = "UnitName";
            this.gridColumn22.HeaderText = "单位";
            this.gridColumn22.Name = "UnitName";
            this.gridColumn22.Width = 80;
            // 
            // gridColumn19
            // 
            this.gridColumn19.AllowEdit = false;
            this.gridColumn19.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.gridColumn19.DataPropertyName = "ShortName";
            this.gridColumn19.HeaderText = "简称";
            this.gridColumn19.Name = "ShortName";
            // 
            // gridColumn23
            // 
            this.gridColumn23.AllowEdit = false;
            this.gridColumn23.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            this.gridColumn23.DataPropertyName = "SalePrice";
            this.gridColumn23.HeaderText = "零售价";
            this.gridColumn23.Name = "SalePrice";
            this.gridColumn23.Width = 80;
            // 
            // gridColumn24
            // 
            this.gridColumn24.AllowEdit = false;
            this.gridColumn24.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            this.gridColumn24.DataPropertyName = "VipPrice";
            this.gridColumn24.HeaderText = "会员价";
            this.gridColumn24.Name = "VipPrice";
            this.gridColumn24.Width = 80;
            // 
            // VipPrice2
            // 
            this.VipPrice2.DataPropertyName = "VipPrice2";
            this.VipPrice2.HeaderText = "会员价2";
            this.VipPrice2.Name = "VipPrice2";
            // 
            // VipPrice3
            // 
            this.VipPrice3.DataPropertyName = "VipPrice3";
            this.VipPrice3.HeaderText = "会员价3";
            this.VipPrice3.Name = "VipPrice3";
            // 
            // VipPrice4
            // 
            this.VipPrice4.DataPropertyName = "VipPrice4";
            this.VipPrice4.HeaderText = "会员价4";
            this.VipPrice4.Name = "VipPrice4";
            // 
            // gridColumn28
            // 
            this.gridColumn28.AllowEdit = false;
            this.gridColumn28.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            this.gridColumn28.DataPropertyName = "SpecialPrice";
            this.gridColumn28.HeaderText = "特价";
            this.gridColumn28.Name = "SpecialPrice";
            this.gridColumn28.Width = 80;
            // 
            // gridColumn31
            // 
            this.gridColumn31.AllowEdit = false;
            this.gridColumn31.DataPropertyName = "SpecialPriceLimitDateDesc";
            this.gridColumn31.HeaderText = "特价时间";
            this.gridColumn31.Name = "SpecialPriceLimitDateDesc";
            this.gridColumn31.Width = 150;
            // 
            // gridColumn25
            // 
            this.gridColumn25.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            this.gridColumn25.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridDateTimePickerEditControl);
            this.gridColumn25.HeaderText = "生产日期";
            this.gridColumn25.Name = "ProduceDate";
            // 
            // gridColumn26
            // 
            this.gridColumn26.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            this.gridColumn26.HeaderText = "保质期（天）";
            this.gridColumn26.Name = "ValidDays";
            this.gridColumn26.Width = 80;
            // 
            // gridColumn27
            // 
            this.gridColumn27.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            this.gridColumn27.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridDateTimePickerEditControl);
            this.gridColumn27.HeaderText = "有效日期";
            this.gridColumn27.Name = "ValidDate";
            // 
            // gridColumn29
            // 
            this.gridColumn29.AllowEdit = false;
            this.gridColumn29.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.gridColumn29.DataPropertyName = "BrandName";
            this.gridColumn29.HeaderText = "品牌";
            this.gridColumn29.Name = "BrandName";
            this.gridColumn29.Width = 80;
            // 
            // gridColumn30
            // 
            this.gridColumn30.AllowEdit = false;
            this.gridColumn30.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.gridColumn30.DataPropertyName = "ProductArea";
            this.gridColumn30.HeaderText = "产地";
            this.gridColumn30.Name = "ProductArea";
            // 
            // gridColumn32
            // 
            this.gridColumn32.AllowEdit = false;
            this.gridColumn32.DataPropertyName = "SupplierNo";
            this.gridColumn32.HeaderText = "供应商编号";
            this.gridColumn32.Name = "SupplierNo";
            this.gridColumn32.Width = 80;
            // 
            // gridColumn33
            // 
            this.gridColumn33.AllowEdit = false;
            this.gridColumn33.DataPropertyName = "SupplierName";
            this.gridColumn33.HeaderText = "供应商";
            this.gridColumn33.Name = "SupplierName";
            // 
            // gridColumn34
            // 
            this.gridColumn34.DataPropertyName = "";
            this.gridColumn34.Name = "ProductPriceLabelTicket";
            this.gridColumn34.Visible = false;
            // 
            // panelEx1
            // 
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.buttonX2);
            this.panelEx1.Controls.Add(this.btnImpPromotionTicket);
            this.panelEx1.Controls.Add(this.btnLabelTicket);
            this.panelEx1.Controls.Add(this.labelX32);
            this.panelEx1.Controls.Add(this.dateTimeInput1);
            this.panelEx1.Controls.Add(this.labelX31);
            this.panelEx1.Controls.Add(this.cmbUnit);
            this.panelEx1.Controls.Add(this.cbxSelectTicketQuantity);
            this.panelEx1.Controls.Add(this.cbxSelectStockQuantity);
            this.panelEx1.Controls.Add(this.btnAddNewProduct);
            this.panelEx1.Controls.Add(this.line4);
            this.panelEx1.Controls.Add(this.cbxStore);
            this.panelEx1.Controls.Add(this.labelX30);
            this.panelEx1.Controls.Add(this.cbxSelectNextRow);
            this.panelEx1.Controls.Add(this.btnPurchaseReceiptTicket);
            this.panelEx1.Controls.Add(this.btnAdjustPriceTicket);
            this.panelEx1.Controls.Add(this.btnAddGoods);
            this.panelEx1.Controls.Add(this.btnPromotion);
            this.panelEx1.Controls.Add(this.cbxWeightJinPrice);
            this.panelEx1.Controls.Add(this.deleteSelectedCom);
            this.panelEx1.Controls.Add(this.deleteAllCom);
            this.panelEx1.Controls.Add(this.selectGoodsCom);
            this.panelEx1.Controls.Add(this.line1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(857, 120);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 4;
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX2.Location = new System.Drawing.Point(337, 78);
            this.buttonX2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(87, 23);
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2.TabIndex = 39;
            this.buttonX2.Text = "同步数据";
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // btnImpPromotionTicket
            // 
            this.btnImpPromotionTicket.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnImpPromotionTicket.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnImpPromotionTicket.Location = new System.Drawing.Point(637, 14);
            this.btnImpPromotionTicket.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImpPromotionTicket.Name = "btnImpPromotionTicket";
            this.btnImpPromotionTicket.Size = new System.Drawing.Size(95, 23);
            this.btnImpPromotionTicket.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnImpPromotionTicket.TabIndex = 38;
            this.btnImpPromotionTicket.Text = "引入促销单";
            // 
            // btnLabelTicket
            // 
            this.btnLabelTicket.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnLabelTicket.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnLabelTicket.Location = new System.Drawing.Point(637, 45);
            this.btnLabelTicket.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLabelTicket.Name = "btnLabelTicket";
            this.btnLabelTicket.Size = new System.Drawing.Size(95, 23);
            this.btnLabelTicket.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnLabelTicket.TabIndex = 37;
            this.btnLabelTicket.Text = "引入标签打印单";
            // 
            // labelX32
            // 
            this.labelX32.BackColor = System.Drawing.Color.Transparent;
            this.labelX32.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX32.Location = new System.Drawing.Point(438, 78);
            this.labelX32.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX32.Name = "labelX32";
            this.labelX32.Size = new System.Drawing.Size(60, 23);
            this.labelX32.TabIndex = 36;
            this.labelX32.Text = "特价日期:";
            // 
            // dateTimeInput1
            // 
            this.dateTimeInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dateTimeInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput1.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dateTimeInput1.ButtonDropDown.Visible = true;
            this.dateTimeInput1.IsPopupCalendarOpen = false;
            this.dateTimeInput1.Location = new System.Drawing.Point(504, 78);
            this.dateTimeInput1.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput1.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dateTimeInput1.MonthCalendar.ClearButtonVisible = true;
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput1.MonthCalendar.DisplayMonth = new System.DateTime(2019, 9, 1, 0, 0, 0, 0);
            this.dateTimeInput1.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateTimeInput1.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput1.MonthCalendar.TodayButtonVisible = true;
            this.dateTimeInput1.Name = "dateTimeInput1";
            this.dateTimeInput1.Size = new System.Drawing.Size(122, 23);
            this.dateTimeInput1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dateTimeInput1.TabIndex = 35;
            // 
            // labelX31
            // 
            this.labelX31.BackColor = System.Drawing.Color.Transparent;
            this.labelX31.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX31.Location = new System.Drawing.Point(161, 6);
            this.labelX31.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX31.Name = "labelX31";
            this.labelX31.Size = new System.Drawing.Size(57, 23);
            this.labelX31.TabIndex = 34;
            this.labelX31.Text = "打印单位:";
            // 
            // cmbUnit
            // 
            this.cmbUnit.DisplayMember = "Text";
            this.cmbUnit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnit.FocusHighlightColor = System.Drawing.Color.Red;
            this.cmbUnit.ForeColor = System.Drawing.Color.Black;
            this.cmbUnit.FormattingEnabled = true;
            this.cmbUnit.ItemHeight = 18;
            this.cmbUnit.Location = new System.Drawing.Point(224, 6);
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Size = new System.Drawing.Size(61, 24);
            this.cmbUnit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbUnit.TabIndex = 33;
            this.cmbUnit.Tag = "weight_jin_price_unit";
            this.cmbUnit.SelectedValueChanged += new System.EventHandler(this.OnCbxCheckedChanged);
            // 
            // cbxSelectTicketQuantity
            // 
            this.cbxSelectTicketQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxSelectTicketQuantity.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("cbxSelectTicketQuantity.CheckBoxImageChecked")));
            this.cbxSelectTicketQuantity.CheckBoxImageUnChecked = global::LabelPrinterV3.Properties.Resources.复选_未选中;
            this.cbxSelectTicketQuantity.FocusCuesEnabled = false;
            this.cbxSelectTicketQuantity.Location = new System.Drawing.Point(157, 59);
            this.cbxSelectTicketQuantity.Name = "cbxSelectTicketQuantity";
            this.cbxSelectTicketQuantity.Size = new System.Drawing.Size(165, 21);
            this.cbxSelectTicketQuantity.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxSelectTicketQuantity.TabIndex = 32;
            this.cbxSelectTicketQuantity.Tag = "select_ticket_quantity";
            this.cbxSelectTicketQuantity.Text = "打印数量以单据数量为准";
            this.cbxSelectTicketQuantity.CheckedChanged += new System.EventHandler(this.OnCbxCheckedChanged);
            // 
            // cbxSelectStockQuantity
            // 
            this.cbxSelectStockQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxSelectStockQuantity.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("cbxSelectStockQuantity.CheckBoxImageChecked")));
            this.cbxSelectStockQuantity.CheckBoxImageUnChecked = global::LabelPrinterV3.Properties.Resources.复选_未选中;
            this.cbxSelectStockQuantity.FocusCuesEnabled = false;
            this.cbxSelectStockQuantity.Location = new System.Drawing.Point(12, 59);
            this.cbxSelectStockQuantity.Name = "cbxSelectStockQuantity";
            this.cbxSelectStockQuantity.Size = new System.Drawing.Size(139, 21);
            this.cbxSelectStockQuantity.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxSelectStockQuantity.TabIndex = 32;
            this.cbxSelectStockQuantity.Tag = "select_stock_quantity";
            this.cbxSelectStockQuantity.Text = "打印数量取库存剩余";
            this.cbxSelectStockQuantity.CheckedChanged += new System.EventHandler(this.OnCbxCheckedChanged);
            // 
            // btnAddNewProduct
            // 
            this.btnAddNewProduct.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddNewProduct.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnAddNewProduct.Location = new System.Drawing.Point(437, 45);
            this.btnAddNewProduct.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAddNewProduct.Name = "btnAddNewProduct";
            this.btnAddNewProduct.Size = new System.Drawing.Size(87, 23);
            this.btnAddNewProduct.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAddNewProduct.TabIndex = 31;
            this.btnAddNewProduct.Text = "引入新品";
            // 
            // line4
            // 
            this.line4.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.line4.Location = new System.Drawing.Point(316, 4);
            this.line4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.line4.Name = "line4";
            this.line4.Size = new System.Drawing.Size(15, 109);
            this.line4.TabIndex = 30;
            this.line4.Text = "line4";
            this.line4.VerticalLine = true;
            // 
            // cbxStore
            // 
            this.cbxStore.DisplayMember = "Text";
            this.cbxStore.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxStore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxStore.ForeColor = System.Drawing.Color.Black;
            this.cbxStore.FormattingEnabled = true;
            this.cbxStore.ItemHeight = 18;
            this.cbxStore.Location = new System.Drawing.Point(103, 88);
            this.cbxStore.Name = "cbxStore";
            this.cbxStore.Size = new System.Drawing.Size(177, 24);
            this.cbxStore.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxStore.TabIndex = 28;
            // 
            // labelX30
            // 
            this.labelX30.BackColor = System.Drawing.Color.Transparent;
            this.labelX30.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX30.Location = new System.Drawing.Point(10, 88);
            this.labelX30.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX30.Name = "labelX30";
            this.labelX30.Size = new System.Drawing.Size(87, 23);
            this.labelX30.TabIndex = 29;
            this.labelX30.Text = "单价所属分店:";
            // 
            // cbxSelectNextRow
            // 
            this.cbxSelectNextRow.AutoSize = true;
            this.cbxSelectNextRow.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxSelectNextRow.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("cbxSelectNextRow.CheckBoxImageChecked")));
            this.cbxSelectNextRow.CheckBoxImageUnChecked = ((System.Drawing.Image)(resources.GetObject("cbxSelectNextRow.CheckBoxImageUnChecked")));
            this.cbxSelectNextRow.FocusCuesEnabled = false;
            this.cbxSelectNextRow.Location = new System.Drawing.Point(12, 31);
            this.cbxSelectNextRow.Name = "cbxSelectNextRow";
            this.cbxSelectNextRow.Size = new System.Drawing.Size(206, 22);
            this.cbxSelectNextRow.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxSelectNextRow.TabIndex = 27;
            this.cbxSelectNextRow.Tag = "barcode_enter_next_row";
            this.cbxSelectNextRow.Text = "输入条码后回车自动转入下一行";
            this.cbxSelectNextRow.CheckedChanged += new System.EventHandler(this.OnCbxCheckedChanged);
            // 
            // btnPurchaseReceiptTicket
            // 
            this.btnPurchaseReceiptTicket.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPurchaseReceiptTicket.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnPurchaseReceiptTicket.Location = new System.Drawing.Point(533, 45);
            this.btnPurchaseReceiptTicket.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPurchaseReceiptTicket.Name = "btnPurchaseReceiptTicket";
            this.btnPurchaseReceiptTicket.Size = new System.Drawing.Size(95, 23);
            this.btnPurchaseReceiptTicket.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPurchaseReceiptTicket.TabIndex = 26;
            this.btnPurchaseReceiptTicket.Text = "引入采购入库单";
            // 
            // btnAdjustPriceTicket
            // 
            this.btnAdjustPriceTicket.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAdjustPriceTicket.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnAdjustPriceTicket.Location = new System.Drawing.Point(337, 45);
            this.btnAdjustPriceTicket.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAdjustPriceTicket.Name = "btnAdjustPriceTicket";
            this.btnAdjustPriceTicket.Size = new System.Drawing.Size(87, 23);
            this.btnAdjustPriceTicket.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAdjustPriceTicket.TabIndex = 25;
            this.btnAdjustPriceTicket.Text = "引入调价单";
            // 
            // btnAddGoods
            // 
            this.btnAddGoods.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddGoods.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnAddGoods.Location = new System.Drawing.Point(337, 14);
            this.btnAddGoods.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAddGoods.Name = "btnAddGoods";
            this.btnAddGoods.Size = new System.Drawing.Size(87, 23);
            this.btnAddGoods.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAddGoods.TabIndex = 24;
            this.btnAddGoods.Text = "增加商品";
            this.btnAddGoods.Click += new System.EventHandler(this.AddGoods_Click);
            // 
            // btnPromotion
            // 
            this.btnPromotion.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPromotion.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnPromotion.Location = new System.Drawing.Point(533, 14);
            this.btnPromotion.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPromotion.Name = "btnPromotion";
            this.btnPromotion.Size = new System.Drawing.Size(95, 23);
            this.btnPromotion.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPromotion.TabIndex = 23;
            this.btnPromotion.Text = "特价商品";
            // 
            // cbxWeightJinPrice
            // 
            this.cbxWeightJinPrice.AutoSize = true;
            this.cbxWeightJinPrice.BackColor = System.Drawing.Color.Transparent;
            this.cbxWeightJinPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxWeightJinPrice.CheckBoxImageChecked = global::LabelPrinterV3.Properties.Resources.checkbox_checked;
            this.cbxWeightJinPrice.CheckBoxImageUnChecked = ((System.Drawing.Image)(resources.GetObject("cbxWeightJinPrice.CheckBoxImageUnChecked")));
            this.cbxWeightJinPrice.FocusCuesEnabled = false;
            this.cbxWeightJinPrice.Location = new System.Drawing.Point(12, 6);
            this.cbxWeightJinPrice.Name = "cbxWeightJinPrice";
            this.cbxWeightJinPrice.Size = new System.Drawing.Size(132, 22);
            this.cbxWeightJinPrice.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxWeightJinPrice.TabIndex = 22;
            this.cbxWeightJinPrice.Tag = "weight_jin_price";
            this.cbxWeightJinPrice.Text = "称重商品取市斤价";
            this.cbxWeightJinPrice.CheckedChanged += new System.EventHandler(this.OnCbxCheckedChanged);
            // 
            // deleteSelectedCom
            // 
            this.deleteSelectedCom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.deleteSelectedCom.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.deleteSelectedCom.Location = new System.Drawing.Point(760, 18);
            this.deleteSelectedCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.deleteSelectedCom.Name = "deleteSelectedCom";
            this.deleteSelectedCom.Size = new System.Drawing.Size(87, 33);
            this.deleteSelectedCom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.deleteSelectedCom.TabIndex = 10;
            this.deleteSelectedCom.Text = "删除选中";
            this.deleteSelectedCom.Click += new System.EventHandler(this.deleteSelectedCom_Click);
            // 
            // deleteAllCom
            // 
            this.deleteAllCom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.deleteAllCom.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.deleteAllCom.Location = new System.Drawing.Point(760, 63);
            this.deleteAllCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.deleteAllCom.Name = "deleteAllCom";
            this.deleteAllCom.Size = new System.Drawing.Size(87, 33);
            this.deleteAllCom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.deleteAllCom.TabIndex = 9;
            this.deleteAllCom.Text = "全部删除";
            this.deleteAllCom.Click += new System.EventHandler(this.deleteAllCom_Click);
            // 
            // selectGoodsCom
            // 
            this.selectGoodsCom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.selectGoodsCom.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.selectGoodsCom.Location = new System.Drawing.Point(437, 14);
            this.selectGoodsCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.selectGoodsCom.Name = "selectGoodsCom";
            this.selectGoodsCom.Size = new System.Drawing.Size(87, 23);
            this.selectGoodsCom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.selectGoodsCom.TabIndex = 7;
            this.selectGoodsCom.Text = "选择商品";
            this.selectGoodsCom.Click += new System.EventHandler(this.selectGoodsCom_Click);
            // 
            // line1
            // 
            this.line1.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.line1.Location = new System.Drawing.Point(739, 4);
            this.line1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(15, 109);
            this.line1.TabIndex = 6;
            this.line1.Text = "line1";
            this.line1.VerticalLine = true;
            // 
            // superTabItem1
            // 
            this.superTabItem1.AttachedControl = this.superTabControlPanel1;
            this.superTabItem1.GlobalItem = false;
            this.superTabItem1.Name = "superTabItem1";
            this.superTabItem1.Text = "选择商品";
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.groupPanel2);
            this.superTabControlPanel2.Controls.Add(this.groupPanel1);
            this.superTabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel2.Location = new System.Drawing.Point(0, 28);
            this.superTabControlPanel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.Size = new System.Drawing.Size(857, 530);
            this.superTabControlPanel2.TabIndex = 2;
            this.superTabControlPanel2.TabItem = this.superTabItem2;
            // 
            // groupPanel2
            // 
            this.groupPanel2.BackColor = System.Drawing.Color.White;
            this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel2.Controls.Add(this.labelX29);
            this.groupPanel2.Controls.Add(this.cbxPrintDelay);
            this.groupPanel2.Controls.Add(this.labelX12);
            this.groupPanel2.Controls.Add(this.panelEx2);
            this.groupPanel2.Controls.Add(this.line3);
            this.groupPanel2.Controls.Add(this.line2);
            this.groupPanel2.Controls.Add(this.labelX28);
            this.groupPanel2.Controls.Add(this.densityCom);
            this.groupPanel2.Controls.Add(this.labelX27);
            this.groupPanel2.Controls.Add(this.blackGoPageLengthCom);
            this.groupPanel2.Controls.Add(this.blackHCom);
            this.groupPanel2.Controls.Add(this.labelX23);
            this.groupPanel2.Controls.Add(this.labelX26);
            this.groupPanel2.Controls.Add(this.cbxXz0);
            this.groupPanel2.Controls.Add(this.labelX25);
            this.groupPanel2.Controls.Add(this.cbxXz180);
            this.groupPanel2.Controls.Add(this.printerSenseCom);
            this.groupPanel2.Controls.Add(this.cbxXz90r);
            this.groupPanel2.Controls.Add(this.labelX24);
            this.groupPanel2.Controls.Add(this.cbxXz90l);
            this.groupPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel2.DrawTitleBox = false;
            this.groupPanel2.Location = new System.Drawing.Point(7, 215);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(841, 288);
            this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel2.Style.BackColorGradientAngle = 90;
            this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderBottomWidth = 1;
            this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderLeftWidth = 1;
            this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderRightWidth = 1;
            this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel2.Style.BorderTopWidth = 1;
            this.groupPanel2.Style.CornerDiameter = 4;
            this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel2.TabIndex = 20;
            this.groupPanel2.Text = "打印配置";
            // 
            // labelX29
            // 
            this.labelX29.BackColor = System.Drawing.Color.Transparent;
            this.labelX29.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX29.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX29.ForeColor = System.Drawing.Color.DimGray;
            this.labelX29.Location = new System.Drawing.Point(503, 47);
            this.labelX29.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX29.Name = "labelX29";
            this.labelX29.Size = new System.Drawing.Size(250, 33);
            this.labelX29.TabIndex = 34;
            this.labelX29.Text = "(间隔过短可能会导致打印机无法响应)";
            // 
            // cbxPrintDelay
            // 
            this.cbxPrintDelay.DisplayMember = "Text";
            this.cbxPrintDelay.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxPrintDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPrintDelay.ForeColor = System.Drawing.Color.Black;
            this.cbxPrintDelay.FormattingEnabled = true;
            this.cbxPrintDelay.ItemHeight = 18;
            this.cbxPrintDelay.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "0",
            "0.1",
            "0.3",
            "0.5",
            "0.8"});
            this.cbxPrintDelay.Location = new System.Drawing.Point(414, 52);
            this.cbxPrintDelay.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxPrintDelay.Name = "cbxPrintDelay";
            this.cbxPrintDelay.Size = new System.Drawing.Size(83, 24);
            this.cbxPrintDelay.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxPrintDelay.TabIndex = 33;
            this.cbxPrintDelay.SelectedIndexChanged += new System.EventHandler(this.OnPrintDelaySelectedIndexChanged);
            // 
            // comboItem33
            // 
            this.comboItem33.Text = "黑标感测器";
            this.comboItem33.Value = "";
            // 
            // comboItem34
            // 
            this.comboItem34.Text = "垂直间距感测器";
            this.comboItem34.Value = "203";
            // 
            // labelX12
            // 
            this.labelX12.BackColor = System.Drawing.Color.Transparent;
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Location = new System.Drawing.Point(310, 47);
            this.labelX12.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(104, 33);
            this.labelX12.TabIndex = 32;
            this.labelX12.Text = "打印时间间隔(秒):";
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.cbxBarcodeFormat);
            this.panelEx2.Controls.Add(this.cbxBarcode13Format);
            this.panelEx2.Controls.Add(this.cbxBarcode8Format);
            this.panelEx2.Controls.Add(this.labelX11);
            this.panelEx2.Controls.Add(this.labelX10);
            this.panelEx2.Controls.Add(this.cbxBarcodeType1);
            this.panelEx2.Controls.Add(this.labelX8);
            this.panelEx2.Controls.Add(this.cbxBarcodeType2);
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx2.Location = new System.Drawing.Point(12, 139);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(820, 104);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.Alpha = ((byte)(0));
            this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 28;
            // 
            // cbxBarcodeFormat
            // 
            this.cbxBarcodeFormat.DisplayMember = "Text";
            this.cbxBarcodeFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxBarcodeFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBarcodeFormat.ForeColor = System.Drawing.Color.Black;
            this.cbxBarcodeFormat.FormattingEnabled = true;
            this.cbxBarcodeFormat.ItemHeight = 18;
            this.cbxBarcodeFormat.Location = new System.Drawing.Point(275, 71);
            this.cbxBarcodeFormat.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxBarcodeFormat.Name = "cbxBarcodeFormat";
            this.cbxBarcodeFormat.Size = new System.Drawing.Size(175, 24);
            this.cbxBarcodeFormat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxBarcodeFormat.TabIndex = 16;
            this.cbxBarcodeFormat.SelectedIndexChanged += new System.EventHandler(this.OnPrinterCommonSelectedIndexChanged);
            // 
            // cbxBarcode13Format
            // 
            this.cbxBarcode13Format.DisplayMember = "Text";
            this.cbxBarcode13Format.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxBarcode13Format.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBarcode13Format.ForeColor = System.Drawing.Color.Black;
            this.cbxBarcode13Format.FormattingEnabled = true;
            this.cbxBarcode13Format.ItemHeight = 18;
            this.cbxBarcode13Format.Location = new System.Drawing.Point(275, 37);
            this.cbxBarcode13Format.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxBarcode13Format.Name = "cbxBarcode13Format";
            this.cbxBarcode13Format.Size = new System.Drawing.Size(175, 24);
            this.cbxBarcode13Format.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxBarcode13Format.TabIndex = 14;
            this.cbxBarcode13Format.SelectedIndexChanged += new System.EventHandler(this.OnPrinterCommonSelectedIndexChanged);
            // 
            // cbxBarcode8Format
            // 
            this.cbxBarcode8Format.DisplayMember = "Text";
            this.cbxBarcode8Format.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxBarcode8Format.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBarcode8Format.ForeColor = System.Drawing.Color.Black;
            this.cbxBarcode8Format.FormattingEnabled = true;
            this.cbxBarcode8Format.ItemHeight = 18;
            this.cbxBarcode8Format.Location = new System.Drawing.Point(275, 5);
            this.cbxBarcode8Format.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxBarcode8Format.Name = "cbxBarcode8Format";
            this.cbxBarcode8Format.Size = new System.Drawing.Size(175, 24);
            this.cbxBarcode8Format.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxBarcode8Format.TabIndex = 10;
            this.cbxBarcode8Format.SelectedIndexChanged += new System.EventHandler(this.OnPrinterCommonSelectedIndexChanged);
            // 
            // labelX11
            // 
            this.labelX11.BackColor = System.Drawing.Color.Transparent;
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Location = new System.Drawing.Point(214, 70);
            this.labelX11.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(76, 28);
            this.labelX11.TabIndex = 15;
            this.labelX11.Text = "其他条码:";
            // 
            // labelX10
            // 
            this.labelX10.BackColor = System.Drawing.Color.Transparent;
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(214, 36);
            this.labelX10.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(76, 28);
            this.labelX10.TabIndex = 13;
            this.labelX10.Text = "13位条码:";
            // 
            // cbxBarcodeType1
            // 
            this.cbxBarcodeType1.BackColor = System.Drawing.Color.Transparent;
            this.cbxBarcodeType1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxBarcodeType1.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("cbxBarcodeType1.CheckBoxImageChecked")));
            this.cbxBarcodeType1.CheckBoxImageUnChecked = ((System.Drawing.Image)(resources.GetObject("cbxBarcodeType1.CheckBoxImageUnChecked")));
            this.cbxBarcodeType1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbxBarcodeType1.FocusCuesEnabled = false;
            this.cbxBarcodeType1.Location = new System.Drawing.Point(3, 6);
            this.cbxBarcodeType1.Name = "cbxBarcodeType1";
            this.cbxBarcodeType1.Size = new System.Drawing.Size(87, 23);
            this.cbxBarcodeType1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxBarcodeType1.TabIndex = 11;
            this.cbxBarcodeType1.Text = "条形码";
            this.cbxBarcodeType1.CheckedChanged += new System.EventHandler(this.OnBarcodeTypeCheckedChanged);
            // 
            // labelX8
            // 
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(214, 4);
            this.labelX8.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(62, 28);
            this.labelX8.TabIndex = 6;
            this.labelX8.Text = "8位条码:";
            // 
            // cbxBarcodeType2
            // 
            this.cbxBarcodeType2.BackColor = System.Drawing.Color.Transparent;
            this.cbxBarcodeType2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxBarcodeType2.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("cbxBarcodeType2.CheckBoxImageChecked")));
            this.cbxBarcodeType2.CheckBoxImageUnChecked = ((System.Drawing.Image)(resources.GetObject("cbxBarcodeType2.CheckBoxImageUnChecked")));
            this.cbxBarcodeType2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbxBarcodeType2.FocusCuesEnabled = false;
            this.cbxBarcodeType2.Location = new System.Drawing.Point(112, 6);
            this.cbxBarcodeType2.Name = "cbxBarcodeType2";
            this.cbxBarcodeType2.Size = new System.Drawing.Size(87, 23);
            this.cbxBarcodeType2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxBarcodeType2.TabIndex = 12;
            this.cbxBarcodeType2.Text = "二维码";
            this.cbxBarcodeType2.CheckedChanged += new System.EventHandler(this.OnBarcodeTypeCheckedChanged);
            // 
            // line3
            // 
            this.line3.BackColor = System.Drawing.Color.Transparent;
            this.line3.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.line3.ForeColor = System.Drawing.Color.Silver;
            this.line3.Location = new System.Drawing.Point(2, 121);
            this.line3.Name = "line3";
            this.line3.Size = new System.Drawing.Size(830, 10);
            this.line3.TabIndex = 27;
            this.line3.Text = "line3";
            // 
            // line2
            // 
            this.line2.BackColor = System.Drawing.Color.Transparent;
            this.line2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.line2.ForeColor = System.Drawing.Color.Silver;
            this.line2.Location = new System.Drawing.Point(2, 35);
            this.line2.Name = "line2";
            this.line2.Size = new System.Drawing.Size(830, 10);
            this.line2.TabIndex = 26;
            this.line2.Text = "line2";
            // 
            // labelX28
            // 
            this.labelX28.BackColor = System.Drawing.Color.Transparent;
            this.labelX28.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX28.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX28.ForeColor = System.Drawing.Color.DimGray;
            this.labelX28.Location = new System.Drawing.Point(581, 89);
            this.labelX28.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX28.Name = "labelX28";
            this.labelX28.Size = new System.Drawing.Size(77, 33);
            this.labelX28.TabIndex = 25;
            this.labelX28.Text = "(0-15)";
            // 
            // densityCom
            // 
            this.densityCom.Location = new System.Drawing.Point(508, 95);
            this.densityCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.densityCom.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.densityCom.Name = "densityCom";
            this.densityCom.Size = new System.Drawing.Size(65, 23);
            this.densityCom.TabIndex = 24;
            this.densityCom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.densityCom.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.densityCom.ValueChanged += new System.EventHandler(this.OnSpinnerValueChanged);
            // 
            // labelX27
            // 
            this.labelX27.BackColor = System.Drawing.Color.Transparent;
            this.labelX27.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX27.Location = new System.Drawing.Point(435, 90);
            this.labelX27.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX27.Name = "labelX27";
            this.labelX27.Size = new System.Drawing.Size(77, 33);
            this.labelX27.TabIndex = 23;
            this.labelX27.Text = "打印浓度:";
            // 
            // blackGoPageLengthCom
            // 
            this.blackGoPageLengthCom.DecimalPlaces = 2;
            this.blackGoPageLengthCom.Location = new System.Drawing.Point(324, 96);
            this.blackGoPageLengthCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.blackGoPageLengthCom.Name = "blackGoPageLengthCom";
            this.blackGoPageLengthCom.Size = new System.Drawing.Size(76, 23);
            this.blackGoPageLengthCom.TabIndex = 22;
            this.blackGoPageLengthCom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.blackGoPageLengthCom.ValueChanged += new System.EventHandler(this.OnSpinnerValueChanged);
            // 
            // blackHCom
            // 
            this.blackHCom.DecimalPlaces = 2;
            this.blackHCom.Location = new System.Drawing.Point(121, 94);
            this.blackHCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.blackHCom.Name = "blackHCom";
            this.blackHCom.Size = new System.Drawing.Size(76, 23);
            this.blackHCom.TabIndex = 21;
            this.blackHCom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.blackHCom.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.blackHCom.ValueChanged += new System.EventHandler(this.OnSpinnerValueChanged);
            // 
            // labelX23
            // 
            this.labelX23.BackColor = System.Drawing.Color.Transparent;
            this.labelX23.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX23.Location = new System.Drawing.Point(12, 1);
            this.labelX23.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX23.Name = "labelX23";
            this.labelX23.Size = new System.Drawing.Size(71, 33);
            this.labelX23.TabIndex = 10;
            this.labelX23.Text = "标签旋转:";
            // 
            // labelX26
            // 
            this.labelX26.BackColor = System.Drawing.Color.Transparent;
            this.labelX26.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX26.Location = new System.Drawing.Point(218, 90);
            this.labelX26.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX26.Name = "labelX26";
            this.labelX26.Size = new System.Drawing.Size(111, 33);
            this.labelX26.TabIndex = 20;
            this.labelX26.Text = "附加走纸(mm):";
            // 
            // cbxXz0
            // 
            this.cbxXz0.BackColor = System.Drawing.Color.Transparent;
            this.cbxXz0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxXz0.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("cbxXz0.CheckBoxImageChecked")));
            this.cbxXz0.CheckBoxImageUnChecked = ((System.Drawing.Image)(resources.GetObject("cbxXz0.CheckBoxImageUnChecked")));
            this.cbxXz0.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbxXz0.Checked = true;
            this.cbxXz0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxXz0.CheckValue = "Y";
            this.cbxXz0.FocusCuesEnabled = false;
            this.cbxXz0.Location = new System.Drawing.Point(90, 1);
            this.cbxXz0.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxXz0.Name = "cbxXz0";
            this.cbxXz0.Size = new System.Drawing.Size(77, 33);
            this.cbxXz0.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxXz0.TabIndex = 13;
            this.cbxXz0.Text = "不旋转";
            this.cbxXz0.CheckedChanged += new System.EventHandler(this.OnLabelRoationCheckedChanged);
            // 
            // labelX25
            // 
            this.labelX25.BackColor = System.Drawing.Color.Transparent;
            this.labelX25.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX25.Location = new System.Drawing.Point(15, 89);
            this.labelX25.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX25.Name = "labelX25";
            this.labelX25.Size = new System.Drawing.Size(111, 33);
            this.labelX25.TabIndex = 19;
            this.labelX25.Text = "黑标线高(mm):";
            // 
            // cbxXz180
            // 
            this.cbxXz180.BackColor = System.Drawing.Color.Transparent;
            this.cbxXz180.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxXz180.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("cbxXz180.CheckBoxImageChecked")));
            this.cbxXz180.CheckBoxImageUnChecked = ((System.Drawing.Image)(resources.GetObject("cbxXz180.CheckBoxImageUnChecked")));
            this.cbxXz180.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbxXz180.FocusCuesEnabled = false;
            this.cbxXz180.Location = new System.Drawing.Point(174, 1);
            this.cbxXz180.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxXz180.Name = "cbxXz180";
            this.cbxXz180.Size = new System.Drawing.Size(105, 33);
            this.cbxXz180.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxXz180.TabIndex = 14;
            this.cbxXz180.Text = "旋转180度";
            this.cbxXz180.CheckedChanged += new System.EventHandler(this.OnLabelRoationCheckedChanged);
            // 
            // printerSenseCom
            // 
            this.printerSenseCom.DisplayMember = "Text";
            this.printerSenseCom.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.printerSenseCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.printerSenseCom.ForeColor = System.Drawing.Color.Black;
            this.printerSenseCom.FormattingEnabled = true;
            this.printerSenseCom.ItemHeight = 18;
            this.printerSenseCom.Items.AddRange(new object[] {
            this.comboItem28,
            this.comboItem29});
            this.printerSenseCom.Location = new System.Drawing.Point(74, 52);
            this.printerSenseCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.printerSenseCom.Name = "printerSenseCom";
            this.printerSenseCom.Size = new System.Drawing.Size(206, 24);
            this.printerSenseCom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.printerSenseCom.TabIndex = 18;
            this.printerSenseCom.SelectedIndexChanged += new System.EventHandler(this.printerSenseCom_SelectedIndexChanged);
            // 
            // comboItem28
            // 
            this.comboItem28.Text = "黑标感测器";
            this.comboItem28.Value = "";
            // 
            // comboItem29
            // 
            this.comboItem29.Text = "垂直间距感测器";
            this.comboItem29.Value = "203";
            // 
            // cbxXz90r
            // 
            this.cbxXz90r.BackColor = System.Drawing.Color.Transparent;
            this.cbxXz90r.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxXz90r.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("cbxXz90r.CheckBoxImageChecked")));
            this.cbxXz90r.CheckBoxImageUnChecked = ((System.Drawing.Image)(resources.GetObject("cbxXz90r.CheckBoxImageUnChecked")));
            this.cbxXz90r.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbxXz90r.FocusCuesEnabled = false;
            this.cbxXz90r.Location = new System.Drawing.Point(286, 1);
            this.cbxXz90r.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxXz90r.Name = "cbxXz90r";
            this.cbxXz90r.Size = new System.Drawing.Size(128, 33);
            this.cbxXz90r.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxXz90r.TabIndex = 15;
            this.cbxXz90r.Text = "顺时针旋转90度";
            this.cbxXz90r.CheckedChanged += new System.EventHandler(this.OnLabelRoationCheckedChanged);
            // 
            // labelX24
            // 
            this.labelX24.BackColor = System.Drawing.Color.Transparent;
            this.labelX24.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX24.Location = new System.Drawing.Point(12, 47);
            this.labelX24.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX24.Name = "labelX24";
            this.labelX24.Size = new System.Drawing.Size(71, 33);
            this.labelX24.TabIndex = 17;
            this.labelX24.Text = "传感方式:";
            // 
            // cbxXz90l
            // 
            this.cbxXz90l.BackColor = System.Drawing.Color.Transparent;
            this.cbxXz90l.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxXz90l.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("cbxXz90l.CheckBoxImageChecked")));
            this.cbxXz90l.CheckBoxImageUnChecked = ((System.Drawing.Image)(resources.GetObject("cbxXz90l.CheckBoxImageUnChecked")));
            this.cbxXz90l.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbxXz90l.FocusCuesEnabled = false;
            this.cbxXz90l.Location = new System.Drawing.Point(422, 1);
            this.cbxXz90l.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxXz90l.Name = "cbxXz90l";
            this.cbxXz90l.Size = new System.Drawing.Size(129, 33);
            this.cbxXz90l.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxXz90l.TabIndex = 16;
            this.cbxXz90l.Text = "逆时针旋转90度";
            this.cbxXz90l.CheckedChanged += new System.EventHandler(this.OnLabelRoationCheckedChanged);
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.White;
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.cbxPrinterTypeDriver);
            this.groupPanel1.Controls.Add(this.btnInstall);
            this.groupPanel1.Controls.Add(this.checkBoxX1);
            this.groupPanel1.Controls.Add(this.printerDpiCom);
            this.groupPanel1.Controls.Add(this.printerIPCom);
            this.groupPanel1.Controls.Add(this.cbxLptPort);
            this.groupPanel1.Controls.Add(this.labelX6);
            this.groupPanel1.Controls.Add(this.labelX7);
            this.groupPanel1.Controls.Add(this.cbxComPort);
            this.groupPanel1.Controls.Add(this.labelX1);
            this.groupPanel1.Controls.Add(this.cbxComBaud);
            this.groupPanel1.Controls.Add(this.cbxPrinterTypeLabel);
            this.groupPanel1.Controls.Add(this.cbxPrinterTypeBlank);
            this.groupPanel1.Controls.Add(this.printerNameCom);
            this.groupPanel1.Controls.Add(this.printerDriverCom);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.printerPortCom);
            this.groupPanel1.Controls.Add(this.labelX4);
            this.groupPanel1.Controls.Add(this.labelX5);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.DrawTitleBox = false;
            this.groupPanel1.Location = new System.Drawing.Point(7, 9);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(841, 192);
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 19;
            // 
            // cbxPrinterTypeDriver
            // 
            this.cbxPrinterTypeDriver.BackColor = System.Drawing.Color.Transparent;
            this.cbxPrinterTypeDriver.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxPrinterTypeDriver.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("cbxPrinterTypeDriver.CheckBoxImageChecked")));
            this.cbxPrinterTypeDriver.CheckBoxImageUnChecked = ((System.Drawing.Image)(resources.GetObject("cbxPrinterTypeDriver.CheckBoxImageUnChecked")));
            this.cbxPrinterTypeDriver.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbxPrinterTypeDriver.FocusCuesEnabled = false;
            this.cbxPrinterTypeDriver.Location = new System.Drawing.Point(503, 5);
            this.cbxPrinterTypeDriver.Name = "cbxPrinterTypeDriver";
            this.cbxPrinterTypeDriver.Size = new System.Drawing.Size(150, 23);
            this.cbxPrinterTypeDriver.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxPrinterTypeDriver.TabIndex = 17;
            this.cbxPrinterTypeDriver.Tag = "驱动";
            this.cbxPrinterTypeDriver.Text = "驱动(新)";
            this.cbxPrinterTypeDriver.CheckedChanged += new System.EventHandler(this.OnPrinterPaperTypeCheckedChanged);
            // 
            // btnInstall
            // 
            this.btnInstall.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnInstall.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnInstall.Location = new System.Drawing.Point(347, 43);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(103, 23);
            this.btnInstall.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnInstall.TabIndex = 16;
            this.btnInstall.Tag = "点击安装";
            this.btnInstall.Text = "点击安装";
            this.btnInstall.Click += new System.EventHandler(this.OnBtnInstallClick);
            // 
            // checkBoxX1
            // 
            this.checkBoxX1.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX1.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("checkBoxX1.CheckBoxImageChecked")));
            this.checkBoxX1.CheckBoxImageUnChecked = ((System.Drawing.Image)(resources.GetObject("checkBoxX1.CheckBoxImageUnChecked")));
            this.checkBoxX1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX1.FocusCuesEnabled = false;
            this.checkBoxX1.Location = new System.Drawing.Point(672, 5);
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Size = new System.Drawing.Size(158, 23);
            this.checkBoxX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX1.TabIndex = 15;
            this.checkBoxX1.Tag = "小票机";
            this.checkBoxX1.Text = "小票打印机(收银小票)";
            this.checkBoxX1.Visible = false;
            // 
            // printerDpiCom
            // 
            this.printerDpiCom.DisplayMember = "Text";
            this.printerDpiCom.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.printerDpiCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.printerDpiCom.ForeColor = System.Drawing.Color.Black;
            this.printerDpiCom.FormattingEnabled = true;
            this.printerDpiCom.ItemHeight = 18;
            this.printerDpiCom.Items.AddRange(new object[] {
            this.comboItem2,
            this.comboItem9,
            this.comboItem10,
            this.comboItem11});
            this.printerDpiCom.Location = new System.Drawing.Point(97, 124);
            this.printerDpiCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.printerDpiCom.Name = "printerDpiCom";
            this.printerDpiCom.Size = new System.Drawing.Size(243, 24);
            this.printerDpiCom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.printerDpiCom.TabIndex = 9;
            this.printerDpiCom.SelectedIndexChanged += new System.EventHandler(this.OnPrinterCommonSelectedIndexChanged);
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "200";
            this.comboItem2.Value = "200";
            // 
            // comboItem9
            // 
            this.comboItem9.Text = "203";
            this.comboItem9.Value = "203";
            // 
            // comboItem10
            // 
            this.comboItem10.Text = "300";
            this.comboItem10.Value = "300";
            // 
            // comboItem11
            // 
            this.comboItem11.Text = "600";
            this.comboItem11.Value = "600";
            // 
            // printerIPCom
            // 
            this.printerIPCom.AutoOverwrite = true;
            this.printerIPCom.BackgroundStyle.Class = "DateTimeInputBackground";
            this.printerIPCom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.printerIPCom.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.printerIPCom.ButtonFreeText.Visible = true;
            this.printerIPCom.Location = new System.Drawing.Point(537, 84);
            this.printerIPCom.Name = "printerIPCom";
            this.printerIPCom.Size = new System.Drawing.Size(243, 23);
            this.printerIPCom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.printerIPCom.TabIndex = 14;
            this.printerIPCom.ValueChanged += new System.EventHandler(this.OnIpValueChanged);
            // 
            // cbxLptPort
            // 
            this.cbxLptPort.DisplayMember = "Text";
            this.cbxLptPort.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxLptPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLptPort.ForeColor = System.Drawing.Color.Black;
            this.cbxLptPort.FormattingEnabled = true;
            this.cbxLptPort.ItemHeight = 18;
            this.cbxLptPort.Items.AddRange(new object[] {
            this.comboItem19,
            this.comboItem20,
            this.comboItem21,
            this.comboItem22,
            this.comboItem30,
            this.comboItem31,
            this.comboItem32});
            this.cbxLptPort.Location = new System.Drawing.Point(537, 159);
            this.cbxLptPort.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxLptPort.Name = "cbxLptPort";
            this.cbxLptPort.Size = new System.Drawing.Size(243, 24);
            this.cbxLptPort.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxLptPort.TabIndex = 13;
            this.cbxLptPort.SelectedIndexChanged += new System.EventHandler(this.OnPrinterCommonSelectedIndexChanged);
            // 
            // comboItem19
            // 
            this.comboItem19.Text = "2400";
            // 
            // comboItem20
            // 
            this.comboItem20.Text = "4800";
            // 
            // comboItem21
            // 
            this.comboItem21.Text = "9600";
            // 
            // comboItem22
            // 
            this.comboItem22.Text = "19200";
            // 
            // comboItem30
            // 
            this.comboItem30.Text = "38400";
            // 
            // comboItem31
            // 
            this.comboItem31.Text = "57600";
            // 
            // comboItem32
            // 
            this.comboItem32.Text = "115200";
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(460, 153);
            this.labelX6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(73, 33);
            this.labelX6.TabIndex = 12;
            this.labelX6.Text = "并口参数:";
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(4, 117);
            this.labelX7.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(103, 33);
            this.labelX7.TabIndex = 5;
            this.labelX7.Text = "打印机分辨率:";
            // 
            // cbxComPort
            // 
            this.cbxComPort.DisplayMember = "Text";
            this.cbxComPort.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxComPort.ForeColor = System.Drawing.Color.Black;
            this.cbxComPort.FormattingEnabled = true;
            this.cbxComPort.ItemHeight = 18;
            this.cbxComPort.Items.AddRange(new object[] {
            this.comboItem12,
            this.comboItem13,
            this.comboItem14,
            this.comboItem15,
            this.comboItem16,
            this.comboItem17,
            this.comboItem18});
            this.cbxComPort.Location = new System.Drawing.Point(538, 120);
            this.cbxComPort.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxComPort.Name = "cbxComPort";
            this.cbxComPort.Size = new System.Drawing.Size(116, 24);
            this.cbxComPort.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxComPort.TabIndex = 11;
            this.cbxComPort.SelectedIndexChanged += new System.EventHandler(this.OnPrinterCommonSelectedIndexChanged);
            // 
            // comboItem12
            // 
            this.comboItem12.Text = "2400";
            // 
            // comboItem13
            // 
            this.comboItem13.Text = "4800";
            // 
            // comboItem14
            // 
            this.comboItem14.Text = "9600";
            // 
            // comboItem15
            // 
            this.comboItem15.Text = "19200";
            // 
            // comboItem16
            // 
            this.comboItem16.Text = "38400";
            // 
            // comboItem17
            // 
            this.comboItem17.Text = "57600";
            // 
            // comboItem18
            // 
            this.comboItem18.Text = "115200";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(458, 114);
            this.labelX1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(73, 33);
            this.labelX1.TabIndex = 10;
            this.labelX1.Text = "串口参数:";
            // 
            // cbxComBaud
            // 
            this.cbxComBaud.DisplayMember = "Text";
            this.cbxComBaud.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxComBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxComBaud.ForeColor = System.Drawing.Color.Black;
            this.cbxComBaud.FormattingEnabled = true;
            this.cbxComBaud.ItemHeight = 18;
            this.cbxComBaud.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5,
            this.comboItem6,
            this.comboItem7,
            this.comboItem8});
            this.cbxComBaud.Location = new System.Drawing.Point(672, 120);
            this.cbxComBaud.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbxComBaud.Name = "cbxComBaud";
            this.cbxComBaud.Size = new System.Drawing.Size(106, 24);
            this.cbxComBaud.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxComBaud.TabIndex = 8;
            this.cbxComBaud.SelectedIndexChanged += new System.EventHandler(this.OnPrinterCommonSelectedIndexChanged);
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "2400";
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "4800";
            // 
            // comboItem4
            // 
            this.comboItem4.Text = "9600";
            // 
            // comboItem5
            // 
            this.comboItem5.Text = "19200";
            // 
            // comboItem6
            // 
            this.comboItem6.Text = "38400";
            // 
            // comboItem7
            // 
            this.comboItem7.Text = "57600";
            // 
            // comboItem8
            // 
            this.comboItem8.Text = "115200";
            // 
            // cbxPrinterTypeLabel
            // 
            this.cbxPrinterTypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.cbxPrinterTypeLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxPrinterTypeLabel.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("cbxPrinterTypeLabel.CheckBoxImageChecked")));
            this.cbxPrinterTypeLabel.CheckBoxImageUnChecked = ((System.Drawing.Image)(resources.GetObject("cbxPrinterTypeLabel.CheckBoxImageUnChecked")));
            this.cbxPrinterTypeLabel.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbxPrinterTypeLabel.FocusCuesEnabled = false;
            this.cbxPrinterTypeLabel.Location = new System.Drawing.Point(268, 5);
            this.cbxPrinterTypeLabel.Name = "cbxPrinterTypeLabel";
            this.cbxPrinterTypeLabel.Size = new System.Drawing.Size(218, 23);
            this.cbxPrinterTypeLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxPrinterTypeLabel.TabIndex = 9;
            this.cbxPrinterTypeLabel.Tag = "标签机";
            this.cbxPrinterTypeLabel.Text = "标签打印机(成品价签、杯贴标签)";
            this.cbxPrinterTypeLabel.CheckedChanged += new System.EventHandler(this.OnPrinterPaperTypeCheckedChanged);
            // 
            // cbxPrinterTypeBlank
            // 
            this.cbxPrinterTypeBlank.BackColor = System.Drawing.Color.Transparent;
            this.cbxPrinterTypeBlank.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbxPrinterTypeBlank.CheckBoxImageChecked = global::LabelPrinterV3.Properties.Resources.单选_选中;
            this.cbxPrinterTypeBlank.CheckBoxImageUnChecked = global::LabelPrinterV3.Properties.Resources.单选_未选中;
            this.cbxPrinterTypeBlank.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbxPrinterTypeBlank.FocusCuesEnabled = false;
            this.cbxPrinterTypeBlank.Location = new System.Drawing.Point(12, 5);
            this.cbxPrinterTypeBlank.Name = "cbxPrinterTypeBlank";
            this.cbxPrinterTypeBlank.Size = new System.Drawing.Size(236, 23);
            this.cbxPrinterTypeBlank.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxPrinterTypeBlank.TabIndex = 8;
            this.cbxPrinterTypeBlank.Tag = "普通打印机";
            this.cbxPrinterTypeBlank.Text = "普通打印机(A4纸，使用驱动打印)";
            this.cbxPrinterTypeBlank.CheckedChanged += new System.EventHandler(this.OnPrinterPaperTypeCheckedChanged);
            // 
            // printerNameCom
            // 
            this.printerNameCom.DisplayMember = "Text";
            this.printerNameCom.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.printerNameCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.printerNameCom.ForeColor = System.Drawing.Color.Black;
            this.printerNameCom.FormattingEnabled = true;
            this.printerNameCom.ItemHeight = 18;
            this.printerNameCom.Items.AddRange(new object[] {
            this.general});
            this.printerNameCom.Location = new System.Drawing.Point(97, 43);
            this.printerNameCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.printerNameCom.Name = "printerNameCom";
            this.printerNameCom.Size = new System.Drawing.Size(243, 24);
            this.printerNameCom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.printerNameCom.TabIndex = 4;
            this.printerNameCom.SelectedIndexChanged += new System.EventHandler(this.OnPrinterCommonSelectedIndexChanged);
            // 
            // general
            // 
            this.general.Text = "通用";
            // 
            // printerDriverCom
            // 
            this.printerDriverCom.DisplayMember = "Text";
            this.printerDriverCom.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.printerDriverCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.printerDriverCom.ForeColor = System.Drawing.Color.Black;
            this.printerDriverCom.FormattingEnabled = true;
            this.printerDriverCom.ItemHeight = 18;
            this.printerDriverCom.Location = new System.Drawing.Point(537, 42);
            this.printerDriverCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.printerDriverCom.Name = "printerDriverCom";
            this.printerDriverCom.Size = new System.Drawing.Size(293, 24);
            this.printerDriverCom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.printerDriverCom.TabIndex = 7;
            this.printerDriverCom.SelectedIndexChanged += new System.EventHandler(this.OnPrinterCommonSelectedIndexChanged);
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(16, 43);
            this.labelX2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(87, 24);
            this.labelX2.TabIndex = 0;
            this.labelX2.Text = "打印机品牌:";
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(456, 39);
            this.labelX3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(87, 33);
            this.labelX3.TabIndex = 1;
            this.labelX3.Text = "打印机驱动:";
            // 
            // printerPortCom
            // 
            this.printerPortCom.DisplayMember = "Text";
            this.printerPortCom.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.printerPortCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.printerPortCom.ForeColor = System.Drawing.Color.Black;
            this.printerPortCom.FormattingEnabled = true;
            this.printerPortCom.ItemHeight = 18;
            this.printerPortCom.Items.AddRange(new object[] {
            this.USB,
            this.COM1,
            this.COM2,
            this.COM3,
            this.COM4,
            this.LPT1,
            this.LPT2,
            this.网口,
            this.驱动});
            this.printerPortCom.Location = new System.Drawing.Point(97, 84);
            this.printerPortCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.printerPortCom.Name = "printerPortCom";
            this.printerPortCom.Size = new System.Drawing.Size(243, 24);
            this.printerPortCom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.printerPortCom.TabIndex = 5;
            this.printerPortCom.SelectedIndexChanged += new System.EventHandler(this.OnPrinterPortSelectedIndexChanged);
            // 
            // USB
            // 
            this.USB.Text = "USB";
            // 
            // COM1
            // 
            this.COM1.Text = "COM1";
            // 
            // COM2
            // 
            this.COM2.Text = "COM2";
            // 
            // COM3
            // 
            this.COM3.Text = "COM3";
            // 
            // COM4
            // 
            this.COM4.Text = "COM4";
            // 
            // LPT1
            // 
            this.LPT1.Text = "LPT1";
            // 
            // LPT2
            // 
            this.LPT2.Text = "LPT2";
            // 
            // 网口
            // 
            this.网口.Text = "网口";
            // 
            // 驱动
            // 
            this.驱动.Text = "驱动";
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(28, 84);
            this.labelX4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(87, 23);
            this.labelX4.TabIndex = 2;
            this.labelX4.Text = "打印端口:";
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(456, 83);
            this.labelX5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(87, 24);
            this.labelX5.TabIndex = 3;
            this.labelX5.Text = "打印机IP:";
            // 
            // superTabItem2
            // 
            this.superTabItem2.AttachedControl = this.superTabControlPanel2;
            this.superTabItem2.GlobalItem = false;
            this.superTabItem2.Name = "superTabItem2";
            this.superTabItem2.Text = "打印机设置";
            // 
            // superTabControlPanel4
            // 
            this.superTabControlPanel4.Controls.Add(this.previewPanel);
            this.superTabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel4.Location = new System.Drawing.Point(0, 28);
            this.superTabControlPanel4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.superTabControlPanel4.Name = "superTabControlPanel4";
            this.superTabControlPanel4.Padding = new System.Windows.Forms.Padding(10);
            this.superTabControlPanel4.Size = new System.Drawing.Size(857, 530);
            this.superTabControlPanel4.TabIndex = 0;
            this.superTabControlPanel4.TabItem = this.superTabItem4;
            // 
            // previewPanel
            // 
            this.previewPanel.BackColor = System.Drawing.Color.Transparent;
            this.previewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewPanel.Location = new System.Drawing.Point(10, 10);
            this.previewPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.Size = new System.Drawing.Size(837, 510);
            this.previewPanel.TabIndex = 5;
            this.previewPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.previewPanel_Paint);
            // 
            // superTabItem4
            // 
            this.superTabItem4.AttachedControl = this.superTabControlPanel4;
            this.superTabItem4.GlobalItem = false;
            this.superTabItem4.Name = "superTabItem4";
            this.superTabItem4.Text = "标签预览";
            // 
            // printCom
            // 
            this.printCom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.printCom.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.printCom.Location = new System.Drawing.Point(653, 1);
            this.printCom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.printCom.Name = "printCom";
            this.printCom.Size = new System.Drawing.Size(87, 23);
            this.printCom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.printCom.TabIndex = 3;
            this.printCom.Text = "打印";
            this.printCom.Click += new System.EventHandler(this.OnPrintCom_Click);
            // 
            // gridColumn11
            // 
            this.gridColumn11.AllowEdit = false;
            this.gridColumn11.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.gridColumn11.DataPropertyName = "ProductArea";
            this.gridColumn11.HeaderText = "产地";
            this.gridColumn11.Name = "ProductArea";
            // 
            // gridColumn10
            // 
            this.gridColumn10.AllowEdit = false;
            this.gridColumn10.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.gridColumn10.DataPropertyName = "BrandName";
            this.gridColumn10.HeaderText = "品牌";
            this.gridColumn10.Name = "BrandName";
            // 
            // gridColumn14
            // 
            this.gridColumn14.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            this.gridColumn14.HeaderText = "有效日期";
            this.gridColumn14.Name = "ValidDate";
            // 
            // gridColumn13
            // 
            this.gridColumn13.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            this.gridColumn13.DataPropertyName = "ValidDays";
            this.gridColumn13.HeaderText = "保质期(天)";
            this.gridColumn13.Name = "ValidDays";
            this.gridColumn13.Width = 80;
            // 
            // gridColumn15
            // 
            this.gridColumn15.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            this.gridColumn15.HeaderText = "生产日期";
            this.gridColumn15.Name = "ProduceDate";
            // 
            // gridColumn9
            // 
            this.gridColumn9.AllowEdit = false;
            this.gridColumn9.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            this.gridColumn9.DataPropertyName = "SpecialPrice";
            this.gridColumn9.HeaderText = "特价";
            this.gridColumn9.Name = "SpecialPrice";
            this.gridColumn9.Width = 80;
            // 
            // gridColumn8
            // 
            this.gridColumn8.AllowEdit = false;
            this.gridColumn8.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            this.gridColumn8.DataPropertyName = "VipPrice";
            this.gridColumn8.HeaderText = "会员价";
            this.gridColumn8.Name = "VipPrice";
            this.gridColumn8.Width = 80;
            // 
            // gridColumn7
            // 
            this.gridColumn7.AllowEdit = false;
            this.gridColumn7.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            this.gridColumn7.DataPropertyName = "SalePrice";
            this.gridColumn7.HeaderText = "零售价";
            this.gridColumn7.Name = "SalePrice";
            this.gridColumn7.Width = 80;
            // 
            // gridColumn6
            // 
            this.gridColumn6.AllowEdit = false;
            this.gridColumn6.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.gridColumn6.DataPropertyName = "ShortName";
            this.gridColumn6.HeaderText = "简称";
            this.gridColumn6.Name = "ShortName";
            // 
            // gridColumn5
            // 
            this.gridColumn5.AllowEdit = false;
            this.gridColumn5.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.gridColumn5.CellStyles.Default.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.gridColumn5.CellStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.gridColumn5.DataPropertyName = "UnitName";
            this.gridColumn5.HeaderText = "单位";
            this.gridColumn5.Name = "UnitName";
            this.gridColumn5.Width = 80;
            // 
            // gridColumn4
            // 
            this.gridColumn4.AllowEdit = false;
            this.gridColumn4.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.gridColumn4.CellStyles.Default.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.gridColumn4.CellStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.gridColumn4.DataPropertyName = "SpecName";
            this.gridColumn4.HeaderText = "规格";
            this.gridColumn4.Name = "specName";
            this.gridColumn4.Width = 80;
            // 
            // gridColumn12
            // 
            this.gridColumn12.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
            this.gridColumn12.HeaderText = "打印数量";
            this.gridColumn12.Name = "PrintNum";
            this.gridColumn12.Width = 80;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AllowEdit = false;
            this.gridColumn2.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.gridColumn2.CellStyles.Default.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.gridColumn2.CellStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.gridColumn2.DataPropertyName = "SubNo";
            this.gridColumn2.HeaderText = "自编码";
            this.gridColumn2.Name = "subNo";
            // 
            // gridColumn3
            // 
            this.gridColumn3.AllowEdit = false;
            this.gridColumn3.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.gridColumn3.CellStyles.Default.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.gridColumn3.CellStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.gridColumn3.DataPropertyName = "Name";
            this.gridColumn3.HeaderText = "名称";
            this.gridColumn3.Name = "Name";
            this.gridColumn3.Width = 180;
            // 
            // gridColumn1
            // 
            this.gridColumn1.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            this.gridColumn1.CellStyles.Default.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.gridColumn1.CellStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.gridColumn1.DataPropertyName = "BarCode";
            this.gridColumn1.HeaderText = "条码";
            this.gridColumn1.Name = "BarCode";
            this.gridColumn1.Width = 150;
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(857, 558);
            this.Controls.Add(this.printCom);
            this.Controls.Add(this.superTabControl1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(873, 596);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "标签打印";
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
            this.superTabControl1.ResumeLayout(false);
            this.superTabControlPanel3.ResumeLayout(false);
            this.panelEx4.ResumeLayout(false);
            this.labelDesignPanel.ResumeLayout(false);
            this.labelDesignPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemSpecCodeCom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSubNoCom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemBarCodeCom)).EndInit();
            this.panelEx3.ResumeLayout(false);
            this.panelEx7.ResumeLayout(false);
            this.panelEx6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.labelLeftPaddingCom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelTopPaddingCom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelColumnNumCom)).EndInit();
            this.panelEx5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barcodeHeightCom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barcodeLineWidthCom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelHeightCom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelColumnLengthCom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelRowLengthCom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelWidthCom)).EndInit();
            this.superTabControlPanel1.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput1)).EndInit();
            this.superTabControlPanel2.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.densityCom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blackGoPageLengthCom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blackHCom)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.printerIPCom)).EndInit();
            this.superTabControlPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
