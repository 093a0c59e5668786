/*
 * Lays out and draws labels for a print job through the print driver, one row of labels per page.
 * PrintByDriver builds a PrintDocument whose margins come from the padding controls and starts
 * printing. PrintDocument1_PrintPage2 takes the next columnNum records from dataList, indexed by
 * the form's currentPage. For each record it fills a copy of the template's '#Key#' placeholders
 * and draws text, QR codes or linear barcodes at offsets built from label size and gaps, rotating
 * the page first when the printer sets an angle. WordBreak draws wrapped text,
 * ZxingCode2BacodeType maps ZXing formats onto BarcodeLib types, and MM2in100 turns millimetres
 * into hundredths of an inch for the layout.
 */
using BarcodeLib;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using EPOS.Common;
using EPOS.Common.Utils;
using EPOS.Common.Utils.HttpClient;
using EPOS.Common.Utils.NamedPipe;
using EPOS.Common.Utils.ObjectValidator;
using EPOS.Common.Utils.UIUtil;
using EPOS.Components;
using EPOS.Entity;
using EPOS.Entity.Constant;
using EPOS.Printer;
using LabelPrinterV3.Entity;
using LabelPrinterV3.Utils;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using ZXing.QrCode.Internal;
using static EPOS.Common.Utils.NamedPipe.NamedPipeClient;
using Control = System.Windows.Forms.Control;
using TreeNode = System.Windows.Forms.TreeNode;
using StringUtils = LabelPrinterV3.Utils.StringUtils;

