/*
 * Shows a product picker for label printing, backed by a local SQLite database. On load, product
 * categories are built into a tree under one "全部品类" node. Picking a node runs a query for products
 * in that category and binds the result to the grid. The filter box narrows that result through a
 * DataView. Chosen rows are copied into the "productDataGridView" control found on mainPage. A
 * spec already there is reported and not added again, and weighed items get halved prices when
 * WeightJinPrice is set.
 */
using EPOS.Common.Utils;
using EPOS.Template.Models;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace LabelPrinterV3
{
    public class SelectGoodsForm2 : DevComponents.DotNetBar.Office2007Form
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Owner form that receives the chosen rows; installParentGridRow searches its controls
        /// recursively for "productDataGridView", so this must be set before any row is chosen.
        /// </summary>
        public MainForm mainPage;

        private string branchId;
        /// <summary>
        /// Result of the latest category query; every filter view is built over this table, so the
        /// filter only ever searches the products of the category picked last.
        /// </summary>
        private DataTable showGridViewData;

        /// <summary>
        /// When true, items whose weightFlag and weightWay are both 1 are copied with sale and
        /// member prices halved and the unit set to 市斤.
        /// </summary>
        public bool WeightJinPrice { get; set; }

        /// <summary>
        /// Set to false once the "全部品类" node is created, so later Bind_Tv passes in this form never
        /// add a second top node; nothing in the form sets it back to true.
        /// </summary>
        bool firstInter = true;

        /// <summary>
        /// SetBtnBack is given the form after InitializeComponent, so the buttons and other
        /// controls already exist when it runs.
        /// </summary>
        public SelectGoodsForm2()
        {
            this.EnableGlass = false;
            InitializeComponent();
            LabelPrinterV3.Utils.ThemeSetting.SetBtnBack(this);
        }

        /// <summary>
        /// 选择商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectGoodsCom_Click(object sender, EventArgs e)
        {
            //DGV多行
            foreach (DataGridViewRow row in gridView.SelectedRows)
            {
                // Each selected row is copied on its own, so every duplicate among them raises its
                // own message box.
                this.installParentGridRow(row.Cells);
            }

            //取消选中行
            this.gridView.ClearSelection();
        }

        /// <summary>
        /// The category tree is built once, when the form loads; products stay empty until a node
        /// is picked.
        /// </summary>
        private void SelectGoodsPage_Load(object sender, EventArgs e)
        {
            this.BindCategoryTreeView();
        }

        /// <summary>
        /// 绑定树形商品类别
        /// </summary>
        private void BindCategoryTreeView()
        {
            try
            {
                // Only categories that are not deleted and have products are read, ordered by
                // orderNo; the table is named "pos_category" so it can be taken back out of the
                // DataSet by that name.
                DataSet ds = SqliteUtils.Query("SELECT id,parentId,name,path FROM pos_product_category where deleteFlag = 0 and products > 0 order by orderNo;", "pos_category");

                // Null parent node, parent value and top node start the walk at the root rows.
                Bind_Tv(categoryTv, ds.Tables["pos_category"], null, null, "id", "parentId", "name", null);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "查询商品分类异常");
            }
        }

        /// <summary>
        /// 展示商品分类
        /// </summary>
        /// <param name="treeView"></param>
        /// <param name="dt"></param>
        /// <param name="p_Node"></param>
        /// <param name="pid_val"></param>
        /// <param name="id"></param>
        /// <param name="pid"></param>
        /// <param name="text"></param>
        /// <param name="top_Node"></param>
        protected void Bind_Tv(TreeView treeView, DataTable dt, TreeNode p_Node, string pid_val, string id, string pid, string text, TreeNode top_Node)
        {
            try
            {
                TreeNode node;
                // An empty pid_val selects rows whose parent column is null or empty (the roots);
                // otherwise it selects the children, e.g. pid_val "12" gives "parentId='12'".
                string linq = string.IsNullOrEmpty(pid_val) ? "IsNull([" + pid + "],'') = ''" : string.Format(pid + "='{0}'", pid_val);
                foreach (DataRow dr in dt.Select(linq))
                {
                    node = new TreeNode();
                    // The first root row only creates the "全部品类" node. That node's Name is empty,
                    // so the recursive call passes an empty parent value and binds all root
                    // categories beneath it, the other root rows included.
                    if (top_Node == null && firstInter)
                    {
                        node.Text = "全部品类";
                        treeView.Nodes.Add(node);
                        firstInter = false;
                        Bind_Tv(treeView, dt, null, node.Name, id, pid, text, node);
                        // Without the break, the remaining root rows would run this branch's
                        // siblings again at the tree's top level after already being placed under
                        // the synthetic node.
                        break;
                    }
                    else if (p_Node == null)
                    {
                        node.Name = dr[id].ToString();
                        node.Text = dr[text].ToString();
                        top_Node.Nodes.Add(node);
                        Bind_Tv(treeView, dt, node, node.Name, id, pid, text, node);
                    }
                    else
                    {
                        node.Name = dr[id].ToString();
                        node.Text = dr[text].ToString();
                        p_Node.Nodes.Add(node);
                        Bind_Tv(treeView, dt, node, node.Name, id, pid, text, node);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is caught at the recursion level where it occurs, so outer levels
                // keep adding their remaining rows and the tree may end up partial.
                logger.Error(ex, "展示商品分类异常");
            }
        }

        /// <summary>
        /// Copies the grid's current row rather than using the event's row index.
        /// </summary>
        private void dataGridViewX1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridView.CurrentRow != null)
            {
                this.installParentGridRow(gridView.CurrentRow.Cells);
            }
        }

        /// <summary>
        /// 选择记录回写到主页面
        /// </summary>
        /// <param name="selectCells"></param>
        private void installParentGridRow(DataGridViewCellCollection selectCells)
        {
            try
            {
                // Find searches all nested controls and takes the first match; if none exists, the
                // [0] index throws and the catch below logs it.
                DataGridView productDataGridView = (DataGridView)mainPage.Controls.Find("productDataGridView", true)[0];
                foreach (DataGridViewRow row in productDataGridView.Rows)
                {
                    if (selectCells["specId"].Value == null)
                    {
                        return;
                    }
                    // 已选择，不再选择。
                    if (Equals(row.Cells["specId"].Value, selectCells["specId"].Value))
                    {
                        string productName = selectCells["productName"].Value.ToString();

                        string specification = selectCells["specification"].Value.ToString();

                        if (!string.IsNullOrEmpty(specification))
                        {
                            // With productName "Apple" and specification "500g" the message shows
                            // "Apple[500g]" after the bar code in brackets.
                            productName = string.Format("{0}[{1}]", productName, specification);
                        }

                        MessageBox.Show(string.Format("[{0}]{1}已选择", selectCells["barCode"].Value, productName));

                        return;
                    }
                }

                // An empty row is added first and then filled by column name, so the target grid
                // must have columns with every name used below.
                int index = productDataGridView.Rows.Add(new DataGridViewRow());
                productDataGridView.Rows[index].Cells["specId"].Value = selectCells["specId"].Value;
                productDataGridView.Rows[index].Cells["productName"].Value = selectCells["productName"].Value;
                productDataGridView.Rows[index].Cells["shortName"].Value = selectCells["shortName"].Value;
                productDataGridView.Rows[index].Cells["subNo"].Value = selectCells["subNo"].Value;
                productDataGridView.Rows[index].Cells["barCode"].Value = selectCells["barCode"].Value;
                productDataGridView.Rows[index].Cells["specification"].Value = selectCells["specification"].Value;

                int weightFlag = Utils.StringUtils.GetInt(selectCells["weightFlag"].Value);
                int weightWay = Utils.StringUtils.GetInt(selectCells["weightWay"].Value);

                // Example: salePrice 12.50 and vipPrice 11.00 become 6.25 and 5.50, rounded to two
                // places.
                if (WeightJinPrice == true && weightFlag == 1 && weightWay == 1)
                {
                    // 如果【斤价】为真，则价格要除以2
                    productDataGridView.Rows[index].Cells["salePrice"].Value = DecimalUtils.ToRound(Utils.StringUtils.GetDecimal(selectCells["salePrice"].Value) / 2, 2);
                    productDataGridView.Rows[index].Cells["vipPrice"].Value = DecimalUtils.ToRound(Utils.StringUtils.GetDecimal(selectCells["vipPrice"].Value) / 2, 2);

                    productDataGridView.Rows[index].Cells["unitName"].Value = "市斤";
                }
                else
                {
                    // Other items keep their prices, only rounded to two decimals, and keep their
                    // own unit name.
                    productDataGridView.Rows[index].Cells["salePrice"].Value = DecimalUtils.ToRound(Utils.StringUtils.GetDecimal(selectCells["salePrice"].Value), 2);
                    productDataGridView.Rows[index].Cells["vipPrice"].Value = DecimalUtils.ToRound(Utils.StringUtils.GetDecimal(selectCells["vipPrice"].Value), 2);

                    productDataGridView.Rows[index].Cells["unitName"].Value = selectCells["unitName"].Value;
                }

                productDataGridView.Rows[index].Cells["brandName"].Value = selectCells["brandName"].Value;
                productDataGridView.Rows[index].Cells["productArea"].Value = selectCells["productArea"].Value;
                // Each new row starts with a print count of 1 and today's date as a "yyyy-MM-dd"
                // string.
                productDataGridView.Rows[index].Cells["printNum"].Value = 1;
                productDataGridView.Rows[index].Cells["produceDate"].Value = DateTime.Now.Date.ToString("yyyy-MM-dd");

                // The row keeps the picker's cell collection in Tag, including hidden columns such
                // as productId, weightFlag and weightWay.
                productDataGridView.Rows[index].Tag = selectCells;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "选择记录回写异常");
            }
        }

        private void categoryTv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // A node's Name holds its category id; quotes are doubled for the SQL literal. The
                // "全部品类" node has an empty Name, so the pattern becomes '%%' and matches every
                // product with a category path.
                string categoryId = categoryTv.SelectedNode.Name.Replace("'", "''");

                StringBuilder strbSql = new StringBuilder();
                // The inner join keeps only specs that have a store price row; the left joins keep
                // products that have no unit or brand, leaving those columns null. Matching on
                // categoryPath also takes in products of sub-categories whose path contains this
                // id.
                strbSql.AppendFormat(@"select p.id as productId, s.id as specId, p.barCode, p.subNo, p.name as productName, p.shortName, s.specification, p.productArea, u.name as unitName, sp.salePrice, sp.vipPrice, pb.name as brandName, p.weightFlag, p.weightWay from pos_product p 
                                                    left join pos_product_spec s on p.id = s.productId
                                                    left join pos_product_unit u on p.unitId = u.id
                                                    inner join pos_store_product sp on s.id = sp.specId
                                                    left join pos_product_brand pb on p.brandId = pb.id
                                                    where p.categoryPath like '%{0}%' and p.deleteFlag = 0", categoryId);

                DataSet ds = SqliteUtils.Query(strbSql.ToString(), "data");

                // Columns are not generated, so only the designer columns are shown, each bound
                // through its DataPropertyName to the matching SQL alias.
                gridView.AutoGenerateColumns = false;
                this.showGridViewData = ds.Tables["data"];
                // Binding the whole table drops any earlier filter view; the text left in the
                // filter box is applied again only when it changes.
                gridView.DataSource = this.showGridViewData;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "根据分类查询商品信息异常");
            }
        }

        private void selectAllCom_CheckedChanged(object sender, EventArgs e)
        {
            if (selectAllCom.Checked == true)
            {
                this.gridView.SelectAll();
            }
            else
            {
                this.gridView.ClearSelection();
            }
        }

        private void conditionCom_TextChanged(object sender, EventArgs e)
        {
            // Escaping makes the typed characters match literally inside the RowFilter LIKE
            // patterns.
            string condition = EscapeLikeValue(this.conditionCom.Text);
            DataView dataView = new DataView(this.showGridViewData);
            // The same escaped text is tried against four columns joined by OR; typing "50%" gives
            // "50[%]", i.e. productName like '%50[%]%' and so on.
            string filterString = string.Format("productName like '%{0}%' or shortName like '%{1}%' or subNo like '%{2}%' or  barCode like '%{3}%'", condition, condition, condition, condition);
            dataView.RowFilter = filterString;
            this.gridView.DataSource = dataView;
        }

        /// <summary>
        /// 转义过滤条件中的特殊字符
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeLikeValue(string value)
        {
            // Null is treated as empty text, which gives '%%' patterns.
            if (value == null)
            {
                return string.Empty;
            }

            StringBuilder escaped = new StringBuilder();
            foreach (char ch in value)
            {
                // In DataColumn expressions * and % are wildcards and brackets start an escape, so
                // each is wrapped in brackets, e.g. "a*b" becomes "a[*]b".
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                {
                    escaped.Append('[').Append(ch).Append(']');
                }
                else if (ch == '\'')
                {
                    // A single quote would end the filter's string literal, so it is doubled:
                    // "O'K" becomes "O''K".
                    escaped.Append("''");
                }
                else
                {
                    escaped.Append(ch);
                }
            }
            return escaped.ToString();
        }

        private void cancelCom_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void submitCom_Click(object sender, EventArgs e)
        {
            // Runs the select button's handler for the selected rows first, then closes the
            // dialog.
            this.selectGoodsCom.PerformClick();
            this.Close();
        }

        /// <summary>
        /// 取消过滤按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCancelFilterClick(object sender, EventArgs e)
        {
            // Clearing the text raises TextChanged, which rebuilds the view with an empty filter
            // and so shows every loaded row again.
            this.conditionCom.Text = string.Empty;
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
        /// Lays out the tree, grid and buttons and wires every event handler; the hidden specId,
        /// weightFlag and weightWay columns carry the values installParentGridRow reads.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectGoodsForm2));
            this.categoryTv = new System.Windows.Forms.TreeView();
            this.gridView = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.specId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.weightFlag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.weightWay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.barCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.specification = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unitName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.salePrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vipPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.brandName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.categoryTv.Size = new System.Drawing.Size(157, 428);
            this.categoryTv.TabIndex = 10;
            this.categoryTv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.categoryTv_AfterSelect);

            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.specId,
            this.weightFlag,
            this.weightWay,
            this.productId,
            this.barCode,
            this.subNo,
            this.productName,
            this.shortName,
            this.specification,
            this.unitName,
            this.salePrice,
            this.vipPrice,
            this.brandName,
            this.productArea});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridView.EnableHeadersVisualStyles = false;
            this.gridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.gridView.Location = new System.Drawing.Point(175, 12);
            this.gridView.Name = "gridView";
            this.gridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gridView.RowTemplate.Height = 23;
            this.gridView.SelectAllSignVisible = false;
            this.gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridView.Size = new System.Drawing.Size(653, 428);
            this.gridView.TabIndex = 11;
            this.gridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewX1_CellDoubleClick);

            this.specId.DataPropertyName = "specId";
            this.specId.HeaderText = "specId";
            this.specId.Name = "specId";
            this.specId.Visible = false;

            this.weightFlag.DataPropertyName = "weightFlag";
            this.weightFlag.HeaderText = "weightFlag";
            this.weightFlag.Name = "weightFlag";
            this.weightFlag.Visible = false;

            this.weightWay.DataPropertyName = "weightWay";
            this.weightWay.HeaderText = "weightWay";
            this.weightWay.Name = "weightWay";
            this.weightWay.Visible = false;

            this.productId.DataPropertyName = "productId";
            this.productId.HeaderText = "商品编号";
            this.productId.Name = "productId";
            this.productId.ReadOnly = true;
            this.productId.Visible = false;

            this.barCode.DataPropertyName = "barCode";
            this.barCode.HeaderText = "条码";
            this.barCode.Name = "barCode";
            this.barCode.ReadOnly = true;

            this.subNo.DataPropertyName = "subNo";
            this.subNo.HeaderText = "自编码";
            this.subNo.Name = "subNo";
            this.subNo.ReadOnly = true;

            this.productName.DataPropertyName = "productName";
            this.productName.HeaderText = "品名";
            this.productName.Name = "productName";
            this.productName.ReadOnly = true;
            this.productName.Width = 130;

            this.shortName.DataPropertyName = "shortName";
            this.shortName.HeaderText = "简称";
            this.shortName.Name = "shortName";
            this.shortName.ReadOnly = true;

            this.specification.DataPropertyName = "specification";
            this.specification.HeaderText = "规格";
            this.specification.Name = "specification";
            this.specification.ReadOnly = true;
            this.specification.Width = 60;

            this.unitName.DataPropertyName = "unitName";
            this.unitName.HeaderText = "单位";
            this.unitName.Name = "unitName";
            this.unitName.ReadOnly = true;
            this.unitName.Width = 60;

            this.salePrice.DataPropertyName = "salePrice";
            this.salePrice.HeaderText = "零售价";
            this.salePrice.Name = "salePrice";
            this.salePrice.ReadOnly = true;
            this.salePrice.Width = 70;

            this.vipPrice.DataPropertyName = "vipPrice";
            this.vipPrice.HeaderText = "会员价";
            this.vipPrice.Name = "vipPrice";
            this.vipPrice.ReadOnly = true;
            this.vipPrice.Width = 70;

            this.brandName.DataPropertyName = "brandName";
            this.brandName.HeaderText = "品牌";
            this.brandName.Name = "brandName";
            this.brandName.ReadOnly = true;

            this.productArea.DataPropertyName = "productArea";
            this.productArea.HeaderText = "产地";
            this.productArea.Name = "productArea";
            this.productArea.ReadOnly = true;

            this.selectAllCom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.selectAllCom.Location = new System.Drawing.Point(148, 462);
            this.selectAllCom.Name = "selectAllCom";
            this.selectAllCom.Size = new System.Drawing.Size(73, 23);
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
            this.conditionCom.DisabledBackColor = System.Drawing.Color.White;
            this.conditionCom.ForeColor = System.Drawing.Color.Black;
            this.conditionCom.Location = new System.Drawing.Point(270, 461);
            this.conditionCom.Name = "conditionCom";
            this.conditionCom.PreventEnterBeep = true;
            this.conditionCom.Size = new System.Drawing.Size(207, 21);
            this.conditionCom.TabIndex = 14;
            this.conditionCom.TextChanged += new System.EventHandler(this.conditionCom_TextChanged);

            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonX1.Location = new System.Drawing.Point(498, 460);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(75, 23);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.TabIndex = 15;
            this.buttonX1.Text = "取消过滤";
            this.buttonX1.Click += new System.EventHandler(this.OnCancelFilterClick);

            this.selectGoodsCom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.selectGoodsCom.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.selectGoodsCom.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.selectGoodsCom.Location = new System.Drawing.Point(579, 460);
            this.selectGoodsCom.Name = "selectGoodsCom";
            this.selectGoodsCom.Size = new System.Drawing.Size(75, 23);
            this.selectGoodsCom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.selectGoodsCom.TabIndex = 16;
            this.selectGoodsCom.Text = "选择";
            this.selectGoodsCom.Click += new System.EventHandler(this.selectGoodsCom_Click);

            this.submitCom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.submitCom.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.submitCom.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.submitCom.Location = new System.Drawing.Point(660, 460);
            this.submitCom.Name = "submitCom";
            this.submitCom.Size = new System.Drawing.Size(75, 23);
            this.submitCom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.submitCom.TabIndex = 17;
            this.submitCom.Text = "确定";
            this.submitCom.Click += new System.EventHandler(this.submitCom_Click);

            this.cancelCom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cancelCom.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cancelCom.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelCom.Location = new System.Drawing.Point(742, 459);
            this.cancelCom.Name = "cancelCom";
            this.cancelCom.Size = new System.Drawing.Size(75, 23);
            this.cancelCom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cancelCom.TabIndex = 18;
            this.cancelCom.Text = "取消";
            this.cancelCom.Click += new System.EventHandler(this.cancelCom_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelCom;
            this.ClientSize = new System.Drawing.Size(830, 501);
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
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectGoodsForm2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "标签打印-选择商品";
            this.Load += new System.EventHandler(this.SelectGoodsPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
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
        /// <summary>
        /// These column fields share their names with the SQL aliases, and installParentGridRow
        /// reads cells by these names in both grids.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn specId;
        private System.Windows.Forms.DataGridViewTextBoxColumn weightFlag;
        private System.Windows.Forms.DataGridViewTextBoxColumn weightWay;
        private System.Windows.Forms.DataGridViewTextBoxColumn productId;
        private System.Windows.Forms.DataGridViewTextBoxColumn barCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn subNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn productName;
        private System.Windows.Forms.DataGridViewTextBoxColumn shortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn specification;
        private System.Windows.Forms.DataGridViewTextBoxColumn unitName;
        private System.Windows.Forms.DataGridViewTextBoxColumn salePrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn vipPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn brandName;
        private System.Windows.Forms.DataGridViewTextBoxColumn productArea;
    }
}
