/*
 * Fills and navigates a product grid for label printing. When a cell's editor closes, a barcode is
 * matched against the selected store's product list and the row is filled with names, prices and a
 * print count. Leaving the print count moves on to the next row, or appends an empty one. Click
 * and begin-edit handlers share the editingCell field so a click can cancel a stale edit before
 * opening a new one. A paint handler draws millimetre rulers on a panel, mouse handlers drag a
 * picture box using shared flag and position fields, a button opens a download form, and Dispose
 * releases the form's components.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors.DateTimeAdv;
using EPOS.Entity;
using EPOS.Template.Forms;
using LabelPrinterV3.Utils;
using DevComponents.DotNetBar.Controls;
using EPOS.Core;
using NLog;
using EPOS.Common;
using EPOS.Common.Utils;
using Image = System.Drawing.Image;

namespace LabelPrinterV3
{
    public partial class MainForm : BaseForm
    {
        #region 初始化

        /// <summary>
        /// Runs when a grid cell leaves edit mode and branches on the column's Name. Exceptions are
        /// logged instead of rethrown, so a failed lookup leaves the grid usable.
        /// </summary>
        private void GridProduct_CloseEdit(object sender, DevComponents.DotNetBar.SuperGrid.GridCloseEditEventArgs e)
        {
            logger.Info("GridProduct_CloseEdit---》begin");
            try
            {
                var cell = e.GridCell;
                var gridRow = e.GridCell.GridRow;
                // The early returns here and below leave the method before the closing "end" log
                // line is written.
                if (gridRow == null)
                {
                    return;
                }
                logger.Info("GridProduct_CloseEdit-name--》<{0}>", cell.GridColumn.Name);
                string columnName = cell.GridColumn.Name;
                switch (columnName)
                {
                    case "PrintNum":
                        {
                            // RowIndex is zero-based, so adding 1 gives the row beneath. For
                            // example, leaving PrintNum on row 2 inspects row 3.
                            var thisRowIndex = gridRow.RowIndex + 1;
                            GridPanel hPanel = this.gridProduct.PrimaryGrid;
                            GridRow nextRow = hPanel.Rows.Count > thisRowIndex ? hPanel.Rows[thisRowIndex] as GridRow : null;
                            // A missing next row, or one with no product in its Tag, counts as the
                            // end of the list, so an empty row is appended. Otherwise the next
                            // row's index is stored in nowActiveRowIndex.
                            if (nextRow == null || nextRow.Tag == null)
                            {
                                AddEmptyRow();
                                break;
                            }
                            nowActiveRowIndex = thisRowIndex;
                            break;
                        }
                    case "BarCode":
                        {
                            var barCode = e.GridCell.Value.ToString().Trim();
                            // The store's product list is fetched on every barcode edit. As used
                            // here, Item1 is the success flag and Item3 holds the product list.
                            var data = StoreProductUtils.Instance.GetStoreProductList(selectedStoreId);
                            if (!data.Item1)
                            {
                                ShowToastNotify(this, "获取商品失败");
                                return;
                            }
                            List<ProductExt> proList = data.Item3;
                            List<ProductExt> list = null;
                            //解析条形码，获取商品
                            if (!string.IsNullOrEmpty(barCode))
                            {
                                // Matching is an exact, case-sensitive string comparison. A blank
                                // barcode skips the search and leaves list null, which leads to
                                // the clearing branch below.
                                list = proList.FindAll(pro => pro.BarCode.Equals(barCode));
                            }


                            var hPanel = this.gridProduct.PrimaryGrid;

                            // When nothing matches, every product column is blanked and ValidDays
                            // is set to 0. The Tag is cleared so the PrintNum step and the
                            // duplicate check treat this row as empty.
                            if (list == null || list.Count == 0)
                            {
                                cell.GridRow.Cells["BarCode"].Value = string.Empty;
                                cell.GridRow.Cells["Name"].Value = string.Empty;
                                cell.GridRow.Cells["SubNo"].Value = string.Empty;
                                cell.GridRow.Cells["SpecName"].Value = string.Empty;
                                cell.GridRow.Cells["UnitName"].Value = string.Empty;
                                cell.GridRow.Cells["ShortName"].Value = string.Empty;
                                cell.GridRow.Cells["ValidDays"].Value = 0;
                                cell.GridRow.Cells["BrandName"].Value = string.Empty;
                                cell.GridRow.Cells["SupplierNo"].Value = string.Empty;
                                cell.GridRow.Cells["SupplierName"].Value = string.Empty;
                                cell.GridRow.Cells["ProductArea"].Value = string.Empty;
                                cell.GridRow.Cells["SalePrice"].Value = string.Empty;
                                cell.GridRow.Cells["VipPrice"].Value = string.Empty;
                                cell.GridRow.Cells["VipPrice2"].Value = string.Empty;
                                cell.GridRow.Cells["VipPrice3"].Value = string.Empty;
                                cell.GridRow.Cells["VipPrice4"].Value = string.Empty;
                                cell.GridRow.Cells["SpecialPrice"].Value = string.Empty;
                                cell.GridRow.Cells["SpecialPriceLimitDateDesc"].Value = string.Empty;
                                cell.GridRow.Cells["UnitName"].Value = string.Empty;
                                cell.GridRow.Tag = null;

                                // A warning is shown only for a non-blank barcode that was not
                                // found. The editor then reopens so the user can scan again right
                                // away.
                                if (!string.IsNullOrEmpty(barCode))
                                {
                                    ShowToastNotify(this, string.Format("[{0}]商品不存在", barCode));
                                    cell.BeginEdit(true);
                                }
                                return;
                            }
                            // Exactly one match fills the row. More than one match goes to the
                            // chooser in the else-if below. The match is filled only after stock
                            // and promotion data are applied to the list.
                            if (list != null && list.Count == 1)
                            {
                                // Both calls run on the matched list before proExt's fields are
                                // copied into cells. Any values they set on the item are therefore
                                // what the row shows.
                                GetStockQuantity(list);
                                CalculatePromotionProducts(list, selectedStoreId);
                                /*判断商品是否被添加过，添加过就提示*/
                                ProductExt proExt = list[0];
                                if (gridProduct.PrimaryGrid.Rows != null && gridProduct.PrimaryGrid.Rows.Count > 0)
                                {

                                    #region 判断是否重复
                                    // If another row already holds the same SpecId, the outcome
                                    // depends on the active row's product. When that product has
                                    // the same SpecId, the handler returns with no message and no
                                    // change. Otherwise the user is told the product already
                                    // exists and the barcode editor reopens.
                                    ProductExt curRowProduct = hPanel.ActiveRow.Tag as ProductExt;
                                    foreach (GridRow row in gridProduct.PrimaryGrid.Rows)
                                    {
                                        // The edited row is skipped, so a product is only ever
                                        // compared against the other rows.
                                        if (row.Equals(cell.GridRow)) continue;
                                        ProductExt tmp = row.Tag as ProductExt;
                                        if (tmp != null && tmp.SpecId == proExt.SpecId)
                                        {
                                            //编辑当行
                                            if (curRowProduct != null && curRowProduct.SpecId == tmp.SpecId)
                                            {
                                                return;
                                            }
                                            else
                                            {
                                                ShowToastNotify(this, $"[{proExt.BarCode}]{proExt.Name}已存在");
                                                cell.BeginEdit(true);
                                                return;
                                            }
                                        }
                                    }
                                    #endregion

                                    cell.GridRow.Cells["BarCode"].Value = proExt.BarCode;
                                    cell.GridRow.Cells["Name"].Value = proExt.Name;
                                    cell.GridRow.Cells["SubNo"].Value = proExt.SubNo;
                                    cell.GridRow.Cells["SpecName"].Value = proExt.SpecName;
                                    cell.GridRow.Cells["UnitName"].Value = proExt.UnitName;
                                    cell.GridRow.Cells["ShortName"].Value = proExt.ShortName;
                                    cell.GridRow.Cells["ValidDays"].Value = proExt.ValidDays;
                                    cell.GridRow.Cells["BrandName"].Value = proExt.BrandName;
                                    cell.GridRow.Cells["SupplierNo"].Value = proExt.SupplierNo;
                                    cell.GridRow.Cells["SupplierName"].Value = proExt.SupplierName;
                                    cell.GridRow.Cells["ProductArea"].Value = proExt.ProductArea;

                                    cell.GridRow.Cells["SpecialPriceLimitDateDesc"].Value = proExt.SpecialPriceLimitDateDesc;


                                    // The print count defaults to the stock quantity, with a floor
                                    // of 1. For example, stock 12 gives 12 labels, while stock 0
                                    // or -3 gives 1.
                                    decimal stockQuantity = proExt.StockQuantity > 0 ? proExt.StockQuantity : 1;
                                    cell.GridRow.Cells["PrintNum"].Value = stockQuantity;

                                    var weightFlag = StringUtils.GetInt(proExt.WeightFlag);
                                    var weightWay = StringUtils.GetInt(proExt.WeightWay);

                                    // Halving applies only when cbxWeightJinPrice is checked and
                                    // the product has WeightFlag 1 and WeightWay 1. In that case
                                    // every price is halved and rounded to two places, and the
                                    // unit comes from cmbUnit. For example, SalePrice 25.98
                                    // becomes 12.99.
                                    if (cbxWeightJinPrice.Checked && weightFlag == 1 && weightWay == 1)
                                    {
                                        cell.GridRow.Cells["SalePrice"].Value = (proExt.SalePrice / 2).ToRound(2);
                                        cell.GridRow.Cells["VipPrice"].Value = (proExt.VipPrice / 2).ToRound(2);
                                        cell.GridRow.Cells["VipPrice2"].Value = (proExt.VipPrice2 / 2).ToRound(2);
                                        cell.GridRow.Cells["VipPrice3"].Value = (proExt.VipPrice3 / 2).ToRound(2);
                                        cell.GridRow.Cells["VipPrice4"].Value = (proExt.VipPrice4 / 2).ToRound(2);
                                        cell.GridRow.Cells["SpecialPrice"].Value = (proExt.SpecialPrice / 2).ToRound(2);
                                        cell.GridRow.Cells["UnitName"].Value = cmbUnit.SelectedValue.ToString();

                                    }
                                    else
                                    {
                                        // Otherwise the prices are copied as stored, rounded to
                                        // two places, and the product's own unit is used.
                                        cell.GridRow.Cells["SalePrice"].Value = proExt.SalePrice.ToRound(2);
                                        cell.GridRow.Cells["VipPrice"].Value = proExt.VipPrice.ToRound(2);
                                        cell.GridRow.Cells["VipPrice2"].Value = proExt.VipPrice2.ToRound(2);
                                        cell.GridRow.Cells["VipPrice3"].Value = proExt.VipPrice3.ToRound(2);
                                        cell.GridRow.Cells["VipPrice4"].Value = proExt.VipPrice4.ToRound(2);
                                        cell.GridRow.Cells["SpecialPrice"].Value = proExt.SpecialPrice.ToRound(2);
                                        cell.GridRow.Cells["UnitName"].Value = proExt.UnitName;
                                    }


                                    // The Tag holding the product is what marks a row as filled,
                                    // both in the duplicate scan and in the PrintNum next-row
                                    // check.
                                    cell.GridRow.Tag = proExt;
                                }
                            }
                            else if (gridProduct.Focused)
                            {
                                // With several matches and the grid focused, a modeless
                                // SelectGoodsForm opens, filtered by the scanned barcode. The
                                // accept handler is attached before Show, and RefreshUi runs after
                                // it. nowActiveRowIndex keeps the row the chosen product belongs
                                // to.
                                var form = new SelectGoodsForm() { WeightJinPrice = cbxWeightJinPrice.Checked };
                                form.SelectGoodsAccept += SelectGoodsForm_SelectGoodsAccept;
                                form.Show(this);
                                form.RefreshUi(selectedStoreId, false, string.Empty, true, false, barCode);
                                nowActiveRowIndex = cell.GridRow.Index;
                            }

                            // After a filled row, focus moves forward. With cbxSelectNextRow
                            // checked, an empty row is appended. Otherwise the PrintNum editor
                            // opens so the label count can be typed.
                            if (cell.GridRow.Tag != null && gridProduct.Focused)
                            {
                                if (cbxSelectNextRow.Checked)
                                {
                                    AddEmptyRow();
                                }
                                else
                                {
                                    var printNumCell = cell.GridRow.Cells["PrintNum"];
                                    if (printNumCell != null)
                                    {
                                        printNumCell.BeginEdit(true);
                                    }
                                }
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "closeEdit发生异常");
            }
            logger.Info("GridProduct_CloseEdit---》end");
        }



        private void GridProduct_RowActivated(object sender, DevComponents.DotNetBar.SuperGrid.GridRowActivatedEventArgs e)
        {
            logger.Info("GridProduct_RowActivated---》begin");
            try
            {
                var gridRow = (e.GridPanel.ActiveRow as GridRow);
                if (gridRow != null)
                {
                    var tag = gridRow.Tag;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "新增行默认选中发生异常");
            }
            logger.Info("GridProduct_RowActivated---》end");
        }


        /// <summary>
        /// Any cell still in edit mode, as recorded by gridProduct_BeginEdit, is cancelled before
        /// the clicked cell's editor opens. This keeps a scanner's input from going into an editor
        /// that never closed.
        /// </summary>
        private void gridProduct_CellClick(object sender, DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs e)
        {
            logger.Info("gridProduct_CellClick---》begin");
            try
            {
                /*******遇到扫码连续打印，变成编辑中，扫码无任何反应**/
                if (editingCell != null && editingCell.IsEditorCell)
                {
                    editingCell.CancelEdit();
                }
                e.GridCell.BeginEdit(true);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "鼠标click的同时有其他正在编辑就会导致有这样的问题");
            }
            logger.Info("gridProduct_CellClick---》end");
        }

        private void gridProduct_BeginEdit(object sender, DevComponents.DotNetBar.SuperGrid.GridEditEventArgs e)
        {

            // The field keeps the last cell that entered edit mode. Only gridProduct_CellClick
            // reads it, to cancel that edit.
            editingCell = e.GridCell;
        }

        /// <summary>
        /// 延时单位选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPrintDelaySelectedIndexChanged(object sender, EventArgs e)
        {
            // Every change of the delay unit is saved at once as the default setting.
            SaveDefaultSetting();
        }
        /// <summary>
        /// 标尺绘制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPanelEx4Paint(object sender, PaintEventArgs e)
        {
            // Rulers are drawn outward from the panel's padding corner, with one tick per
            // millimetre of pixels. Every 10th tick is 20 px long and carries a centimetre number,
            // every 5th is 15 px, and the rest are 5 px.
            using (Pen pen = new Pen(Color.Black))
            {
                using (Font font = new Font("Arial", 8))
                {
                    int i = 0;
                    int width = this.panelEx4.Width;
                    //负边距也在这里计算行
                    int start = this.panelEx4.Padding.Left;
                    int startTop = this.panelEx4.Padding.Top;
                    // The step is the pixel width of one millimetre, so tick spacing follows the
                    // screen DPI through DpiUtils.
                    int millimeters = DpiUtils.MillimetersToPixelsWidth(1);//1毫米一个尺寸
                    for (int j = 0; j < width; j += millimeters)
                    {
                        int height = 20;
                        if (i % 10 == 0)
                        {
                            height = 20;
                            string num = (i / 10).ToString();
                            // The label is shifted left of its tick by about its own width plus 3
                            // px. For example, "1" with a font height of 14 gives numLen 7, so the
                            // text starts 10 px left of the tick and 23 px above the padding top.
                            int numLen = num.Length * font.Height / 2;
                            using (SolidBrush brush = new SolidBrush(Color.Black))
                            {
                                e.Graphics.DrawString(num, font, brush, start + j - numLen - 3, startTop - height - 3);
                            }
                        }
                        else if (i % 5 == 0)
                        {
                            height = 15;
                        }
                        else
                        {
                            height = 5;
                        }
                        // Each tick runs from the padding top upward by its height, so the top
                        // ruler sits inside the top padding.
                        e.Graphics.DrawLine(pen, start + j, startTop - height, start + j, startTop);
                        i++;
                    }

                    int i1 = 0;
                    int height1 = this.panelEx4.Height;
                    // The left ruler repeats the same 20/15/5 px pattern down the panel's height.
                    // Its numbers are drawn 23 px left of the padding edge, level with their tick.
                    for (int j = 0; j < height1; j += millimeters)
                    {
                        int height = 20;
                        if (i1 % 10 == 0)
                        {
                            height = 20;
                            string num = (i1 / 10).ToString();
                            int numLen = num.Length * font.Height / 2;
                            using (SolidBrush brush = new SolidBrush(Color.Black))
                            {
                                e.Graphics.DrawString(num, font, brush, start - height - 3, startTop + j);
                            }
                        }
                        else if (i1 % 5 == 0)
                        {
                            height = 15;
                        }
                        else
                        {
                            height = 5;
                        }
                        // Horizontal ticks end at the padding's left edge, so the ruler occupies
                        // the left padding.
                        e.Graphics.DrawLine(pen, start - height, startTop + j, start, startTop + j);
                        i1++;
                    }
                }
            }
        }
        private void gridProduct_RowAdded(object sender, GridRowAddedEventArgs e)
        {
        }
        #endregion        

        /// <summary>
        /// Starts a drag and records the press point in the picture box's own coordinates.
        /// </summary>
        private void itemSubNoCom_MouseDown(object sender, MouseEventArgs e)
        {
            Move_Flag = true;
            x_Pos = e.X;
            y_Pos = e.Y;
        }

        /// <summary>
        /// Mouse coordinates are relative to the moving box, so each move shifts it by the cursor's
        /// offset from the grab point. Left and Top are clamped to at least 1 so the box stays
        /// inside its parent's top-left edge.
        /// </summary>
        private void itemSubNoCom_MouseMove(object sender, MouseEventArgs e)
        {
            if (Move_Flag)
            {
                PictureBox picture = sender as PictureBox;
                picture.Left += (e.X - x_Pos);
                if (picture.Left < 1)
                    picture.Left = 1;
                picture.Top += (e.Y - y_Pos);
                if (picture.Top < 1)
                    picture.Top = 1;
            }
        }

        private void itemSubNoCom_MouseUp(object sender, MouseEventArgs e)
        {
            // Clearing the flag ends the drag, and later moves are ignored until the next press.
            Move_Flag = false;
        }

        /// <summary>
        /// Sets the global Online flag before the download form opens. The form is shown through
        /// the TransparentForm helper, with this form and its containing form passed as owners.
        /// </summary>
        private void buttonX2_Click(object sender, EventArgs e)
        {
            //是否联网
            Global.Instance.Online = true;

            var form = new DownloadForm();
            TransparentForm.CreateInstrance()
                .ShowForm(this,
                FindForm(), FindForm(), form, 0.800000011920929, null, null, null, null, "#000000");
        }


        /// <summary>
        /// Designer components are released only on an explicit dispose, never during finalization.
        /// The base form then disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