namespace LabelPrinterV3
{
    public partial class MainForm : BaseForm
    {
        /// <summary>
        /// 一页一页的打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintDocument1_PrintPage2(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Any exception while laying out the page lands in the catch below, which cancels the
            // whole job rather than skipping one label. That includes a record missing a barcode
            // key or a zero rec.Width.
            try
            {
                // Printer settings (DPI, rotation, barcode formats) and template.Control geometry
                // are read once per page. Lengths from template.Control are treated as
                // millimetres.
                int DPI = printer.Dpi;
                decimal labelRowLength = template.Control.LabelRowLength;//标签之间的横间距
                decimal labelColumnLength = template.Control.LabelColumnLength; //标签之间的纵间距
                decimal bqWidth = template.Control.BqWidth;//标签宽度
                decimal bqHeight = template.Control.BqHeight;//标签高度
                decimal barcodeHeight = template.Control.BarcodeHeight;//条码高度
                int columnNum = template.Control.LabelColumnNum;

                bool printBorder = template.Control.PrintBorder;//是否打印边框

                // Three formats are parsed from the printer's names: one for 8-character values,
                // one for 13-character values and one for every other length. The linear-barcode
                // branches below pick between them for each value.
                var defaultBarCodeTypeEnum = BarcodeFormat.CODE_128;
                Enum.TryParse(printer.BarcodeFormat, out defaultBarCodeTypeEnum);

                var barCode8TypeEnum = BarcodeFormat.CODE_128;
                Enum.TryParse(printer.BarcodeFormat8, out barCode8TypeEnum);

                var barCode13TypeEnum = BarcodeFormat.CODE_128;
                Enum.TryParse(printer.BarcodeFormat13, out barCode13TypeEnum);


                int LeftPadding = template.Control.LeftPadding;//左间距
                int TopPadding = template.Control.TopPadding;//顶部间距



                var defaultPaperHeight = (int)e.PageSettings.PaperSize.Width;

                decimal paperHeight = Convert.ToDecimal(e.PageSettings.PaperSize.Height) / 100 * (decimal)25.4;
                decimal paperWidth = Convert.ToDecimal(defaultPaperHeight) / 100 * (decimal)25.4;

                decimal barCodeLineWidth = template.Control.BarcodeLineWidth;//条码线宽

                decimal rawWidth = bqWidth * columnNum + (columnNum - 1) * labelColumnLength;
                StringBuilder sb = new StringBuilder();
                int Dot_BQXZ = printer.Bqxz;

                // MM2in100 shaves 1 mm off anything over 2 mm before converting.
                // labelColumnLength, the gap between columns, becomes the horizontal step
                // Dot_ColumnLength, and labelRowLength becomes the vertical step Dot_RowLength.
                // The Dot_ values drive every offset below.
                int Dot_ColumnLength = MM2in100(labelColumnLength);//标签间方向2的间距 做成菜单栏的默认参数
                int Dot_RowLength = MM2in100(labelRowLength);//第一个方向的间距
                int Dot_Width = MM2in100(bqWidth);//标签宽度
                int Dot_Height = MM2in100(bqHeight);//标签高度
                int Dot_LeftPadding = MM2in100(Convert.ToDecimal(LeftPadding));//距左边距离
                int Dot_TopPadding = MM2in100(Convert.ToDecimal(TopPadding));//距上边距离

                // dangqian is the 1-based column of the current label and s the 1-based row. Both
                // advance at the bottom of the record loop.
                int dangqian = 1;
                int s = 1;

                // With columnNum 3 and currentPage 2 this takes records 7 to 9. A page never holds
                // more than one row, so s stays 1 for every label drawn here and only dangqian
                // moves the offsets.
                var printDataList = dataList.Skip(currentPage * columnNum).Take(columnNum).ToList();//分页取出数据

                //宽、高转dots(像素)
                int Dots_rawWidth = DpiUtils.MillimetersToDots(DPI, Convert.ToDouble(rawWidth));
                int Dots_paperHeight = DpiUtils.MillimetersToDots(DPI, Convert.ToDouble(paperHeight));
                int Dots_labelRowLength = DpiUtils.MillimetersToDots(DPI, Convert.ToDouble(labelColumnLength));
                int Dots_labelColumnLength = DpiUtils.MillimetersToDots(DPI, Convert.ToDouble(labelRowLength));
                int Dots_bqWidth = DpiUtils.MillimetersToDots(DPI, Convert.ToDouble(bqWidth));
                int Dots_bqHeight = DpiUtils.MillimetersToDots(DPI, Convert.ToDouble(bqHeight));

                // The transform is set on the page Graphics before anything is drawn. Both calls
                // prepend, so each point is rotated first and then shifted by the translation. At
                // 90 the rotated label would lie at negative X, so the origin moves right by the
                // label height; 180 and 270 shift by the matching sizes. Any other positive angle
                // only rotates.
                if (Dot_BQXZ > 0)
                {
                    switch (Dot_BQXZ)
                    {
                        case 90:
                            e.Graphics.TranslateTransform(Dot_Height, 0);
                            break;
                        case 180:
                            e.Graphics.TranslateTransform(Dot_Width, Dot_Height);
                            break;
                        case 270:
                            e.Graphics.TranslateTransform(0, Dot_Width);
                            break;
                    }
                    e.Graphics.RotateTransform(Dot_BQXZ);
                }

                foreach (Hashtable drRecord in printDataList)
                {
                    List<PrinterContent> printTemplateList = ObjectUtils.Copy(template.ContentList);//要打印的元素进行深拷贝，防止影响全局数据
                    foreach (var item in printTemplateList)
                    {
                        // The pattern is lazy, so each "#Key#" on a line is a match of its own.
                        var paramStrMat = Regex.Matches(item.Text, "#(.*?)#");
                        for (var i = 0; i < paramStrMat.Count; i++)
                        {
                            // The matched token keeps its hashes. allParamTable can redirect it to
                            // another record key; otherwise the token itself is the key, e.g.
                            // '#Price#' is looked up as drRecord['#Price#'].
                            string oldText = paramStrMat[i].ToString();
                            string keyStr = paramStrMat[i].ToString();
                            if (allParamTable.ContainsKey(keyStr))
                            {
                                keyStr = allParamTable[keyStr].ToString();
                            }

                            if (drRecord.ContainsKey(keyStr) && drRecord[keyStr] != null)
                            {
                                // When the element's text contains 会员价 and the value converts to
                                // 0, the value is blanked in drRecord itself. Every later
                                // placeholder with the same key in this record, on any element,
                                // then prints empty, and the change stays in the dataList entry.
                                if (item.Text.Contains("会员价") && TryConvertUtil.ToDecimal(drRecord[keyStr].ToString()) == 0)
                                {
                                    drRecord[keyStr] = "";
                                }
                                // Text '#Name# #Price#' with values 'Tea' and '3.5' becomes 'Tea
                                // 3.5'.
                                item.Text = item.Text.Replace(oldText, drRecord[keyStr].ToString());
                            }
                            else
                            {
                                // A key missing from the record, or a null value, removes the
                                // token so no raw '#Key#' text reaches the label.
                                item.Text = item.Text.Replace(oldText, "");
                            }
                        }
                    }


                    int paperWidthPix = rec.Width;//纸准宽
                    // This is integer division. Dot_Width 154 with rec.Width 300 gives 0, which
                    // the element loop turns into 1, and 154 with 100 also gives 1. Template
                    // coordinates are only scaled once the label is at least twice rec.Width, and
                    // always by a whole factor. A zero rec.Width throws and cancels the job
                    // through the catch.
                    var temZoom = Dot_Width / paperWidthPix;


                    // The border's top-left corner is (dangqian - 1) column steps across and (s -
                    // 1) row steps down. For the second column with Dot_Width 154 and
                    // Dot_ColumnLength 8, X is 162.
                    if (printBorder)
                    {
                        int a_temX;
                        int a_temY;
                        a_temX = (Dot_Width + Dot_ColumnLength) * (dangqian - 1);
                        a_temY = (Dot_Height + Dot_RowLength) * (s - 1);

                        // The page axes are turned here, so the column offset moves to Y and the
                        // row offset to X. The signs follow the angle: Y is negative at 90, both
                        // are negated at 180, and X is negative at 270.
                        if (Dot_BQXZ > 0)
                        {
                            switch (Dot_BQXZ)
                            {
                                case 90:
                                    a_temY = (Dot_Height * (dangqian - 1) + Dot_ColumnLength * (dangqian - 1)) * -1;
                                    a_temX = Dot_Width * (s - 1) + Dot_RowLength * (s - 1);
                                    break;
                                case 180:
                                    a_temX = a_temX * -1;
                                    a_temY = a_temY * -1;

                                    break;
                                case 270:
                                    a_temY = (Dot_Height * (dangqian - 1) + Dot_ColumnLength * (dangqian - 1));
                                    a_temX = ((Dot_Width * (s - 1) + Dot_RowLength * (s - 1))) * -1;
                                    break;
                            }

                        }

                        using (var tem_p = new Pen(Color.Black))
                        {
                            // The outline is shrunk by the converted left and top paddings plus
                            // one unit in each direction.
                            e.Graphics.DrawRectangle(tem_p, new Rectangle(a_temX, a_temY, Dot_Width - Dot_LeftPadding - 1, Dot_Height - Dot_TopPadding - 1));
                        }
                    }

                    foreach (PrinterContent tem in printTemplateList)
                    {
                        // ysize is the font's em size relative to 9, so 18 gives 2. It scales the
                        // wrapped line height and, inside WordBreak, the characters allowed per
                        // row.
                        float ysize = tem.Font.EmSize / 9f;
                        temZoom = temZoom == 0 ? 1 : temZoom;
                        // When the page is not rotated, the position is the template coordinate
                        // times the zoom plus the same column and row steps the border uses.
                        int temX = (int)(tem.X * (temZoom) + (Dot_Width + Dot_ColumnLength) * (dangqian - 1));
                        int temY = (int)(tem.Y * (temZoom) + (Dot_Height + Dot_RowLength) * (s - 1));

                        if (Dot_BQXZ > 0)
                        {
                            switch (Dot_BQXZ)
                            {
                                case 90:
                                    // At 90 and 270, template coordinates are used without zoom.
                                    // The column and row steps move to the other axis with the
                                    // same signs as the border offsets above.
                                    temX = tem.X + (s - 1) * Dot_Width + Dot_RowLength * (s - 1);
                                    temY = tem.Y - (dangqian - 1) * Dot_Height - Dot_ColumnLength * (dangqian - 1);
                                    break;
                                case 180:
                                    // The zoomed terms cancel, so X and Y reduce to tem.X and
                                    // tem.Y minus the column and row offsets, with no zoom applied;
                                    // X is then moved by the row gap.
                                    temX = (temX - tem.X - tem.X * temZoom) * -1;
                                    temX = temX + Dot_RowLength;
                                    temY = (temY - tem.Y - tem.Y * (int)temZoom) * -1;
                                    break;
                                case 270:
                                    temX = (tem.X - (s - 1) * Dot_Width - Dot_RowLength * (s - 1));
                                    temY = tem.Y + (dangqian - 1) * Dot_Height + Dot_ColumnLength * (dangqian - 1);
                                    break;
                            }
                        }
                        // barcodeHeight is truncated to int before conversion. The result is used
                        // as both the width and the height of the QR code and of the linear
                        // barcode image.
                        int pixelBarCodeHeight = DpiUtils.DotsToPixels((int)barcodeHeight, DPI);

                        //绘制条码
                        if (tem.Name == nameof(itemBarCodeCom)) //条码
                        {
                            // A record without '#BarCode#' makes the Hashtable indexer return
                            // null, so ToString throws and the page is cancelled by the outer
                            // catch.
                            string tempValue = drRecord["#BarCode#"].ToString();
                            // The printer's barcode type chooses QR or linear alike for all three
                            // barcode elements.
                            if (printer.BarcodeType == BarcodeTypeEnum.二维码)
                            {
                                BarcodeWriter writer = new BarcodeWriter();
                                writer.Format = BarcodeFormat.QR_CODE;
                                QrCodeEncodingOptions options = new QrCodeEncodingOptions
                                {
                                    DisableECI = true,//设置内容编码
                                    CharacterSet = "UTF-8",  //设置二维码的宽度和高度
                                    Width = pixelBarCodeHeight,
                                    Height = pixelBarCodeHeight,//设置二维码的边距,单位不是固定像素
                                    Margin = (int)barCodeLineWidth
                                };
                                writer.Options = options;

                                // A QR encoding failure is only logged. This element is skipped
                                // and the rest of the label still prints.
                                try
                                {
                                    using (Bitmap map = writer.Write(tempValue))
                                    {
                                        e.Graphics.DrawImage(map, new Point(temX, temY));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    logger.Error(ex, "绘制条码异常");
                                }
                            }
                            else
                            {
                                TYPE EDIT_TYPE = TYPE.CODE128;//条码类型
                                var strLen = tempValue.Length;
                                // The linear type follows the value's length: 8 characters use the
                                // 8-length format, 13 the 13-length one, and anything else the
                                // default. Each goes through ZxingCode2BacodeType, so any format
                                // it does not map prints as CODE128.
                                switch (strLen)
                                {
                                    case 8:
                                        EDIT_TYPE = ZxingCode2BacodeType(barCode8TypeEnum);

                                        break;
                                    case 13:
                                        EDIT_TYPE = ZxingCode2BacodeType(barCode13TypeEnum);

                                        break;
                                    default:
                                        EDIT_TYPE = ZxingCode2BacodeType(defaultBarCodeTypeEnum);
                                        break;
                                }

                                using (var b = new Barcode())
                                {
                                    b.BackColor = Color.White;
                                    b.ForeColor = Color.Black;
                                    // The readable text under the bars is the raw value, drawn in
                                    // an 8-point font. BarWidth takes the template line width
                                    // truncated to int.
                                    b.IncludeLabel = true;
                                    b.Alignment = AlignmentPositions.LEFT;
                                    b.LabelPosition = LabelPositions.BOTTOMCENTER;
                                    b.ImageFormat = ImageFormat.Jpeg;
                                    using (var font = new Font("verdana", 8))
                                    {
                                        b.LabelFont = font;
                                        b.Height = pixelBarCodeHeight;
                                        b.Width = pixelBarCodeHeight;
                                        b.BarWidth = (int)barCodeLineWidth;
                                        b.RawData = tempValue;
                                        b.AlternateLabel = tempValue;
                                        Image image = b.Encode(EDIT_TYPE, tempValue);
                                        // The image is drawn at its own size from the element's
                                        // position. The using block around the font ends only
                                        // after Encode and DrawImage have run.
                                        e.Graphics.DrawImage(image, new Point(temX, temY));
                                    }
                                }
                            }
                        }
                        else if (tem.Name == nameof(itemSubNoCom)) //条码
                        {
                            // Same flow as the barcode element, but reading '#SubNo#'. A missing
                            // key here also ends the page in the catch.
                            string tempValue = drRecord["#SubNo#"].ToString();
                            if (printer.BarcodeType == BarcodeTypeEnum.二维码)
                            {
                                BarcodeWriter writer = new BarcodeWriter();
                                writer.Format = BarcodeFormat.QR_CODE;
                                QrCodeEncodingOptions options = new QrCodeEncodingOptions
                                {
                                    DisableECI = true,//设置内容编码
                                    CharacterSet = "UTF-8",  //设置二维码的宽度和高度
                                    Width = pixelBarCodeHeight,
                                    Height = pixelBarCodeHeight,//设置二维码的边距,单位不是固定像素
                                    Margin = (int)barCodeLineWidth
                                };
                                writer.Options = options;

                                try
                                {
                                    using (Bitmap map = writer.Write(tempValue))
                                    {
                                        e.Graphics.DrawImage(map, new Point(temX, temY));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    logger.Error(ex, "绘制条码异常");
                                }
                            }
                            else
                            {
                                TYPE EDIT_TYPE = TYPE.CODE128;//条码类型
                                var strLen = tempValue.Length;
                                switch (strLen)
                                {
                                    case 8:
                                        EDIT_TYPE = ZxingCode2BacodeType(barCode8TypeEnum);

                                        break;
                                    case 13:
                                        EDIT_TYPE = ZxingCode2BacodeType(barCode13TypeEnum);

                                        break;
                                    default:
                                        EDIT_TYPE = ZxingCode2BacodeType(defaultBarCodeTypeEnum);
                                        break;
                                }

                                using (var b = new Barcode())
                                {
                                    b.BackColor = Color.White;
                                    b.ForeColor = Color.Black;
                                    b.IncludeLabel = true;
                                    b.Alignment = AlignmentPositions.LEFT;
                                    b.LabelPosition = LabelPositions.BOTTOMCENTER;
                                    b.ImageFormat = ImageFormat.Jpeg;
                                    using (var font = new Font("verdana", 8))
                                    {
                                        b.LabelFont = font;
                                        b.Height = pixelBarCodeHeight;
                                        b.Width = pixelBarCodeHeight;
                                        b.BarWidth = (int)barCodeLineWidth;
                                        b.RawData = tempValue;
                                        b.AlternateLabel = tempValue;
                                        Image image = b.Encode(EDIT_TYPE, tempValue);
                                        e.Graphics.DrawImage(image, new Point(temX, temY));
                                    }
                                }
                            }
                        }
                        else if (tem.Name == nameof(itemSpecCodeCom)) //条码
                        {
                            // Unlike the other two barcode elements, a blank or whitespace spec
                            // code skips this element with continue. Neither a QR code nor an
                            // empty barcode is drawn, and the loop moves to the next template
                            // element.
                            string tempValue = drRecord["#SpecCode#"].ToString();
                            //判断条码类型
                            if (string.IsNullOrWhiteSpace(tempValue)) continue;
                            if (printer.BarcodeType == BarcodeTypeEnum.二维码)
                            {
                                BarcodeWriter writer = new BarcodeWriter();
                                writer.Format = BarcodeFormat.QR_CODE;
                                QrCodeEncodingOptions options = new QrCodeEncodingOptions
                                {
                                    DisableECI = true,//设置内容编码
                                    CharacterSet = "UTF-8",  //设置二维码的宽度和高度
                                    Width = pixelBarCodeHeight,
                                    Height = pixelBarCodeHeight,//设置二维码的边距,单位不是固定像素
                                    Margin = (int)barCodeLineWidth
                                };
                                writer.Options = options;
                                try
                                {
                                    using (Bitmap map = writer.Write(tempValue))
                                    {
                                        e.Graphics.DrawImage(map, new Point(temX, temY));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    logger.Error(ex, "绘制条码异常");
                                }
                            }
                            else
                            {
                                TYPE EDIT_TYPE = TYPE.CODE128;//条码类型
                                var strLen = tempValue.Length;
                                switch (strLen)
                                {
                                    case 8:
                                        EDIT_TYPE = ZxingCode2BacodeType(barCode8TypeEnum);

                                        break;
                                    case 13:
                                        EDIT_TYPE = ZxingCode2BacodeType(barCode13TypeEnum);

                                        break;
                                    default:
                                        EDIT_TYPE = ZxingCode2BacodeType(defaultBarCodeTypeEnum);
                                        break;
                                }

                                using (var b = new Barcode())
                                {
                                    b.BackColor = Color.White;
                                    b.ForeColor = Color.Black;
                                    b.IncludeLabel = true;
                                    b.Alignment = AlignmentPositions.LEFT;
                                    b.LabelPosition = LabelPositions.BOTTOMCENTER;
                                    b.ImageFormat = ImageFormat.Jpeg;
                                    using (var font = new Font("verdana", 8))
                                    {
                                        b.LabelFont = font;
                                        b.Height = pixelBarCodeHeight;
                                        b.Width = pixelBarCodeHeight;
                                        b.BarWidth = (int)barCodeLineWidth;
                                        b.RawData = tempValue;
                                        b.AlternateLabel = tempValue;
                                        Image image = b.Encode(EDIT_TYPE, tempValue);
                                        e.Graphics.DrawImage(image, new Point(temX, temY));
                                    }
                                }
                            }
                        }
                        else if (BarcodePrinterUtils.NeedNewLinePrintItemNames.Contains(tem.Name)
                            && chxProNameNewLine.Checked)
                        {
                            // Wrapping applies only to names in NeedNewLinePrintItemNames, and
                            // only while the checkbox is ticked. Lines are 15 units apart per
                            // ysize, so a 9-point font steps 15 and an 18-point font 30.
                            float rowHeight = ysize * 15;
                            WordBreak(e.Graphics, DPI, bqWidth, LeftPadding, tem, ysize, temX, temY, rowHeight);
                        }
                        else
                        {
                            if (BarcodePrinterUtils.NeedSplitPrintItemNames.Contains(tem.Name))
                            {
                                // Names in NeedSplitPrintItemNames are truncated, not wrapped. The
                                // limit is the character count for the label width minus left
                                // padding, less one. Longer text prints only the first piece from
                                // GetStringSplit.
                                int padding = DpiUtils.GetStrNumOneRow(DPI, Convert.ToDouble(bqWidth - LeftPadding)) - 1;
                                if (StringUtils.GetPrintStringLength(tem.Text) > padding)
                                {
                                    var strNameList = StringUtils.GetStringSplit(tem.Text, padding);
                                    var font = tem.Font;
                                    // A Font is rebuilt from the element's font properties for
                                    // each draw and disposed right after, leaving tem.Font as it
                                    // was.
                                    using (var Myfont = new Font(font.FamilyName, font.EmSize, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont))
                                    {
                                        e.Graphics.DrawString(strNameList[0], Myfont, Brushes.Black, temX, temY);
                                    }
                                }
                                else
                                {
                                    var font = tem.Font;
                                    using (var Myfont = new Font(font.FamilyName, font.EmSize, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont))
                                    {
                                        e.Graphics.DrawString(tem.Text, Myfont, Brushes.Black, temX, temY);
                                    }

                                }
                            }
                            else
                            {
                                var font = tem.Font;
                                using (var Myfont = new Font(font.FamilyName, font.EmSize, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont))
                                {
                                    e.Graphics.DrawString(tem.Text, Myfont, Brushes.Black, temX, temY);
                                }

                            }

                        }
                    }


                    // After each label the column advances. A full row puts dangqian back to 1 and
                    // moves s down one row.
                    if (dangqian == columnNum)
                    {
                        dangqian = 1;
                        s++;
                    }
                    else
                    {
                        dangqian++;
                    }
                }

                // Advancing currentPage makes the next PrintPage call take the following slice of
                // dataList. Once currentPage reaches totalPage, HasMorePages stays false and the
                // job ends.
                currentPage++;
                if (currentPage < totalPage)
                {
                    e.HasMorePages = true;
                }
            }
            catch (Exception ex)
            {
                // Cancelling stops the whole job. The error is logged and a dialog is shown over
                // this form.
                e.Cancel = true;
                logger.Error(ex, "打印出错");
                MessageBox.Show(this, "打印出错！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                // e.Graphics belongs to the print controller: Mono keeps one for the whole job and ends each page on it
            }
        }
        /// <summary>
        /// Draws tem.Text at (temX, temY), splitting it over several lines when it is too long. The
        /// usable width is DotsToPixels(tem.Width) divided by size, minus leftPadding. The per-row
        /// character count for that width is divided by ysize, so an 18-point font fits half as
        /// many characters as a 9-point one. If GetStrNumOneRow gives 20 and ysize is 2, the limit
        /// is 10, and a 25-character text is split, each piece drawn rowHeight below the last.
        /// </summary>
        private static void WordBreak(Graphics g, int printerDpi, decimal bqWidth, int leftPadding, PrinterContent tem, float ysize, int temX, int temY, float rowHeight, decimal size = 2)
        {
            decimal paddingWidth = bqWidth;
            // In the next line paddingWidth minus printRegionWidth cancels bqWidth, leaving only
            // DotsToPixels(tem.Width) / size as the width before leftPadding is subtracted.
            decimal printRegionWidth = paddingWidth - DpiUtils.DotsToPixels(tem.Width, printerDpi) / size;
            float temp = DpiUtils.GetStrNumOneRow(printerDpi, Convert.ToDouble(paddingWidth - printRegionWidth - leftPadding)) / ysize;
            var strNameLength = LabelPrinterV3.Utils.StringUtils.GetPrintStringLength(tem.Text);
            var font = tem.Font;
            // Because the test is >=, text exactly as long as the limit also takes the split path.
            // temp is truncated to int as the split width.
            if (strNameLength >= temp)
            {
                var strNameList = StringUtils.GetStringSplit(tem.Text, (int)temp);
                int j = 0;
                using (var myfont = new Font(font.FamilyName, font.EmSize, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont))
                {
                    foreach (var str in strNameList)
                    {

                        g.DrawString(str, myfont, Brushes.Black, temX, temY + rowHeight * j);
                        j++;
                    }
                    // Returning here skips the single-line draw below once all pieces are drawn.
                    return;
                }
            }

            using (var myfont = new Font(font.FamilyName, font.EmSize, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont))
            {
                g.DrawString(tem.Text, myfont, Brushes.Black, temX, temY);
            }
        }

        /// <summary>
        /// Maps the eight linear ZXing formats that have a BarcodeLib counterpart. Every other
        /// format, QR_CODE included, falls back to CODE128.
        /// </summary>
        private BarcodeLib.TYPE ZxingCode2BacodeType(BarcodeFormat format)
        {
            TYPE EDIT_TYPE = TYPE.CODE128;//条码类型
            switch (format)
            {
                case BarcodeFormat.CODE_128:
                    EDIT_TYPE = TYPE.CODE128;
                    break;
                case BarcodeFormat.CODE_39:
                    EDIT_TYPE = TYPE.CODE39;
                    break;
                case BarcodeFormat.CODABAR:
                    EDIT_TYPE = TYPE.Codabar;
                    break;
                case BarcodeFormat.CODE_93:
                    EDIT_TYPE = TYPE.CODE93;
                    break;
                case BarcodeFormat.EAN_13:
                    EDIT_TYPE = TYPE.EAN13;
                    break;
                case BarcodeFormat.EAN_8:
                    EDIT_TYPE = TYPE.EAN8;
                    break;
                case BarcodeFormat.UPC_A:
                    EDIT_TYPE = TYPE.UPCA;
                    break;
                case BarcodeFormat.UPC_E:
                    EDIT_TYPE = TYPE.UPCE;
                    break;
            }
            return EDIT_TYPE;
        }

        /// <summary>
        /// Converts millimetres to hundredths of an inch, but values over 2 mm lose 1 mm first. 40
        /// mm becomes 39 / 25.4 * 100 = 153.54, rounded to 154. 2 mm stays 2 and gives 7.87,
        /// rounded to 8. Convert.ToInt32 rounds exact halves to the nearest even number.
        /// </summary>
        private int MM2in100(decimal mm)
        {
            if (mm > 2)
            { mm -= 1; }
            //1英寸=25.4毫米 1英寸=100
            return Convert.ToInt32((mm / (decimal)25.4) * 100);
        }

        /// <summary>
        /// 驱动打印
        /// </summary>
        private void PrintByDriver()
        {
            try
            {
                // With no printer chosen, a null SelectedValue throws on ToString and is reported
                // through the catch.
                string strPrintName = printerDriverCom.SelectedValue.ToString();
                PrintDocument pDoc = new PrintDocument();
                PaperSize paperSize = pDoc.DefaultPageSettings.PaperSize;
                // With OriginAtMargins set, the page Graphics origin starts at the left and top
                // margins. The padding controls therefore shift every label without the page
                // handler adding them.
                pDoc.OriginAtMargins = true;
                // Margins are in hundredths of an inch, so millimetres are divided by 25.4 and
                // scaled by 100. For example, 5 mm gives 19.69, rounded to 20. Right and bottom
                // margins are 0.
                decimal topPadding = Convert.ToDecimal(labelTopPaddingCom.Value.ToString()) * 100 / (decimal)25.4;
                decimal leftPadding = Convert.ToDecimal(labelLeftPaddingCom.Value.ToString()) * 100 / (decimal)25.4;
                pDoc.DefaultPageSettings.Margins = new Margins(Convert.ToInt32(leftPadding), 0, Convert.ToInt32(topPadding), 0);
                pDoc.DocumentName = "打印标签";
                pDoc.PrinterSettings.PrinterName = strPrintName;
                pDoc.BeginPrint += PrintDocument1_BeginPrint;
                pDoc.EndPrint += new PrintEventHandler(PrintDocument1_EndPrint);
                // The page handler wired here is PrintDocument1_PrintPage, not PrintPage2 above.
                pDoc.PrintPage += new PrintPageEventHandler(PrintDocument1_PrintPage);
                // Print runs the whole job inside this call. It raises BeginPrint, then one
                // PrintPage per page until HasMorePages is false, then EndPrint.
                pDoc.Print();
            }
            catch (Exception ex)
            {
                logger.Error(ex, "驱动打印异常");
                MessageBox.Show("打印异常");
            }
        }
    }
}
