/*
 * Implements the label-printing main window's startup and three ways of filling the product grid.
 * The constructor builds the designer controls, attaches click and selection handlers, and applies
 * a light colour theme. The promotion-ticket and price-label-ticket buttons each open a modal
 * picker and hand it a callback that receives the chosen ticket data. The new-product button
 * filters the store's product list by creation date itself. All three paths share
 * `selectedStoreId` and end the same way: a product list goes through `GetStockQuantity` (and, in
 * two of them, `CalculatePromotionProducts`), each product is added with `AddProduct2Grid`, and
 * `ResetEmptyRow` runs last.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using EPOS.Common.Utils;
using EPOS.Entity;
using EPOS.Printer;
using EPOS.Template;
using LabelPrinterV3.Component;
using LabelPrinterV3.Utils;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EPOS.Common;
using System.Drawing;
using LabelPrinterV3.Entity;

namespace LabelPrinterV3
{
    public partial class MainForm : BaseForm
    {
        #region 成员

        /// <summary>
        /// Relative folder for label templates; the next two constants are the file names of the
        /// default label template and the default barcode label template.
        /// </summary>
        private const string DEFAULT_TEM_PATH = "label/template";
        private const string DEFAULT_TEM_NAME = "标签默认模板.tem";
        private const string DEFAULT_BARCODE_TEM_NAME = "条码标签默认模板.tem";
        /// <summary>
        /// Relative folder and file name for the printer configuration file.
        /// </summary>
        private const string DEFAULT_CONFIG_PATH = "label";
        private const string DEFAULT_CONFIG_NAME = "labelPrinter.config";

        /// <summary>
        /// Builds a new teal colour (R 0, G 186, B 180) on every read; `SetTheme` uses it as the
        /// background of the highlighted buttons.
        /// </summary>
        public Color Btn_Back_Color
        {
            get { return Color.FromArgb(0, 186, 180); }
        }

        /// <summary>
        /// Starts at -1, a value that can never be a valid grid row index.
        /// </summary>
        private int nowActiveRowIndex = -1;

        /// <summary>
        /// Initialised to an empty list rather than null, so it can be read or enumerated before
        /// anything fills it.
        /// </summary>
        private List<string> colorSizeList = new List<string>();
        /// <summary>
        /// Stays null until something assigns it.
        /// </summary>
        private string last_select_template;

        #endregion 成员

        #region 构造

        private DevComponents.DotNetBar.SuperGrid.GridCell editingCell;
        private Rectangle rec;
        private bool isLoading;
        string _currentOpenTem;
        private string selectedStoreId;
        private int currentPage;
        private int totalPage;
        private List<Hashtable> dataList;
        private PrinterObject printer;
        private PrinterTemplate template;
        /// <summary>
        /// `xPos`/`yPos`/`MoveFlag` and `x_Pos`/`y_Pos`/`Move_Flag` are two separate sets of fields
        /// with near-identical names, so check which set a change should touch.
        /// </summary>
        private int xPos;
        private int yPos;
        private bool MoveFlag;
        private int currentPrint;
        private List<Bitmap> prepareBitmap;
        private int x_Pos;
        private int y_Pos;
        private bool Move_Flag;

        /// <summary>
        /// The fields from here down are created by `InitializeComponent`; they are null until it
        /// runs, which is why the constructor calls it before wiring events or applying the theme.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.SuperTabControl superTabControl1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.SuperTabItem superTabItem1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private DevComponents.DotNetBar.SuperTabItem superTabItem2;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX deleteSelectedCom;
        private DevComponents.DotNetBar.ButtonX deleteAllCom;
        private DevComponents.DotNetBar.ButtonX selectGoodsCom;
        private DevComponents.DotNetBar.Controls.Line line1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel4;
        private DevComponents.DotNetBar.SuperTabItem superTabItem4;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel3;
        private DevComponents.DotNetBar.SuperTabItem superTabItem3;
        private DevComponents.DotNetBar.ButtonX printCom;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.ComboBoxEx printerNameCom;
        private DevComponents.Editors.ComboItem general;
        private DevComponents.DotNetBar.Controls.ComboBoxEx printerPortCom;
        private DevComponents.Editors.ComboItem USB;
        private DevComponents.Editors.ComboItem COM1;
        private DevComponents.Editors.ComboItem COM2;
        private DevComponents.Editors.ComboItem COM3;
        private DevComponents.Editors.ComboItem COM4;
        private DevComponents.Editors.ComboItem LPT1;
        private DevComponents.Editors.ComboItem LPT2;
        private DevComponents.Editors.ComboItem 网口;
        private DevComponents.Editors.ComboItem 驱动;
        private DevComponents.DotNetBar.Controls.ComboBoxEx printerDriverCom;
        private DevComponents.DotNetBar.Controls.ComboBoxEx printerDpiCom;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbxComBaud;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private DevComponents.Editors.ComboItem comboItem6;
        private DevComponents.Editors.ComboItem comboItem7;
        private DevComponents.Editors.ComboItem comboItem8;
        private DevComponents.Editors.ComboItem comboItem9;
        private DevComponents.Editors.ComboItem comboItem10;
        private DevComponents.Editors.ComboItem comboItem11;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbxBarcode8Format;
        private DevComponents.DotNetBar.PanelEx panelEx6;
        private DevComponents.DotNetBar.PanelEx panelEx5;
        private DevComponents.DotNetBar.PanelEx labelDesignPanel;
        private DevComponents.DotNetBar.LabelX labelX18;
        private DevComponents.DotNetBar.LabelX labelX17;
        private DevComponents.DotNetBar.LabelX labelX16;
        private DevComponents.DotNetBar.LabelX labelX15;
        private DevComponents.DotNetBar.LabelX labelX14;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.LabelX labelX20;
        private DevComponents.DotNetBar.LabelX labelX19;
        private DevComponents.DotNetBar.Controls.ComboBoxEx designPageSizeCom;
        private System.Windows.Forms.NumericUpDown barcodeHeightCom;
        private System.Windows.Forms.NumericUpDown barcodeLineWidthCom;
        private System.Windows.Forms.NumericUpDown labelHeightCom;
        private System.Windows.Forms.NumericUpDown labelWidthCom;
        private System.Windows.Forms.NumericUpDown labelColumnLengthCom;
        private System.Windows.Forms.NumericUpDown labelRowLengthCom;
        private System.Windows.Forms.NumericUpDown labelColumnNumCom;
        private DevComponents.DotNetBar.LabelX labelX22;
        private DevComponents.DotNetBar.LabelX labelX21;
        private System.Windows.Forms.NumericUpDown labelLeftPaddingCom;
        private System.Windows.Forms.NumericUpDown labelTopPaddingCom;
        private DevComponents.DotNetBar.ButtonX selectLabelTemplateCom;
        private DevComponents.DotNetBar.ButtonX saveTemplateToCom;
        private DevComponents.Editors.ComboItem comboItem23;
        private DevComponents.Editors.ComboItem comboItem24;
        private DevComponents.Editors.ComboItem comboItem25;
        private DevComponents.Editors.ComboItem comboItem26;
        private DevComponents.Editors.ComboItem comboItem27;
        private LabelPrinterV3.Component.TextBoxExt textBoxExt18;
        private LabelPrinterV3.Component.TextBoxExt textBoxExt17;
        private LabelPrinterV3.Component.TextBoxExt textBoxExt16;
        private LabelPrinterV3.Component.TextBoxExt textBoxExt13;
        private LabelPrinterV3.Component.TextBoxExt textBoxExt12;
        private LabelPrinterV3.Component.TextBoxExt textBoxExt11;
        private LabelPrinterV3.Component.TextBoxExt textBoxExt8;
        private LabelPrinterV3.Component.TextBoxExt textBoxExt1;
        private System.Windows.Forms.PictureBox itemBarCodeCom;
        private System.Windows.Forms.Panel previewPanel;
        private LabelPrinterV3.Component.TextBoxExt textBoxExt21;
        private DevComponents.DotNetBar.LabelX labelX23;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxXz90l;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxXz90r;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxXz180;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxXz0;
        private DevComponents.DotNetBar.LabelX labelX24;
        private DevComponents.DotNetBar.Controls.ComboBoxEx printerSenseCom;
        private DevComponents.Editors.ComboItem comboItem28;
        private DevComponents.Editors.ComboItem comboItem29;
        private DevComponents.DotNetBar.LabelX labelX26;
        private DevComponents.DotNetBar.LabelX labelX25;
        private System.Windows.Forms.NumericUpDown blackGoPageLengthCom;
        private System.Windows.Forms.NumericUpDown blackHCom;
        private System.Windows.Forms.NumericUpDown densityCom;
        private DevComponents.DotNetBar.LabelX labelX27;
        private DevComponents.DotNetBar.LabelX labelX28;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxPrintBorder;
        private LabelPrinterV3.Component.TextBoxExt textBoxExt15;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private LabelPrinterV3.Component.TextBoxExt textBoxExt4;
        private LabelPrinterV3.Component.TextBoxExt textBoxExt3;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxPrinterTypeBlank;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxPrinterTypeLabel;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxBarcodeType2;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxBarcodeType1;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbxComPort;
        private DevComponents.Editors.ComboItem comboItem12;
        private DevComponents.Editors.ComboItem comboItem13;
        private DevComponents.Editors.ComboItem comboItem14;
        private DevComponents.Editors.ComboItem comboItem15;
        private DevComponents.Editors.ComboItem comboItem16;
        private DevComponents.Editors.ComboItem comboItem17;
        private DevComponents.Editors.ComboItem comboItem18;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbxLptPort;
        private DevComponents.Editors.ComboItem comboItem19;
        private DevComponents.Editors.ComboItem comboItem20;
        private DevComponents.Editors.ComboItem comboItem21;
        private DevComponents.Editors.ComboItem comboItem22;
        private DevComponents.Editors.ComboItem comboItem30;
        private DevComponents.Editors.ComboItem comboItem31;
        private DevComponents.Editors.ComboItem comboItem32;
        private DevComponents.Editors.IpAddressInput printerIPCom;
        private DevComponents.DotNetBar.Controls.Line line3;
        private DevComponents.DotNetBar.Controls.Line line2;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonX btnInstall;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxWeightJinPrice;
        private DevComponents.DotNetBar.ButtonX btnPromotion;
        private DevComponents.DotNetBar.ButtonX btnAddGoods;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl gridProduct;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn16;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn17;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn18;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn19;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn20;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn21;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn22;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn23;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn24;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn25;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn26;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn27;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn28;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn29;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn30;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn11;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn10;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn14;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn13;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn15;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn9;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn8;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn7;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn6;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn5;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn4;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn12;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn2;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn3;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn1;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn31;
        private LabelPrinterV3.Component.TextBoxExt textBoxExt6;
        private LabelPrinterV3.Component.TextBoxExt textBoxExt5;
        private DevComponents.DotNetBar.ButtonX btnAdjustPriceTicket;
        private DevComponents.DotNetBar.ButtonX btnPurchaseReceiptTicket;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbxLabelType;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxSelectNextRow;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbxBarcode13Format;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbxBarcodeFormat;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbxPrintDelay;
        private DevComponents.Editors.ComboItem comboItem33;
        private DevComponents.Editors.ComboItem comboItem34;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.LabelX labelX29;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbxStore;
        private DevComponents.DotNetBar.LabelX labelX30;
        private DevComponents.DotNetBar.Controls.Line line4;
        private DevComponents.DotNetBar.ButtonX btnAddNewProduct;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxSelectStockQuantity;
        private DevComponents.DotNetBar.PanelEx panelEx4;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.PanelEx panelEx7;
        private DevComponents.DotNetBar.LabelX labelX31;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbUnit;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxPrinterTypeDriver;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn32;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn33;
        private LabelPrinterV3.Component.TextBoxExt textBoxExt2;
        private DevComponents.DotNetBar.LabelX labelX32;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput1;
        private LabelPrinterV3.Component.TextBoxExt textBoxExt9;
        private System.Windows.Forms.PictureBox itemSubNoCom;
        private LabelPrinterV3.Component.TextBoxExt textBoxExt19;
        private LabelPrinterV3.Component.TextBoxExt textBoxExt14;
        private LabelPrinterV3.Component.TextBoxExt textBoxExt10;
        private DevComponents.DotNetBar.SuperGrid.GridColumn VipPrice2;
        private DevComponents.DotNetBar.SuperGrid.GridColumn VipPrice3;
        private DevComponents.DotNetBar.SuperGrid.GridColumn VipPrice4;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxSelectTicketQuantity;
        private DevComponents.DotNetBar.ButtonX btnLabelTicket;
        private LabelPrinterV3.Component.TextBoxExt textBoxExt20;
        private LabelPrinterV3.Component.TextBoxExt colorSize_safetyStandard;
        private LabelPrinterV3.Component.TextBoxExt colorSize_executiveStandard;
        private LabelPrinterV3.Component.TextBoxExt colorSize_shellFabric;
        private LabelPrinterV3.Component.TextBoxExt colorSize_lining;
        private LabelPrinterV3.Component.TextBoxExt colorSize_season;
        private LabelPrinterV3.Component.TextBoxExt colorSize_year;
        private LabelPrinterV3.Component.TextBoxExt colorSize_texture;
        private LabelPrinterV3.Component.TextBoxExt specCode;
        private System.Windows.Forms.PictureBox itemSpecCodeCom;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn34;
        private DevComponents.DotNetBar.Controls.CheckBoxX chxProNameNewLine;
        private DevComponents.DotNetBar.ButtonX btnImpPromotionTicket;
        private DevComponents.DotNetBar.ButtonX buttonX2;

        /// <summary>
        /// Sets `EnableGlass` before the controls are built, then attaches handlers and applies the
        /// theme. `SetTheme` must stay after `InitializeComponent` because it dereferences grid,
        /// panel and button fields.
        /// </summary>
        public MainForm()
        {
            EnableGlass = false;
            InitializeComponent();
            btnPromotion.Click += BtnPromotion_Click;
            btnAdjustPriceTicket.Click += BtnAdjustPriceTicket_Click;
            btnPurchaseReceiptTicket.Click += BtnPurchaseReceiptTicket_Click;
            // These handlers are attached only after `InitializeComponent`, so selection changes
            // raised while the designer code fills the combo boxes do not reach
            // `CbxLabelType_SelectedIndexChanged` or `CbxStore_SelectedIndexChanged`.
            cbxLabelType.SelectedIndexChanged += CbxLabelType_SelectedIndexChanged;
            cbxStore.SelectedIndexChanged += this.CbxStore_SelectedIndexChanged;
            btnAddNewProduct.Click += BtnAddNewProduct_Click;
            this.btnLabelTicket.Click += this.BtnLabelTicket_Click;
            btnImpPromotionTicket.Click += BtnImpPromotionTicket_Click;
           

            //应用默认主题
            SetTheme();
        }

        /// <summary>
        /// Opens the promotion-ticket picker for the current store. The callback adds every product
        /// in the chosen ticket's list to the grid, after passing the whole list to
        /// `GetStockQuantity`. Unlike the price-label path, it neither copies products nor calls
        /// `CalculatePromotionProducts`.
        /// </summary>
        private void BtnImpPromotionTicket_Click(object sender, EventArgs e)
        {
            // The callback does nothing unless the picker's data is exactly a tuple of
            // `PromotionTicket` and `List<ProductExt>`. Any other payload, including null, is
            // ignored without a message.
            Action<TransparentEventArgs> action = args =>
            {
                if (args.Data is Tuple<PromotionTicket, List<ProductExt>> data)
                {
                    // The ticket header is not used; only the product list drives the grid.
                    var _ = data.Item1;
                    var promotionProductList = data.Item2;
                    GetStockQuantity(promotionProductList);
                    foreach (var detail in promotionProductList)
                    {
                        AddProduct2Grid(detail);
                    }

                    // Runs once after all rows are added, not once per product.
                    ResetEmptyRow();
                }
            };
            // The picker gets the store id and the callback. It is shown modally and disposed by
            // the using block once `ShowDialog` returns.
            using (Forms.SelectPromotionTicket modifyPwdForm = new Forms.SelectPromotionTicket(this.selectedStoreId, action))
            {
                modifyPwdForm.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the price-label-ticket picker for the current store. The callback matches each
        /// ticket detail to the store's product list by `SpecId`, sets quantities and promotions on
        /// the matched products, then adds a copy of each match to the grid, stamped with the
        /// ticket id.
        /// </summary>
        private void BtnLabelTicket_Click(object sender, EventArgs e)
        {
            Action<TransparentEventArgs> action = args =>
            {
                // The callback only proceeds when the payload is the ticket-response and
                // detail-list tuple; otherwise nothing happens.
                if (args.Data is Tuple<EPOS.Entity.AdjustPrice.ProductPriceLabelTicketResponse, List<EPOS.Entity.AdjustPrice.ProductPriceLabelTicketDetailResponse>> data)
                {
                    var _ = data.Item1;
                    var detailList = data.Item2;

                    // 获取所有商品, 商品主要是用来填充其它字段的数据用的
                    var storeProducts = StoreProductUtils.Instance.GetStoreProductList(this.selectedStoreId);
                    // `Item1` is the success flag and `Item3` the product list. On failure a toast
                    // is shown and the callback returns before any row is added.
                    if (!storeProducts.Item1)
                    {
                        ShowToastNotify(this, "获取商品失败");
                        return;
                    }

                    var storeProductItems = storeProducts.Item3;
                    var promotionProductList = new List<ProductExt>();
                    // First pass: collects the matched products. Details whose `SpecId` has no
                    // match are skipped silently here and reported in the second pass. If several
                    // products share a `SpecId`, only the first is used. A `SpecId` that appears
                    // in several details is collected once per detail.
                    foreach (var detail in detailList)
                    {
                        ProductExt product = storeProductItems.FirstOrDefault(x => x.SpecId == detail.SpecId);
                        if (product == null)
                        {
                            continue;
                        }
                        // With the ticket-quantity box checked, the detail's quantity overwrites
                        // `StockQuantity` on the product object from `storeProductItems` itself,
                        // not on a copy.
                        if (this.cbxSelectTicketQuantity.Checked)
                        {
                            product.StockQuantity = detail.Quantity;
                        }
                        promotionProductList.Add(product);
                    }


                    // 价签的数量不是用来当库存的, 它仅代表应打印的数量
                    if (!this.cbxSelectTicketQuantity.Checked)
                    {
                        // 查询指定的商品当前库存, 作为打印数量
                        GetStockQuantity(promotionProductList);
                    }

                    // 获取临时的活动
                    CalculatePromotionProducts(promotionProductList, selectedStoreId);

                    // Second pass: looks each detail up again so every detail yields its own row.
                    // Example: details for spec A and spec B, with only A in the store list, give
                    // one row for A with A's detail quantity and one toast naming B.
                    foreach (var detail in detailList)
                    {
                        ProductExt product = storeProductItems.FirstOrDefault(x => x.SpecId == detail.SpecId);
                        if (product != null)
                        {
                            // The copy is taken after the first pass and the helper calls, so it
                            // carries any changes already made to that same instance. Stamping the
                            // ticket id on the copy leaves the cached store product unchanged.
                            var temp = ObjectUtils.Copy(product);
                            temp.ProductPriceLabelTicket = data.Item1.Id;
                            // Unlike the other two paths, the detail's quantity is passed
                            // explicitly to `AddProduct2Grid`.
                            AddProduct2Grid(temp, detail.Quantity);
                        }
                        else
                        {
                            // The message shows the product number in brackets followed by the
                            // product name.
                            ShowToastNotify(this, string.Format("[{0}]{1}不存在，请更新本地基础档案数据", detail.ProductNo, detail.ProductName));
                        }
                    }

                    ResetEmptyRow();
                }
            };
            using (Forms.SelectProductPriceLabelForm modifyPwdForm = new Forms.SelectProductPriceLabelForm(this.selectedStoreId, action))
            {
                modifyPwdForm.ShowDialog();
            }

        }
        /// <summary>
        /// 应用浅色主题
        /// </summary>
        private void SetTheme()
        {
            ThemeSetting.SetGridStyle(this.gridProduct);

            // A chained assignment: every property in the chain ends up `Color.White`.
            panelEx1.Style.BackColor1.Color = groupPanel1.Style.BackColor = groupPanel1.Style.BackColor2 = groupPanel2.Style.BackColor = groupPanel2.Style.BackColor2 = panelEx5.Style.BackColor1.Color = panelEx5.Style.BackColor2.Color = panelEx6.Style.BackColor1.Color = panelEx6.Style.BackColor2.Color = labelDesignPanel.Style.BackColor1.Color = labelDesignPanel.Style.BackColor2.Color = panelEx1.Style.BackColor2.Color = Color.White;

            btnAddGoods.BackColor = Btn_Back_Color;
            btnAddGoods.ForeColor = Color.White;
            btnAddGoods.ColorTable = eButtonColor.Flat;

            printCom.BackColor = Btn_Back_Color;
            printCom.TextColor = Color.White;
            printCom.HotTrackingStyle = eHotTrackingStyle.Image;
            printCom.ColorTable = eButtonColor.Flat;

            // `panelEx3` goes through `ThemeSetting.SetBtnBack` first. The loop below then sets
            // the teal colours again on its direct `ButtonX` children, so those settings are the
            // ones left in place.
            SetPanelButtonTheme(new List<PanelEx>() { panelEx1, panelEx3 });

            // `Controls` holds only direct children, so buttons nested inside containers within
            // `panelEx3` are not restyled by this loop.
            foreach (Control item in this.panelEx3.Controls)
            {
                if (item is ButtonX)
                {
                    (item as ButtonX).BackColor = Btn_Back_Color;
                    (item as ButtonX).TextColor = Color.White;
                    (item as ButtonX).HotTrackingStyle = eHotTrackingStyle.Image;
                    (item as ButtonX).ColorTable = eButtonColor.Flat;


                }
            }



            // A single-element colour array gives a solid fill. Selected and hovered tabs share
            // this colour, while unselected tabs use the lighter one below.
            Color[] colors = new Color[] { Color.FromArgb(227, 238, 239) };
            superTabControl1.ForeColor = Color.Black;
            superTabControl1.TabStripColor.Background.Colors = colors;
            foreach (SuperTabItem item in superTabControl1.Tabs)
            {
                SuperTabItem tab = item as SuperTabItem;
                tab.TabColor.Default.Selected.Background.Colors = colors;
                tab.TabColor.Default.MouseOver.Background.Colors = colors;
                tab.TabColor.Default.Normal.Background.Colors = new Color[] { Color.FromArgb(245, 248, 250) };
            }
        }

        /// <summary>
        /// Applies `ThemeSetting.SetBtnBack` to each panel in list order; an empty list does
        /// nothing.
        /// </summary>
        private void SetPanelButtonTheme(List<PanelEx> panelEx)
        {
            foreach (PanelEx p in panelEx)
            {
                ThemeSetting.SetBtnBack(p);
            }
        }


        /// <summary>
        /// Reapplies the template for the newly selected label type. Any exception is logged and
        /// swallowed, so a bad or missing template file does not escape the UI event.
        /// </summary>
        private void CbxLabelType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ApplySelectTypeTemplateFromFile();
            }
            catch (Exception ex)
            {
                logger.Error(ex, "标签类型变更发生异常");
            }
        }

        /// <summary>
        /// Adds the store's recent products to the grid. The number of days comes from the
        /// `PRODUCT` / `product_newProductDay` system setting. Products are kept only if their POS
        /// sell flag is 1 and their creation date plus that many days has not yet passed.
        /// </summary>
        private void BtnAddNewProduct_Click(object sender, EventArgs e)
        {
            try
            {
                // The setting is read as a string and turned into an int by `StringUtils.GetInt`;
                // that int is the window length in days.
                var newProductDayStr = DataCacheManager.GetLineSystemSet("PRODUCT", "product_newProductDay");
                var newProductDay = StringUtils.GetInt(newProductDayStr);

                // 获取系统新品, 将其选入
                var productResult = StoreProductUtils.Instance.GetStoreProductList(this.selectedStoreId);
                // On failure to get the list, a toast is shown and nothing is added.
                if (!productResult.Item1)
                {
                    ShowToastNotify(this, "获取商品失败");
                    return;
                }
                var products = productResult.Item3;

                if (products != null)
                {
                    // Example with 7 days: a product created 3 days ago gives a date 4 days ahead,
                    // so the comparison is 1 and it is kept. One created 10 days ago gives a date
                    // 3 days past, so the comparison is -1 and it is dropped. With 0 days, a
                    // product is kept only if its creation time is not earlier than now. If
                    // `Convert.ToDateTime` throws, the outer catch logs it before any row is
                    // added.
                    products = products.FindAll(x => x.PosSellFlag == 1 && Convert.ToDateTime(x.CreateDate).AddDays(newProductDay).CompareTo(DateTime.Now) >= 0);
                }

                // A null or empty filtered list ends the click quietly, with no toast.
                if (products != null && products.Count > 0)
                {
                    // Same order as the price-label path: stock query, then promotions, then rows,
                    // then `ResetEmptyRow`. Here the product objects are added as they are, not
                    // copied.
                    GetStockQuantity(products);
                    CalculatePromotionProducts(products, selectedStoreId);
                    foreach (var detail in products)
                    {
                        AddProduct2Grid(detail);
                    }

                    ResetEmptyRow();
                }
            }
            catch (Exception ex)
            {
                // Logs through `LOGGER`, while the label-type handler above uses `logger`; both
                // are members declared outside this file.
                LOGGER.Error(ex, "引入新品发生异常");
            }
        }
        #endregion 构造
    }
}
