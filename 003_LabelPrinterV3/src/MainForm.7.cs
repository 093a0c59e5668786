/*
 * Handles the label-printing main form: dragging the barcode element, loading a .tem template into
 * the settings controls and design panel, painting a preview of the active grid row's label,
 * resizing the barcode elements, printing pre-rendered page bitmaps, and adding chosen products to
 * the product grid. The preview and printing both start from GetPrinterTemplate(true) and
 * GetPrinterObject. The preview draws element by element onto the panel, while printing renders
 * every page once on the first PrintPage call and then hands out one bitmap per page, with
 * currentPrint and prepareBitmap reset at BeginPrint and EndPrint. Adding products reads stock
 * first, then promotions, then builds the grid rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BarcodeLib;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using EPOS.Common;
using EPOS.Common.Transport;
using EPOS.Printer;
using Newtonsoft.Json.Linq;
using NLog;
using LabelPrinterV3.Dto;
using LabelPrinterV3.Entity;
using LabelPrinterV3.Utils;
using ZXing;
using EPOS.Entity;
using EPOS.Common.Utils;
using System.Net.Sockets;
using DevComponents.DotNetBar.Controls;
using System.Net.NetworkInformation;

namespace LabelPrinterV3
{
    public partial class MainForm : BaseForm
    {
        private void itemBarCodeCom_MouseMove(object sender, MouseEventArgs e)
        {
            // Dragging happens only while MoveFlag is set. e.X and e.Y are relative to the
            // control, so the shift is the distance from the grab point xPos/yPos. For example,
            // xPos 10 and e.X 15 move the control 5 pixels right.
            if (this.MoveFlag)
            {
                this.itemBarCodeCom.Left += (e.X - xPos);// 当鼠标左键按下的时候随着鼠标移动而移动
                // Left and Top are clamped to at least 1, so the element can't be dragged past the
                // panel's left or top edge. The right and bottom edges are not clamped.
                if (this.itemBarCodeCom.Left < 1)
                {
                    this.itemBarCodeCom.Left = 1;
                }

                this.itemBarCodeCom.Top += (e.Y - yPos);// 当鼠标左键按下的时候随着鼠标移动而移动
                if (this.itemBarCodeCom.Top < 1)
                {
                    this.itemBarCodeCom.Top = 1;
                }
            }
        }

        private void SelectLabelTemplateCom_Click(object sender, EventArgs e)
        {
            var openFile = new OpenFileDialog();
            openFile.Filter = @" tem files(*.tem)|*.tem";
            openFile.RestoreDirectory = true;

            // DEFAULT_TEM_PATH is resolved under the application's base directory and created when
            // missing, so the dialog can always open there.
            var emptyPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DEFAULT_TEM_PATH);
            if (!Directory.Exists(emptyPath))
            {
                Directory.CreateDirectory(emptyPath);
            }

            openFile.InitialDirectory = emptyPath;
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                string fileName = openFile.FileName;
                // This path is what SaveTemplateCom_Click later hands to SaveTem.
                _currentOpenTem = fileName;

                var fileSuffix = Path.GetExtension(fileName);
                // The comparison ignores case, so a file ending in ".TEM" that the dialog lists is
                // accepted too.
                if (!new[] { ".tem" }.Contains(fileSuffix.ToLowerInvariant()))
                {
                    MessageBox.Show("请选择模板文件，仅能选择后缀为tem的文件！");
                    return;
                }

                // The whole file is read as one JSON string. An empty file is reported and nothing
                // on the form changes.
                var temJson = File.ReadAllText(fileName);
                if (!string.IsNullOrEmpty(temJson))
                {
                    // DrawTemplate catches and reports its own errors, so the two following lines
                    // still run when the restore fails.
                    DrawTemplate(temJson);
                    last_select_template = fileName;
                    //保存默认设置
                    SaveDefaultSetting();
                }
                else
                {
                    MessageBox.Show("空文件，加载失败!");
                }
            }
        }
        /// <summary>
        /// 还原模板
        /// </summary>
        /// <param name="temJson"></param>
        private void DrawTemplate(string temJson)
        {
            try
            {
                // Control carries the label settings and ContentList carries the element
                // positions, text and fonts. Any failure here, including a null Control or
                // ContentList, lands in the catch below, which logs it and shows a message.
                var controller =
                    EPOS.Common.Utils.JsonUtils.Deserialize<PrinterTemplate>(temJson);
                var control = controller.Control;


                // FindString returns the first item whose text starts with the value, ignoring
                // case, or -1 when none matches. In that case the first label type is selected.
                var findString = cbxLabelType.FindString(control.LabelType.ToString());
                cbxLabelType.SelectedIndex = findString < 0 ? 0 : findString;

                // Setting a NumericUpDown Value outside its Minimum..Maximum throws
                // ArgumentOutOfRangeException, so a template with out-of-range sizes stops the
                // restore at that point. Changing these values also raises their ValueChanged
                // handlers, which refresh the design panel or resize the barcode elements.
                labelWidthCom.Value = control.BqWidth;
                labelHeightCom.Value = control.BqHeight;
                barcodeLineWidthCom.Value = control.BarcodeLineWidth;
                barcodeHeightCom.Value = control.BarcodeHeight;
                labelColumnNumCom.Value = control.LabelColumnNum;
                labelColumnLengthCom.Value = control.LabelColumnLength;
                labelRowLengthCom.Value = control.LabelRowLength;
                //元素上边距
                labelTopPaddingCom.Value = control.TopPadding;
                //元素左边距
                labelLeftPaddingCom.Value = control.LeftPadding;
                //打印
                cbxPrintBorder.Checked = control.PrintBorder;
                chxProNameNewLine.Checked = control.ProductNameNewLine;
                // rec keeps the label size in design-panel pixels. previewPanel_Paint divides the
                // preview width by rec.Width to scale element positions, so rec must be set before
                // the preview paints.
                int Width = DpiUtils.MillimetersToPixelsWidth(Convert.ToDouble(labelWidthCom.Value));
                int Height = DpiUtils.MillimetersToPixelsWidth(Convert.ToDouble(labelHeightCom.Value));
                rec = new Rectangle(0, 0, Width, Height);
                //还原元素
                foreach (var p in controller.ContentList)
                {
                    // The search looks only at direct children of the design panel, matched by
                    // Name. Template entries with no matching control are skipped silently, and
                    // only the first match is updated.
                    var foundControls = labelDesignPanel.Controls.Find(p.Name, false);
                    if (foundControls.Length > 0)
                    {
                        var lbl = foundControls[0];
                        lbl.SetBounds(p.X, p.Y, p.Width, p.Height);
                        lbl.Text = p.Text;
                        var fontEn = p.Font;
                        // A new System.Drawing.Font is rebuilt from the stored family, size,
                        // style, unit, charset and vertical flag.
                        Font font = new Font(fontEn.FamilyName, fontEn.EmSize, fontEn.Style, fontEn.Unit,
                            fontEn.GdiCharSet,
                            fontEn.GdiVerticalFont);
                        lbl.Font = font;
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "模板还原异常");
                MessageBox.Show("模板还原异常");
            }
        }

        private void previewPanel_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // The preview shows one label for the active grid row. pageIndex and numRow stay
                // at 1, so every (pageIndex - 1) and (numRow - 1) term below is zero and only the
                // first label cell is drawn.
                var printerTemplate = GetPrinterTemplate(true);
                var printerObject = GetPrinterObject();
                var barHeight = printerTemplate.Control.BarcodeHeight;
                var top = printerTemplate.Control.TopPadding;
                var left = printerTemplate.Control.LeftPadding;
                var dpi = printerObject.Dpi;
                var bqxz = printerObject.Bqxz;
                var labelHeight = printerTemplate.Control.BqHeight;
                var labelWidth = printerTemplate.Control.BqWidth;
                var rowLength = printerTemplate.Control.LabelRowLength;
                var columnLength = printerTemplate.Control.LabelColumnLength;
                var columnNum = printerTemplate.Control.LabelColumnNum;
                // Sizes from the template are in millimetres and go through MM2in100 before
                // drawing. heightPedding is a fixed 1 mm gap, and widthPedding comes from the
                // template's LabelRowLength.
                var heightPedding = MM2in100(1);
                var widthPedding = MM2in100(rowLength);
                var printBorder = printerTemplate.Control.PrintBorder;
                var widthShaow = MM2in100(labelWidth);
                var heightShaow = MM2in100(labelHeight);
                var printLeft = MM2in100(left);
                var printTop = MM2in100(top);
                //打印几张
                int pageIndex = 1;
                int numRow = 1;
                var barcodeFormat = BarcodeFormat.CODE_128;
                // When parsing fails, Enum.TryParse overwrites the CODE_128 initializer with the
                // enum's default value. The SubNo and SpecCode branches below differ: they
                // explicitly re-assign CODE_128 on failure.
                Enum.TryParse(printerObject.BarcodeFormat, out barcodeFormat);
                Convert2TscBarcode(barcodeFormat);

                var barcodeFormat8 = BarcodeFormat.CODE_128;
                Enum.TryParse(printerObject.BarcodeFormat8, out barcodeFormat8);
                Convert2TscBarcode(barcodeFormat8);

                var barcodeFormat13 = BarcodeFormat.CODE_128;
                Enum.TryParse(printerObject.BarcodeFormat13, out barcodeFormat13);
                Convert2TscBarcode(barcodeFormat13);

                var BarcodeLineWidth = printerTemplate.Control.BarcodeLineWidth;
                // Nothing is drawn when no row is active or the active row carries no ProductExt
                // in its Tag.
                var activeRow = gridProduct.PrimaryGrid.ActiveRow as GridRow;
                if (activeRow == null)
                {
                    return;
                }

                var rowDataDictionary = new Hashtable();
                var printProduct = activeRow.Tag as ProductExt;
                if (printProduct == null)
                {
                    return;
                }

                // When allParam is empty, rowDataDictionary stays empty. Every placeholder lookup
                // below then returns null, so barcodes are skipped and text keeps its #...#
                // markers.
                foreach (String param in allParam)
                {
                    rowDataDictionary = GetPrintProductMapData(activeRow, printProduct);
                }

              
                var labelWidthCOItem = rec.Width;
                //打印图片的放大倍数，原先每mm是等于3.xx个像素，现在需要放大到，50pixel
                var ratio = widthShaow / (double)labelWidthCOItem;
                // The loop below writes replaced placeholder text into the Text of this list's
                // items.
                var itemControl = EPOS.Common.Utils.ObjectUtils.Copy<List<LabelPrinterV3.Entity.PrinterContent>>(printerTemplate.ContentList);
                int prewidth = (int)labelWidthCom.Value;
                int preheight = (int)labelHeightCom.Value;
                Graphics g = e.Graphics;


                #region 移动绘制坐标系
                // The origin is translated before rotating so the rotated label lands in the
                // visible area. For example, at 90 the origin moves right by the label height and
                // then the axes turn 90 degrees clockwise. Any other positive angle rotates
                // without a translation.
                if (bqxz > 0)
                {
                    switch (bqxz)
                    {
                        case 90:
                            e.Graphics.TranslateTransform(heightShaow, 0);
                            break;
                        case 180:
                            e.Graphics.TranslateTransform(widthShaow, heightShaow);
                            break;
                        case 270:
                            e.Graphics.TranslateTransform(0, widthShaow);
                            break;
                        default:
                            //无摆放
                            break;
                    }

                    e.Graphics.RotateTransform(bqxz);
                }
                #endregion 移动绘制坐标系

                #region 打印外边距
                if (printBorder)
                {
                    // With pageIndex and numRow at 1, left2 and top2 come out 0 in every case, so
                    // the border starts at the origin.
                    int left2 = (widthShaow + heightPedding) * (pageIndex - 1);
                    int top2 = (heightShaow + widthPedding) * (numRow - 1);
                    if (bqxz > 0)
                    {
                        switch (bqxz)
                        {
                            case 90: //向右旋转90
                                top2 = (heightShaow * (pageIndex - 1) + widthPedding * (pageIndex - 1)) * -1;
                                left2 = (widthShaow * (numRow - 1) + heightPedding * (numRow - 1));
                                break;
                            case 180: //向右旋转180
                                left2 *= -1;
                                top2 *= -1;
                                break;
                            case 270: //向右旋转270°
                                top2 = (heightShaow * (pageIndex - 1) + widthPedding * (pageIndex - 1));
                                left2 = (widthShaow * (numRow - 1) + heightPedding * (numRow - 1)) * -1;
                                break;
                            default:
                                //无摆放
                                break;
                        }
                    }

                    using (Pen pen = new Pen(Color.Black))
                    {
                        // DrawRectangle covers width + 1 by height + 1 pixels, so subtracting 1
                        // keeps the border inside the label's width and height.
                        e.Graphics.DrawRectangle(
                            pen, new Rectangle(left2, top2, widthShaow - 1,
                                heightShaow - 1));
                    }
                }
                #endregion 打印外边距

                foreach (var content in itemControl)
                {
                    var printItem = content;
                    // The rotated positions from the switch below are used only by the three
                    // barcode branches. The text branch recomputes printX and printY from this
                    // unrotated formula.
                    int printX = (int)((printItem.X * ratio) + ((widthShaow + heightPedding) * (pageIndex - 1)));
                    int printY = (int)((printItem.Y * ratio) + ((heightShaow + widthPedding) * (numRow - 1)));
                    //横向摆放
                    if (bqxz > 0)
                    {
                        switch (bqxz)
                        {
                            case 90: //向右旋转90->向下摆放
                                // The 90 and 270 cases use the raw design X and Y without the
                                // ratio. With both indexes at 1, the 270 case gives printX = 2 *
                                // X, so X = 30 yields 60, and printY = Y.
                                printX = printItem.X + (numRow - 1) * widthShaow + widthPedding * (numRow - 1);
                                printY = printItem.Y - (pageIndex - 1) * heightShaow -
                                         heightPedding * (pageIndex - 1);
                                break;
                            case 180: //向右旋转180->反方向摆放
                                // With both indexes at 1, the 180 case gives printX = widthPedding
                                // - X * ratio and printY = 2 * Y - Y * ratio.
                                printX *= -1;
                                printX += widthPedding;
                                printY = (printY - printItem.Y * 2) * -1;
                                break;
                            case 270: //向右旋转270° ->向上摆放
                                printX = printItem.X -
                                         (numRow - 1) * widthShaow -
                                         widthPedding * (numRow - 1) +
                                         printItem.X;
                                printY = printItem.Y + (pageIndex - 1) * heightShaow +
                                         heightPedding * (pageIndex - 1);
                                break;
                            default:
                                //无摆放
                                break;
                        }

                    }
                    if (content.Name == "itemBarCodeCom")
                    {
                        var v = Convert.ToString(rowDataDictionary["#BarCode#"]);
                        if (!string.IsNullOrEmpty(v))
                        {
                            // The image size is the barcode height in printer dots plus 24 dots,
                            // converted to screen pixels at the printer dpi. The same value is
                            // used for both the width and the height. For example, a height of 40
                            // becomes 64 dots before conversion.
                            int barCodeImgWidth = DpiUtils.DotsToPixels((int)barHeight + 24, dpi);

                            BarcodeLib.TYPE encoderType;
                            // The data length picks the printer setting. An 8-character code uses
                            // BarcodeFormat8, a 13-character code uses BarcodeFormat13, and any
                            // other length uses BarcodeFormat. For example, a 13-digit EAN value
                            // uses BarcodeFormat13.
                            switch (v.Length)
                            {
                                case 8:
                                    encoderType = ZxingCode2BacodeType(barcodeFormat8);
                                    break;
                                case 13:
                                    encoderType = ZxingCode2BacodeType(barcodeFormat13);
                                    break;
                                default:
                                    encoderType = ZxingCode2BacodeType(barcodeFormat);
                                    break;
                            }
                            using (Barcode barcode = new Barcode())
                            {
                                barcode.BackColor = Color.White;
                                barcode.ForeColor = Color.Black;
                                // IncludeLabel with AlternateLabel set to the data prints the
                                // code's text under the bars, centred.
                                barcode.IncludeLabel = true;
                                barcode.Alignment = AlignmentPositions.LEFT;
                                barcode.LabelPosition = LabelPositions.BOTTOMCENTER;
                                barcode.ImageFormat = ImageFormat.Jpeg;
                                System.Drawing.Font font2 = new System.Drawing.Font("verdana", 8);
                                barcode.LabelFont = font2;
                                barcode.Height = barCodeImgWidth;
                                barcode.Width = barCodeImgWidth;
                                barcode.BarWidth = (int)BarcodeLineWidth;
                                barcode.RawData = v;
                                barcode.AlternateLabel = v;
                                // ZxingCode2BacodeType maps the ZXing format to a BarcodeLib type.
                                // The image is drawn at the computed position and then disposed,
                                // along with its label font.
                                Image img = barcode.Encode(encoderType, v);
                                e.Graphics.DrawImage(img, new Point(printX, printY));
                                img.Dispose();
                                font2.Dispose();
                            }
                        }
                    }

                    else if (content.Name == "itemSubNoCom")
                    {

                        // SubNo is drawn with ZXing in the printer's main format, which may be a
                        // 2D symbol. When the content can't be encoded in that format, Write
                        // throws; the error is only logged, and the remaining elements still draw.
                        var v = Convert.ToString(rowDataDictionary["#SubNo#"]);
                        if (!string.IsNullOrEmpty(v))
                        {

                            BarcodeFormat format = BarcodeFormat.CODE_128;
                            if (!Enum.TryParse(printerObject.BarcodeFormat, out format))
                            {
                                format = BarcodeFormat.CODE_128;
                            }
                            // This uses the same dots + 24 sizing as the BarcodeLib branch, so all
                            // three barcode elements share one square size.
                            int barCodeImgWidth = DpiUtils.DotsToPixels((int)barHeight + 24, dpi);
                            BarcodeWriter barcodeWriter = new BarcodeWriter
                            {
                                Format = format,
                                Options = new ZXing.Common.EncodingOptions()
                                {
                                    Width = barCodeImgWidth,
                                    Height = barCodeImgWidth,
                                    Margin = 2
                                }
                            };//format可以决定条码或二维码
                            try
                            {
                                using (Bitmap img = barcodeWriter.Write(v))
                                {
                                    g.DrawImage(img, new System.Drawing.Point(printX, printY));
                                }
                            }
                            catch (Exception ex)
                            {
                                logger.Error(ex, "绘制条码异常");
                            }
                        }
                    }

                    else if (content.Name == "itemSpecCodeCom")
                    {
                        // SpecCode is handled exactly like SubNo, reading the #SpecCode# value
                        // instead.
                        var v = Convert.ToString(rowDataDictionary["#SpecCode#"]);
                        if (!string.IsNullOrEmpty(v))
                        {
                            BarcodeFormat format = BarcodeFormat.CODE_128;
                            if (!Enum.TryParse(printerObject.BarcodeFormat, out format))
                            {
                                format = BarcodeFormat.CODE_128;
                            }
                            int barCodeImgWidth = DpiUtils.DotsToPixels((int)barHeight + 24, dpi);
                            BarcodeWriter barcodeWriter = new BarcodeWriter
                            {
                                Format = format,
                                Options = new ZXing.Common.EncodingOptions()
                                {
                                    Width = barCodeImgWidth,
                                    Height = barCodeImgWidth,
                                    Margin = 2
                                }
                            };//format可以决定条码或二维码
                            try
                            {
                                using (Bitmap img = barcodeWriter.Write(v))
                                {
                                    g.DrawImage(img, new System.Drawing.Point(printX, printY));
                                }
                            }
                            catch (Exception ex)
                            {
                                logger.Error(ex, "绘制条码异常");
                            }
                        }
                    }

                    else
                    {
                        //正则表达式提取需要替换的数据
                        MatchCollection items = Regex.Matches(content.Text, "#(.*?)#");
                        // The lazy pattern makes each #...# pair its own match, including the #
                        // signs. For example, "#Name# #SalePrice#" yields two keys. allParamTable
                        // may map a match to another key before the row lookup. Replace swaps
                        // every occurrence of that marker, a null value becomes an empty string,
                        // and unknown keys stay as written.
                        for (int itemIndex = 0; itemIndex < items.Count; itemIndex++)
                        {
                            string replaceKey = items[itemIndex].ToString();
                            string key = items[itemIndex].ToString();
                            if (allParamTable.ContainsKey(key))
                            {
                                key = allParamTable[key].ToString();
                            }
                            if (rowDataDictionary.ContainsKey(key))
                            {
                                var regVal = rowDataDictionary[key] == null ? "" : rowDataDictionary[key];
                                content.Text = content.Text.Replace(replaceKey, Convert.ToString(regVal));
                            }
                        }
                        // The size derived from EmSize and subct feed WordBreak only. The plain
                        // DrawString path uses the element's own font size.
                        float labelFontSize = printItem.Font.EmSize / 9;
                        printX = (int)((printItem.X * ratio) + ((widthShaow + heightPedding) * (pageIndex - 1)));
                        printY = (int)((printItem.Y * ratio) + ((heightShaow + widthPedding) * (numRow - 1)));
                        DpiUtils.DotsToPixels((int)barHeight, dpi);
                        // Word wrapping applies only to element names listed in
                        // NeedNewLinePrintItemNames, and only while the product-name-newline box
                        // is checked. Every other text element is drawn on a single line.
                        if (BarcodePrinterUtils.NeedNewLinePrintItemNames.Contains(printItem.Name) && chxProNameNewLine.Checked == true)
                        {
                            float subct = labelFontSize * 15;
                            WordBreak(g, dpi, labelWidth, left, printItem, labelFontSize, printX, printY, subct, 2);
                        }
                        else
                        {
                            using (Font font = new Font(printItem.Font.FamilyName, printItem.Font.EmSize, printItem.Font.Style, printItem.Font.Unit, printItem.Font.GdiCharSet,
                                printItem.Font.GdiVerticalFont))
                            {
                                e.Graphics.DrawString(printItem.Text, font, Brushes.Black, printX, printY);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failing paint leaves whatever was
                // already drawn.
                logger.Error(ex, "预览异常");
            }
        }

        private void SaveTemplateCom_Click(object sender, EventArgs e)
        {
            // _currentOpenTem is the path chosen in SelectLabelTemplateCom_Click, and SaveTem's
            // boolean result picks the message shown.
            MessageBox.Show(SaveTem(_currentOpenTem) ? "保存成功" : "保存失败");
        }

        private void labelWidthCom_ValueChanged(object sender, EventArgs e)
        {
            //重新刷新设计界面
            labelDesignPanel.Refresh();
        }

        private void labelHeightCom_ValueChanged(object sender, EventArgs e)
        {
            //重新刷新设计界面
            labelDesignPanel.Refresh();
        }

        private void barcodeHeightCom_ValueChanged(object sender, EventArgs e)
        {
            //绑定条码图片大小
            try
            {
                // The handler resizes only when raised by a NumericUpDown. A non-numeric dpi text
                // makes Convert.ToInt32 throw, which is logged, and the elements keep their size.
                if (sender is NumericUpDown)
                {
                    NumericUpDown numeric = sender as NumericUpDown;
                    int printerDpi = Convert.ToInt32(this.printerDpiCom.Text);
                    decimal previewBarcodeHeight = numeric.Value;
                    // Only the heights change. Each becomes DotsToPixels(height + 24, dpi),
                    // matching the preview's barcode size. Convert.ToInt32 on a decimal rounds
                    // half to even, so 40.5 becomes 40 and 41.5 becomes 42.
                    itemBarCodeCom.Size = new Size(itemBarCodeCom.Size.Width,
                        DpiUtils.DotsToPixels(Convert.ToInt32(previewBarcodeHeight) + 24, printerDpi));
                    itemBarCodeCom.Invalidate();
                    itemSubNoCom.Size = new Size(itemSubNoCom.Size.Width,
                       DpiUtils.DotsToPixels(Convert.ToInt32(previewBarcodeHeight) + 24, printerDpi));
                    itemSubNoCom.Invalidate();
                    itemSpecCodeCom.Size = new Size(itemSpecCodeCom.Size.Width,
                      DpiUtils.DotsToPixels(Convert.ToInt32(previewBarcodeHeight) + 24, printerDpi));
                    itemSpecCodeCom.Invalidate();
                }
            }
            catch (Exception exception)
            {
                logger.Error(exception, "barcodeHeightCom_ValueChanged");
            }
        }



        private void PrintDocument1_EndPrint(object sender, PrintEventArgs e)
        {
            // Disposing and clearing the bitmaps means the next print job renders fresh pages from
            // the current grid and template.
            currentPrint = 0;
            prepareBitmap?.ForEach(b => b.Dispose());
            prepareBitmap = null;
        }

        private void PrintDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            // Resetting currentPrint to 0 makes the first PrintPage call of the new job render all
            // pages.
            currentPrint = 0;
            if (prepareBitmap != null)
            {
                prepareBitmap.Clear();
            }

            prepareBitmap = null;
        }

        /// <summary>
        /// 打印接口
        /// </summary>
        private void PrintDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // All pages are rendered only on the first call of a job. The rows come from
            // InstallPrintProduct(false) and the pages from ExportPrintImg, using the current
            // template and printer settings.
            if (currentPrint == 0)
            {
                //查询数据
                var rowDataList = InstallPrintProduct(false);
                //有数据再打印
                if (rowDataList.Count > 0)
                {

                    //获取模板
                    var printerObjet = GetPrinterObject();
                    var template = GetPrinterTemplate(true);
                    PrintDocument printLabel = (PrintDocument)sender;
                    prepareBitmap = ExportPrintImg(template, rowDataList, printLabel, printerObjet);
                }
            }

            // Each call draws the next pre-rendered bitmap at the page's top-left corner and asks
            // for another page until the list is used up. With 3 bitmaps, the calls draw indexes
            // 0, 1 and 2, and HasMorePages is true, true, then false.
            if (prepareBitmap != null && prepareBitmap.Count > currentPrint)
            {
                var bitmap = prepareBitmap[currentPrint];
                e.Graphics.DrawImage(bitmap, Point.Empty);
                currentPrint++;
                e.HasMorePages = currentPrint < prepareBitmap.Count;
            }
            else
            {
                // 标记打印已经完成
                e.Cancel = true;
            }
        }


        private void selectGoodsCom_Click(object sender, EventArgs e)
        {

            // Each click opens a new modeless selector owned by this form. The accept handler is
            // subscribed before Show so no selection is missed. RefreshUi loads goods for
            // selectedStoreId after the window is shown.
            SelectGoodsForm selectGoodsForm = new SelectGoodsForm();
            selectGoodsForm.WeightJinPrice = this.cbxWeightJinPrice.Checked;
            selectGoodsForm.SelectGoodsAccept += SelectGoodsForm_SelectGoodsAccept;
            selectGoodsForm.Show(this);
            selectGoodsForm.RefreshUi(selectedStoreId, false, string.Empty, true, false);

        }

        private void SelectGoodsForm_SelectGoodsAccept(object sender, SelectGoodsEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (e.ProductList != null && e.ProductList.Count > 0)
            {

                // The order matters: GetStockQuantity fills StockQuantity, which AddProduct2Grid
                // uses as the print count, and promotions are applied before the rows copy the
                // prices.
                GetStockQuantity(e.ProductList);

                CalculatePromotionProducts(e.ProductList, selectedStoreId);
                foreach (var item in e.ProductList)
                {
                    AddProduct2Grid(item);
                }
                // One empty row is appended after the products, ready for typing the next code.
                ResetEmptyRow();
            }

        }

        private void ResetEmptyRow()
        {
            var primaryGroup = gridProduct.PrimaryGrid;
            // 只保留一个空行
            AddEmptyRow();
        }

        /// <summary>
        /// 转化产品要求模式
        /// </summary>
        /// <param name="productExt"></param>
        /// <param name="printNum"></param>
        private void AddProduct2Grid(ProductExt productExt, int printNum = 1)
        {
            try
            {
                // A product whose SpecId already sits in a tagged row is not added again. The user
                // gets a toast instead, so each spec appears at most once among tagged rows.
                var primaryGroup = gridProduct.PrimaryGrid;
                foreach (GridRow row in primaryGroup.Rows)
                {
                    var existProduct = row.Tag as ProductExt;
                    if (existProduct != null)
                    {
                        if (existProduct.SpecId == productExt.SpecId)
                        {
                            //如存在，标记一下下
                            ShowToastNotify(this,
                                $@"[{productExt.BarCode}]{productExt.Name}已存在");
                            return;
                        }
                    }
                }
                //如是标记商品需要减去一半价格
                int weightFlag = LabelPrinterV3.Utils.StringUtils.GetInt(productExt.WeightFlag
                );
                int weightWay = LabelPrinterV3.Utils.StringUtils.GetInt(productExt.WeightWay
                );
                var newRow = new GridRow();
                // nowActiveRowIndex marks a row being edited. If that row has no product yet, it
                // is filled in place rather than adding a new row. An index beyond the rows
                // throws, which is logged by the catch below.
                if (nowActiveRowIndex >= 0)
                {
                    newRow = gridProduct.PrimaryGrid.Rows[nowActiveRowIndex] as GridRow;
                }
                if (nowActiveRowIndex >= 0 && newRow != null && newRow.Tag == null)
                {
                    //如果当前行被激活进行编辑中
                    newRow.Cells["BarCode"].Value = productExt.BarCode;
                    newRow.Cells["Name"].Value = productExt.Name;
                    newRow.Cells["SubNo"].Value = productExt.SubNo;
                    newRow.Cells["SpecName"].Value = productExt.SpecName;
                    newRow.Cells["UnitName"].Value = productExt.UnitName;
                    newRow.Cells["ShortName"].Value = productExt.ShortName;
                    newRow.Cells["ValidDays"].Value = productExt.ValidDays;
                    newRow.Cells["BrandName"].Value = productExt.BrandName;
                    newRow.Cells["SupplierNo"].Value = productExt.SupplierNo;
                    newRow.Cells["SupplierName"].Value = productExt.SupplierName;
                    newRow.Cells["ProductArea"].Value = productExt.ProductArea;
                    newRow.Cells["SpecialPriceLimitDateDesc"].Value = productExt.SpecialPriceLimitDateDesc;
                    // Print count in this branch is the stock quantity when positive, otherwise 1.
                    // For example, stock 5 gives 5 and stock 0 gives 1. The printNum argument is
                    // not used here.
                    decimal printNumber = (productExt.StockQuantity > 0) ? productExt.StockQuantity : 1;
                    newRow.Cells["PrintNum"].Value = printNumber;
                    if (cbxWeightJinPrice.Checked && weightFlag == 1 && weightWay == 1)
                    {
                        newRow.Cells["SalePrice"].Value = DecimalUtils.ToRound(productExt.SalePrice / 2);
                        newRow.Cells["VipPrice"].Value = DecimalUtils.ToRound(productExt.VipPrice / 2);
                        newRow.Cells["VipPrice2"].Value = DecimalUtils.ToRound(productExt.VipPrice2 / 2);
                        newRow.Cells["VipPrice3"].Value = DecimalUtils.ToRound(productExt.VipPrice3 / 2);
                        newRow.Cells["VipPrice4"].Value = DecimalUtils.ToRound(productExt.VipPrice4 / 2);
                        newRow.Cells["SpecialPrice"].Value = DecimalUtils.ToRound(productExt.SpecialPrice / 2);
                        newRow.Cells["UnitName"].Value = cmbUnit.SelectedValue.ToString();

                    }
                    else
                    {
                        newRow.Cells["SalePrice"].Value = DecimalUtils.ToRound(productExt.SalePrice);
                        newRow.Cells["VipPrice"].Value = DecimalUtils.ToRound(productExt.VipPrice);
                        newRow.Cells["VipPrice2"].Value = DecimalUtils.ToRound(productExt.VipPrice2);
                        newRow.Cells["VipPrice3"].Value = DecimalUtils.ToRound(productExt.VipPrice3);
                        newRow.Cells["VipPrice4"].Value = DecimalUtils.ToRound(productExt.VipPrice4);
                        newRow.Cells["SpecialPrice"].Value = DecimalUtils.ToRound(productExt.SpecialPrice);
                        newRow.Cells["UnitName"].Value = productExt.UnitName;
                    }
                    // Tagging the row with the product is what the duplicate check and the preview
                    // rely on. Resetting the index makes the next product append instead of
                    // overwriting.
                    newRow.Tag = productExt;
                    //激活行index
                    nowActiveRowIndex = -1;
                }
                else
                {
                    decimal vipPrice5 = DecimalUtils.ToRound(productExt.SalePrice);
                    //增加优惠价格
                    decimal vipPrice = DecimalUtils.ToRound(productExt.VipPrice);
                    decimal vipPrice2 = DecimalUtils.ToRound(productExt.VipPrice2); decimal vipPrice3 = DecimalUtils.ToRound(productExt.VipPrice3);
                    decimal vipPrice4 = DecimalUtils.ToRound(productExt.VipPrice4); decimal specialPrice = DecimalUtils.ToRound(productExt.SpecialPrice);
                    string unitName = productExt.UnitName;
                    if (cbxWeightJinPrice.Checked && weightFlag == 1 && weightWay == 1)
                    {
                        vipPrice5 = DecimalUtils.ToRound(productExt.SalePrice / 2);
                        vipPrice = DecimalUtils.ToRound(productExt.VipPrice / 2);
                        vipPrice2 = DecimalUtils.ToRound(productExt.VipPrice2 / 2);
                        vipPrice3 = DecimalUtils.ToRound(productExt.VipPrice3 / 2);
                        vipPrice4 = DecimalUtils.ToRound(productExt.VipPrice4 / 2);
                        specialPrice = DecimalUtils.ToRound(productExt.SpecialPrice / 2);
                        unitName = cmbUnit.SelectedValue.ToString();
                    }
                    // Here the fallback for a non-positive stock quantity is the printNum
                    // argument, which defaults to 1.
                    decimal printNumber = (productExt.StockQuantity > 0) ? productExt.StockQuantity : (decimal)printNum;
                    // The expiry date is today plus ValidDays, so ValidDays 30 gives the date 30
                    // days from today. The production date column is today's date, both formatted
                    // yyyy-MM-dd.
                    var futureDays = DateTime.Now;
                    futureDays = futureDays.AddDays(productExt.ValidDays);
                    var formatDays = futureDays.ToString("yyyy-MM-dd");
                    // Values are passed positionally, so their order must match the grid's column
                    // order.
                    var row = new GridRow(
                            productExt.BarCode, productExt.Name, productExt.SubNo, printNumber, productExt.SpecName, unitName, productExt.ShortName,
                            vipPrice5, vipPrice, vipPrice2, vipPrice3, vipPrice4, specialPrice, productExt.SpecialPriceLimitDateDesc
                            , DateTime.Now.Date.ToString("yyyy-MM-dd"), productExt.ValidDays, formatDays,
                            productExt.BrandName, productExt.ProductArea, productExt.SupplierNo, productExt.SupplierName, productExt.ProductPriceLabelTicket)
                    { Tag = productExt };
                    primaryGroup.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "商品加入列表异常");
            }
        }


        /// <summary>
        /// 获取商品库存
        /// </summary>
        /// <param name="productList"></param>
        private void GetStockQuantity(List<ProductExt> productList)
        {
            // Stock is fetched only when the stock checkbox is checked; otherwise StockQuantity is
            // left unchanged.
            if (cbxSelectStockQuantity.Checked)
            {
                if (productList != null && productList.Count > 0)
                {
                    List<string> specIdList = new List<string>();
                    foreach (var item in productList)
                    {
                        specIdList.Add(item.SpecId);
                    }

                    // All SpecIds are sent in one comma-joined query. For example, specs A and B
                    // become "A,B".
                    var specIdString = string.Join(",", specIdList);
                    var stockList = StoreProductUtils.Instance.StockSummaryWarehouseList(specIdString);
                    if (stockList.Item1)
                    {
                        if (stockList.Item3 != null)
                        {
                            // Each returned summary sets the rounded TotalQuantity on every
                            // product with the same SpecId. Products without a summary keep their
                            // previous StockQuantity.
                            foreach (var a in stockList.Item3.ListData)
                            {
                                productList.ForEach(p =>
                                {
                                    if (p.SpecId == a.SpecId)
                                    {
                                        p.StockQuantity = (decimal)DecimalUtils.ToRound(a.TotalQuantity);
                                    }
                                });
                            }
                        }
                    }
                    else
                    {
                        // On failure, Item2 carries the message shown to the user, and no
                        // quantities change.
                        ShowToastNotify(this, stockList.Item2);
                    }
                }
            }
        }

        private void AddGoods_Click(object sender, EventArgs e)
        {
            // Appends a blank row in which a product can be typed or selected.
            AddEmptyRow();
        }
    }
}
