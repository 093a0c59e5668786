/*
 * Lets the user pick goods from one store's product list. RefreshUi loads the list once per call,
 * filtered to weighed goods if asked, and rebuilds the category tree. RefreshGrid then filters
 * that in-memory list by the selected category, the exact barcode and the filter text, whenever
 * the tree selection or the filter changes. Accepting copies the selected rows in grid order and
 * raises SelectGoodsAccept. The form closes afterward only for OK, or for Select when
 * closeOnAccept is set. When WeightJinPrice is on, weighed goods show half prices per 市斤, but only
 * as display formatting.
 */
using EPOS.Common;
using EPOS.Common.Utils;
using EPOS.Entity;
using LabelPrinterV3.Utils;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LabelPrinterV3
{
    /// <summary>
    /// 标签打印-选择商品: the goods picker the label printer window opens (non-modal). Goods of the
    /// chosen store by category and filter; the chosen goods (copies) go back through
    /// SelectGoodsAccept. The layout is SelectGoodsForm2's.
    /// </summary>
    public class SelectGoodsForm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Receives exceptions that RefreshUi catches, so a load error never reaches the caller.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 选中的商品
        /// </summary>
        public event EventHandler<SelectGoodsEventArgs> SelectGoodsAccept;

        /// <summary>
        /// When true, weighed goods (weightFlag 1, weightWay 1) are shown at half price per 市斤.
        /// </summary>
        public bool WeightJinPrice { get; set; }

        /// <summary>
        /// Goods of the current store after the weighed-only filter; RefreshGrid filters from this
        /// list.
        /// </summary>
        private List<ProductExt> allProducts = new List<ProductExt>();
        /// <summary>
        /// Id of the selected category node; empty means all categories.
        /// </summary>
        private string categoryId = string.Empty;
        /// <summary>
        /// When not empty, only goods whose BarCode equals this string exactly, including case, are
        /// shown.
        /// </summary>
        private string barcode = string.Empty;
        /// <summary>
        /// Whether the Select button also closes the form.
        /// </summary>
        private bool closeOnAccept;

        public SelectGoodsForm()
        {
            this.EnableGlass = false;
            InitializeComponent();
            ThemeSetting.SetBtnBack(this);
        }

        /// <summary>
        /// 加载门店商品
        /// </summary>
        /// <param name="storeId">the store whose goods and prices are listed</param>
        /// <param name="weightOnly">only weighed goods</param>
        /// <param name="keyword">the filter text to start with</param>
        /// <param name="multiSelect">several rows may be chosen at once</param>
        /// <param name="closeOnAccept">close after the 选择 button too (确定 always closes)</param>
        /// <param name="barcode">only the goods with exactly this barcode</param>
        public void RefreshUi(string storeId, bool weightOnly, string keyword, bool multiSelect, bool closeOnAccept, string barcode = "")
        {
            try
            {
                this.closeOnAccept = closeOnAccept;
                this.barcode = barcode ?? string.Empty;
                gridView.MultiSelect = multiSelect;
                selectAllCom.Enabled = multiSelect;

                // A failed load shows the message and carries on with whatever list came back, or
                // with an empty list.
                var data = StoreProductUtils.Instance.GetStoreProductList(storeId);
                if (!data.Item1)
                {
                    MessageBox.Show(this, "获取商品失败:" + data.Item2);
                }
                allProducts = (data.Item3 ?? new List<ProductExt>())
                    .Where(p => !weightOnly || (p.WeightFlag == 1 && p.WeightWay == 1))
                    .ToList();

                BindCategoryTreeView();
                // Setting the text fires TextChanged, which refreshes the grid, but only if the
                // text actually changed. The explicit RefreshGrid below covers the case where it
                // did not.
                conditionCom.Text = keyword ?? string.Empty;
                RefreshGrid();
            }
            catch (Exception ex)
            {
                logger.Error(ex, "加载选择商品异常");
            }
        }

        /// <summary>
        /// 绑定树形商品类别
        /// </summary>
        private void BindCategoryTreeView()
        {
            categoryTv.Nodes.Clear();
            // The root node's Name is empty, so selecting it clears the category filter.
            var root = new TreeNode("全部品类") { Name = string.Empty };
            categoryTv.Nodes.Add(root);
            var categories = DataCacheManager.GetCacheList<ProductCategory>(DataCacheEnum.ProductCategory, false) ?? new List<ProductCategory>();
            AddCategoryNodes(root, categories, null);
            root.Expand();
        }

        private static void AddCategoryNodes(TreeNode parent, List<ProductCategory> categories, string parentId)
        {
            // Top-level categories are those with an empty ParentId. Each level recurses on its
            // own Id, so the tree mirrors the ParentId links.
            foreach (var category in categories.Where(c => string.IsNullOrEmpty(parentId) ? string.IsNullOrEmpty(c.ParentId) : c.ParentId == parentId))
            {
                var node = new TreeNode(category.Name) { Name = category.Id };
                parent.Nodes.Add(node);
                AddCategoryNodes(node, categories, category.Id);
            }
        }

        /// <summary>
        /// 按类别(含下级)、条码与过滤条件显示商品
        /// </summary>
        private void RefreshGrid()
        {
            string condition = conditionCom.Text.Trim();
            // A category matches through the product's CategoryPath or its CategoryId, so goods in
            // subcategories also show. Filter text is matched case-insensitively against name,
            // short name, self code and barcode.
            var rows = allProducts.Where(p =>
                (string.IsNullOrEmpty(categoryId) || (p.CategoryPath ?? string.Empty).Contains(categoryId) || p.CategoryId == categoryId)
                && (string.IsNullOrEmpty(barcode) || barcode.Equals(p.BarCode))
                && (string.IsNullOrEmpty(condition) || Contains(p.Name, condition) || Contains(p.ShortName, condition)
                    || Contains(p.SubNo, condition) || Contains(p.BarCode, condition)))
                .ToList();
            gridView.AutoGenerateColumns = false;
            gridView.DataSource = rows;
            // Cleared after binding, so nothing is accepted unless the user picks it.
            gridView.ClearSelection();
        }

        private static bool Contains(string value, string condition)
        {
            return value != null && value.IndexOf(condition, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// 选中的商品交给主窗体
        /// </summary>
        private void AcceptSelected()
        {
            // Sorting by row index hands goods back in grid order, not in the order they were
            // clicked. Each one is a copy made by ObjectUtils.Copy.
            var selected = gridView.SelectedRows.Cast<DataGridViewRow>()
                .OrderBy(r => r.Index)
                .Select(r => r.DataBoundItem as ProductExt)
                .Where(p => p != null)
                .Select(p => ObjectUtils.Copy(p))
                .ToList();
            // With nothing selected, no event is raised and the caller's close logic proceeds
            // anyway.
            if (selected.Count == 0)
            {
                return;
            }
            SelectGoodsAccept?.Invoke(this, new SelectGoodsEventArgs(selected));
            gridView.ClearSelection();
            // Unchecking select-all fires its handler, which clears the selection again.
            selectAllCom.Checked = false;
        }

        private void selectGoodsCom_Click(object sender, EventArgs e)
        {
            AcceptSelected();
            if (closeOnAccept)
            {
                this.Close();
            }
        }

        private void submitCom_Click(object sender, EventArgs e)
        {
            AcceptSelected();
            this.Close();
        }

        private void cancelCom_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void gridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header double-click has row index -1 and is ignored. A row double-click accepts
            // just that row and leaves the form open.
            if (e.RowIndex >= 0)
            {
                gridView.ClearSelection();
                gridView.Rows[e.RowIndex].Selected = true;
                AcceptSelected();
            }
        }

        private void categoryTv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            categoryId = e.Node == null ? string.Empty : e.Node.Name;
            RefreshGrid();
        }

        private void conditionCom_TextChanged(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        private void OnCancelFilterClick(object sender, EventArgs e)
        {
            // Clearing the text fires TextChanged, which refreshes the grid.
            this.conditionCom.Text = string.Empty;
        }

        private void selectAllCom_CheckedChanged(object sender, EventArgs e)
        {
            if (selectAllCom.Checked)
            {
                gridView.SelectAll();
            }
            else
            {
                gridView.ClearSelection();
            }
        }

        /// <summary>
        /// 称重商品按市斤显示半价
        /// </summary>
        private void gridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the displayed value changes; the bound ProductExt keeps its price, so accepted
            // goods carry the original prices.
            if (!WeightJinPrice || e.RowIndex < 0)
            {
                return;
            }
            var product = gridView.Rows[e.RowIndex].DataBoundItem as ProductExt;
            if (product == null || product.WeightFlag != 1 || product.WeightWay != 1)
            {
                return;
            }
            string column = gridView.Columns[e.ColumnIndex].Name;
            if (column == "salePrice" || column == "vipPrice")
            {
                // For example, a SalePrice of 12.00 per 斤 shows as 6.00, with the unit shown as
                // 市斤.
                e.Value = DecimalUtils.ToRound(Convert.ToDecimal(e.Value) / 2, 2);
                e.FormattingApplied = true;
            }
            else if (column == "unitName")
            {
                e.Value = "市斤";
                e.FormattingApplied = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column Names salePrice, vipPrice and unitName are what gridView_CellFormatting
        /// matches on. The specId column stays hidden. CancelButton lets Esc close the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.categoryTv = new System.Windows.Forms.TreeView();
            this.gridView = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.selectAllCom = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.conditionCom = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.selectGoodsCom = new DevComponents.DotNetBar.ButtonX();
            this.submitCom = new DevComponents.DotNetBar.ButtonX();
            this.cancelCom = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();

            this.categoryTv.Location = new System.Drawing.Point(12, 12);
            this.categoryTv.Name = "categoryTv";
            this.categoryTv.HideSelection = false;
            this.categoryTv.Size = new System.Drawing.Size(157, 428);
            this.categoryTv.TabIndex = 10;
            this.categoryTv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.categoryTv_AfterSelect);

            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.ReadOnly = true;
            this.gridView.BackgroundColor = System.Drawing.Color.White;
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            NewColumn("specId", "SpecId", "specId", 60, false),
            NewColumn("barCode", "BarCode", "条码", 100, true),
            NewColumn("subNo", "SubNo", "自编码", 80, true),
            NewColumn("productName", "Name", "品名", 130, true),
            NewColumn("shortName", "ShortName", "简称", 80, true),
            NewColumn("specification", "SpecName", "规格", 60, true),
            NewColumn("unitName", "UnitName", "单位", 60, true),
            NewColumn("salePrice", "SalePrice", "零售价", 70, true),
            NewColumn("vipPrice", "VipPrice", "会员价", 70, true),
            NewColumn("brandName", "BrandName", "品牌", 80, true),
            NewColumn("productArea", "ProductArea", "产地", 80, true)});
            this.gridView.EnableHeadersVisualStyles = false;
            this.gridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.gridView.Location = new System.Drawing.Point(175, 12);
            this.gridView.Name = "gridView";
            this.gridView.RowHeadersVisible = false;
            this.gridView.RowTemplate.Height = 23;
            this.gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridView.Size = new System.Drawing.Size(653, 428);
            this.gridView.TabIndex = 11;
            this.gridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_CellDoubleClick);
            this.gridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridView_CellFormatting);

            this.selectAllCom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.selectAllCom.Location = new System.Drawing.Point(148, 462);
            this.selectAllCom.Name = "selectAllCom";
            this.selectAllCom.Size = new System.Drawing.Size(80, 23);
            this.selectAllCom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.selectAllCom.TabIndex = 12;
            this.selectAllCom.Text = "选择全部";
            this.selectAllCom.CheckedChanged += new System.EventHandler(this.selectAllCom_CheckedChanged);

            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(232, 462);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(42, 23);
            this.labelX1.TabIndex = 13;
            this.labelX1.Text = "过滤:";

            this.conditionCom.BackColor = System.Drawing.Color.White;
            this.conditionCom.Border.Class = "TextBoxBorder";
            this.conditionCom.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.conditionCom.ForeColor = System.Drawing.Color.Black;
            this.conditionCom.Location = new System.Drawing.Point(270, 461);
            this.conditionCom.Name = "conditionCom";
            this.conditionCom.Size = new System.Drawing.Size(207, 21);
            this.conditionCom.TabIndex = 14;
            this.conditionCom.TextChanged += new System.EventHandler(this.conditionCom_TextChanged);

            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.Location = new System.Drawing.Point(498, 460);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(75, 23);
            this.buttonX1.TabIndex = 15;
            this.buttonX1.Text = "取消过滤";
            this.buttonX1.Click += new System.EventHandler(this.OnCancelFilterClick);

            this.selectGoodsCom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.selectGoodsCom.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.selectGoodsCom.Location = new System.Drawing.Point(579, 460);
            this.selectGoodsCom.Name = "selectGoodsCom";
            this.selectGoodsCom.Size = new System.Drawing.Size(75, 23);
            this.selectGoodsCom.TabIndex = 16;
            this.selectGoodsCom.Text = "选择";
            this.selectGoodsCom.Click += new System.EventHandler(this.selectGoodsCom_Click);

            this.submitCom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.submitCom.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.submitCom.Location = new System.Drawing.Point(660, 460);
            this.submitCom.Name = "submitCom";
            this.submitCom.Size = new System.Drawing.Size(75, 23);
            this.submitCom.TabIndex = 17;
            this.submitCom.Text = "确定";
            this.submitCom.Click += new System.EventHandler(this.submitCom_Click);

            this.cancelCom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cancelCom.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cancelCom.Location = new System.Drawing.Point(742, 459);
            this.cancelCom.Name = "cancelCom";
            this.cancelCom.Size = new System.Drawing.Size(75, 23);
            this.cancelCom.TabIndex = 18;
            this.cancelCom.Text = "取消";
            this.cancelCom.Click += new System.EventHandler(this.cancelCom_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelCom;
            this.ClientSize = new System.Drawing.Size(840, 501);
            this.Controls.Add(this.cancelCom);
            this.Controls.Add(this.submitCom);
            this.Controls.Add(this.selectGoodsCom);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.conditionCom);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.selectAllCom);
            this.Controls.Add(this.gridView);
            this.Controls.Add(this.categoryTv);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectGoodsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "标签打印-选择商品";
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }

        private static DataGridViewTextBoxColumn NewColumn(string name, string property, string header, int width, bool visible)
        {
            // DataPropertyName binds the column to the ProductExt property named by property.
            return new DataGridViewTextBoxColumn { Name = name, DataPropertyName = property, HeaderText = header, Width = width, Visible = visible, ReadOnly = true };
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView categoryTv;
        private DevComponents.DotNetBar.Controls.DataGridViewX gridView;
        private DevComponents.DotNetBar.Controls.CheckBoxX selectAllCom;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX conditionCom;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonX selectGoodsCom;
        private DevComponents.DotNetBar.ButtonX submitCom;
        private DevComponents.DotNetBar.ButtonX cancelCom;
    }
}
