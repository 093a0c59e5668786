/*
 * Turns label data into printed output in two ways: as full-page bitmaps drawn at the printer's
 * resolution, or as commands sent through TSCLIB_DLL to a TSC printer. Both paths take a
 * PrinterTemplate and a list of Hashtable data rows, fill each item's #...# placeholders from a
 * row, and lay the rows out as a grid of LabelColumnNum columns. Items named itemBarCodeCom,
 * itemSubNoCom and itemSpecCodeCom become barcodes built from the row's #BarCode#, #SubNo# and
 * #SpecCode# values. GetPrinterTemplate and InstallPrinterControl read the design panel and its
 * settings into the PrinterTemplate these paths consume. A save handler and two mouse handlers for
 * the design surface complete the form part.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using BarcodeLib;
using DevComponents.DotNetBar.Controls;
using EPOS.Common.Utils;
using EPOS.Entity;
using LabelPrinterV3.Common;
using LabelPrinterV3.Component;
using LabelPrinterV3.Entity;
using LabelPrinterV3.Utils;
using NLog;
using ZXing;
using ZXing.QrCode;
using EPOS.Common;
using TscBarcodeFormat = BarcodeLib.TYPE;

namespace LabelPrinterV3 {
    /// <summary>
    /// 打印机模板设计窗口
    /// </summary>
    public partial class MainForm : BaseForm {

        /// <summary>
        /// Returns one Bitmap per group of perRowTempNum data rows, each the size of the document's
        /// paper. It returns null when dataList is empty. If an exception escapes, it is logged and
        /// the list built so far (possibly empty) is returned. The bitmaps are not disposed here,
        /// so the caller owns them.
        /// </summary>
        private List<Bitmap> ExportPrintImg(PrinterTemplate template, List<Hashtable> dataList, System.Drawing.Printing.PrintDocument document, PrinterObject printer) {
            var bitMapList = new List<Bitmap>();
            try {
                // The printer DPI serves both as the bitmap's resolution and as the factor for
                // every millimetre-to-dot conversion below.
                var printerDpi = printer.Dpi;

                // PaperSize is in hundredths of an inch; a width of 400 gives 101.6 (mm) here.
                var paperWidth = document.DefaultPageSettings.PaperSize.Width * (decimal) 25.4 / 100;
                var paperHeight = document.DefaultPageSettings.PaperSize.Height * (decimal) 25.4 / 100;
                var templateDesignRowGap = template.Control.LabelRowLength;
                var templateDesignColumnGap = template.Control.LabelColumnLength;
                var templateWidth = template.Control.BqWidth;
                var templateHeight = template.Control.BqHeight;

                var barcodeHeight = template.Control.BarcodeHeight;

                // Number of label columns across the paper; it drives the column wrap at the end
                // of each data row and multiplies the per-image label count.
                var design = template.Control.LabelColumnNum;
                var printRotation = printer.Bqxz; //打印旋转度数

                var printBorder = template.Control.PrintBorder; //是否打印边框
                var barcodeLineWidth = template.Control.BarcodeLineWidth; //条码线宽

                BarcodeFormat tmpBarcodeFormat = BarcodeFormat.CODE_128;
                Enum.TryParse(printer.BarcodeFormat, out tmpBarcodeFormat);

                BarcodeFormat tmpBarcodeFormat8 = BarcodeFormat.CODE_128;
                Enum.TryParse(printer.BarcodeFormat8, out tmpBarcodeFormat8);

                BarcodeFormat tmpBarcodeFormat13 = BarcodeFormat.CODE_128;
                Enum.TryParse(printer.BarcodeFormat13,  out tmpBarcodeFormat13);

                var leftPadding = template.Control.LeftPadding;
                var topPadding = template.Control.TopPadding;
                var beforeGap = template.Control.LabelColumnLength;
                var oneMillimeter = MM2in100(new decimal(1)); //1毫米在热敏打印机中的长度

                var realRowGap = MM2in100(templateDesignRowGap);
                var realTemplateDesignColumnGap = MM2in100(templateDesignColumnGap);

                // realTempWidth feeds the scale factor z used for item positions; cell sizes and
                // gaps come from the DpiUtils dot values further down.
                var realTempWidth = MM2in100(templateWidth);
                var realTempHeight = MM2in100(templateHeight);
                var realLeftPadding = MM2in100(Convert.ToDecimal(leftPadding));
                var realTopPadding = MM2in100(Convert.ToDecimal(topPadding));
                //单行的模板个数
                var perRowTempNum = design * (int)((paperHeight - topPadding) / (templateHeight + templateDesignRowGap));
                // With paper 101.6 mm high, top padding 2, label height 40 and row gap 2, (101.6 -
                // 2) / 42 = 2.37 truncates to 2 rows, and 2 columns make 4 labels per image. A
                // label taller than the paper, or zero columns, gives 0; forcing 1 keeps the
                // ceiling division and Skip/Take paging below from dividing by zero.
                if (perRowTempNum == 0) {
                    perRowTempNum = 1;
                }
                var realTempGap = DpiUtils.MillimetersToDots(printerDpi, Convert.ToDouble(templateDesignColumnGap));
                var realRowTemplateGap = DpiUtils.MillimetersToDots(printerDpi, Convert.ToDouble(templateDesignRowGap));
                //一张图片里打印的行数(新的一页单位)
                var printRowNum = (dataList.Count + perRowTempNum - 1) / perRowTempNum;
                // Ceiling division: 10 data rows at 4 per image gives (10 + 3) / 4 = 3 images, the
                // last one holding 2 labels. Only an empty dataList reaches 0 here.
                if (printRowNum <= 0) {
                    return null;
                }
                // The bitmap covers the whole paper, while the template sizes give the cell each
                // label is drawn into.
                var realPaperWidth = DpiUtils.MillimetersToDots(printerDpi, Convert.ToDouble(paperWidth));
                var realPaperHeight = DpiUtils.MillimetersToDots(printerDpi, Convert.ToDouble(paperHeight));
                var realTemplateWidth = DpiUtils.MillimetersToDots(printerDpi, Convert.ToDouble(templateWidth));
                var realTemplateHeight = DpiUtils.MillimetersToDots(printerDpi, Convert.ToDouble(templateHeight));
                for (var index = 0; index < printRowNum; index++) {
                    // SetResolution stores the printer DPI in the image, so one bitmap pixel
                    // matches one printer dot when the image is printed at its stated resolution.
                    var bitmap = new Bitmap(realPaperWidth, realPaperHeight);
                    bitmap.SetResolution(printerDpi, printerDpi);
                    var graphics = Graphics.FromImage(bitmap);
                    // With GDI+'s default prepend order, drawing coordinates are rotated first and
                    // then translated. At 90 degrees a point (x, y) lands at (H - y, x), where H
                    // is realTemplateHeight; at 180 at (W - x, H - y); at 270 at (y, W - x). This
                    // pulls the rotated first cell back inside the bitmap. Any other positive
                    // angle is rotated with no translation.
                    if (printRotation > 0) {
                        var tmpWidth = (int) templateWidth;
                        var tmpHeight = (int) templateHeight;
                        switch (printRotation) {
                            case 90:
                                graphics.TranslateTransform(realTemplateHeight, 0);
                                break;
                            case 180:
                                graphics.TranslateTransform(realTemplateWidth, realTemplateHeight);
                                break;
                            case 270:
                                graphics.TranslateTransform(0, realTemplateWidth);
                                break;
                        }
                        graphics.RotateTransform(printRotation);
                    }


                    // One-based cell position inside the current image; both advance only after
                    // all of a data row's items are drawn.
                    var rowIndex = 1;
                    var columnIndex = 1;
                    // Takes this image's slice of the data, for example rows 4 to 7 for index 1
                    // when 4 labels fit per image.
                    var itemInfos = dataList.Skip(index * perRowTempNum).Take(perRowTempNum).ToList();
                    foreach (var rowInfo in itemInfos) {
                        // The placeholder replacements below write into the Text of the items
                        // returned by ObjectUtils.Copy, not into template.ContentList directly.
                        var tmpTemplate = ObjectUtils.Copy(template.ContentList);
                        foreach (var item in tmpTemplate) {
                            // The pattern is lazy and does not cross a newline, so text holding two
                            // placeholders gives one match, and one lookup key, per placeholder.
                            var matchCollection = Regex.Matches(item.Text, "#(.*?)#");
                            for (var i = 0; i < matchCollection.Count; i++) {
                                var K = matchCollection[i].ToString();
                                var V = matchCollection[i].ToString();
                                // A placeholder can be redirected to another row key through
                                // allParamTable; without an entry the whole match, hashes included
                                // (for example "#Price#"), is the key looked up in the row.
                                if (allParamTable.ContainsKey(V)) {
                                    V = allParamTable[V].ToString();
                                }
                                if ((rowInfo.ContainsKey(V)) && (rowInfo[V] != null)) {
                                    // For an item whose text contains 会员价, a value that
                                    // TryConvertUtil.ToDecimal turns into 0 is replaced by "".
                                    // This writes into rowInfo itself, so the caller's Hashtable
                                    // changes, and later items of the same row see the empty value
                                    // too.
                                    if (item.Text.Contains("会员价")) {
                                        if (TryConvertUtil.ToDecimal(rowInfo[V].ToString(), 0) == 0) {
                                            rowInfo[V] = "";
                                        }
                                    }
                                    item.Text = item.Text.Replace(K, rowInfo[V].ToString());
                                } else {
                                    // Missing or null values erase the placeholder, so the raw
                                    // #...# marker is never printed.
                                    item.Text = item.Text.Replace(K, "");
                                }
                            }
                        }
                        // z is the ratio of the template width to the design rectangle's width,
                        // used to scale panel coordinates into the cell.
                        var w = rec.Width;
                        double z = realTempWidth / w;
                        if (printBorder) {
                            //绘制边框
                            var tmpX = (realTemplateWidth + realTempGap) * (columnIndex - 1);
                            var tmpY = (realTemplateHeight + realRowTemplateGap) * (rowIndex - 1);
                            // The offsets are swapped or negated per angle so that, after the
                            // transform above, columns still advance along the image's x axis and
                            // rows along its y axis. At 90 degrees, for example, tmpY = -(H + gap)
                            // for column 2 maps to image x from H + gap to 2H + gap.
                            if (printRotation > 0) {
                                switch (printRotation) {
                                    case 90:
                                        tmpY = ((realTemplateHeight*(columnIndex - 1)) + (realTempGap*(columnIndex - 1)))*-1;
                                        tmpX = realTemplateWidth * (rowIndex - 1) + realRowTemplateGap * (rowIndex - 1);
                                        break;
                                    case 180:
                                        tmpX *= -1;
                                        tmpY *= -1;
                                        break;
                                    case 270:
                                        tmpY = realTemplateHeight*(columnIndex - 1) + realTempGap*(columnIndex - 1);
                                        tmpX = (realTemplateWidth*(rowIndex - 1) + realRowTemplateGap*(rowIndex - 1)) * -1 ;
                                        break;
                                }
                            }
                            using (var pen = new Pen(Color.Black)) {
                                // DrawRectangle covers width + 1 pixels with a one-pixel pen, so
                                // subtracting 1 keeps the right and bottom edges inside the cell.
                                graphics.DrawRectangle(pen, new Rectangle(tmpX, tmpY, realTemplateWidth - 1, realTemplateHeight - 1));
                            }
                        }

                        foreach (var item in tmpTemplate) {
                            var templateSize = item.Font.EmSize;
                            // resolution is only used for the wrapped-line height below: a 9 pt
                            // font gives 1, and 12 pt gives 1.33.
                            var resolution = templateSize / 9f;

                            // A zero ratio would collapse every item onto the cell origin, so it
                            // falls back to no scaling.
                            z = z == 0 ? 1 : z;
                            // Example: item.X 10, z 1, and column 2 with a 320-dot template and a
                            // 16-dot gap give x = 10 + 336 + 10 = 356; the item offset is added
                            // once scaled and once unscaled.
                            var x = (int)((item.X * z) + ((realTemplateWidth + realTempGap) * (columnIndex - 1))) + item.X;
                            var y = (int)((item.Y * z) + ((realTemplateHeight + realRowTemplateGap) * (rowIndex - 1))) + item.Y;
                            // The rotated cases use the same row and column offsets as the border
                            // code above, swapped or negated per angle to match the transform set
                            // on graphics.
                            if (printRotation > 0) {
                                switch (printRotation) {
                                    case 90:
                                        x = ((item.X + (rowIndex - 1) * realTemplateWidth + realRowTemplateGap * (rowIndex - 1)) + item.X);
                                        y = (item.Y - (columnIndex - 1) * realTemplateHeight - realTempGap * (columnIndex - 1)) + item.Y;
                                        break;
                                    case 180:
                                        x = x * -1;
                                        x += realRowTemplateGap;
                                        y = (y - item.Y * 2) * -1 + item.Y;
                                        break;
                                    case 270:
                                        x = (item.X - (rowIndex - 1) * realTemplateWidth - realRowTemplateGap * (rowIndex - 1)) + item.X;
                                        y = (item.Y + (columnIndex - 1) * realTemplateHeight + realTempGap * (columnIndex - 1)) + item.Y;
                                        break;
                                }
                            }
                            // The converted barcode height is used as both the width and the
                            // height of the barcode image, for QR and linear codes alike.
                            var barcodeWide = DpiUtils.DotsToPixels((int) barcodeHeight, printerDpi);
                            if (item.Name == "itemBarCodeCom") {
                                // A missing, null or empty #BarCode# entry draws no barcode, as in
                                // TscPrinter. The same holds for #SubNo# and #SpecCode# below.
                                var value = Convert.ToString(rowInfo["#BarCode#"]);
                                if (string.IsNullOrEmpty(value)) {
                                    continue;
                                }
                                // When the printer's barcode type is 二维码, this item becomes a QR
                                // code whose quiet-zone margin comes from the line-width setting.
                                // A write failure is logged and only this item is skipped; the
                                // rest of the label still draws.
                                if (printer.BarcodeType == BarcodeTypeEnum.二维码) {
                                    var barcodeWriter = new BarcodeWriter();
                                    barcodeWriter.Format = BarcodeFormat.QR_CODE;
                                    var options = new QrCodeEncodingOptions {
                                        DisableECI = true,
                                        CharacterSet = "UTF-8",
                                        Width = barcodeWide,
                                        Height = barcodeWide,
                                        Margin = (int) barcodeLineWidth
                                    };
                                    barcodeWriter.Options = options;
                                    try {
                                        var barcodeBitmap = barcodeWriter.Write(value);
                                        graphics.DrawImage(barcodeBitmap, new Point(x, y));
                                        continue;
                                    } catch (Exception ex) {
                                        logger.Error(ex, "绘制条码异常");
                                        continue;
                                    }
                                }

                                // The symbology is chosen by value length. A 13-character value
                                // such as 6901234567892 uses the BarcodeFormat13 setting, an
                                // 8-character one uses BarcodeFormat8, and any other length uses
                                // the general BarcodeFormat.
                                var type = TscBarcodeFormat.CODE128;
                                switch (value.Length) {
                                    case 8:
                                        type = ZxingCode2BacodeType(tmpBarcodeFormat8);
                                        break;
                                    case 13:
                                        type = ZxingCode2BacodeType(tmpBarcodeFormat13);
                                        break;
                                    default:
                                        type = ZxingCode2BacodeType(tmpBarcodeFormat);
                                        break;
                                }
                                // BarcodeLib renders the bars with the value as a caption beneath
                                // them. There is no local catch here, so an Encode exception
                                // reaches the outer catch: generation stops, the bitmap in
                                // progress is not added, and only the images already finished are
                                // returned.
                                using (Barcode barcodeBitmap = new Barcode()) {
                                    barcodeBitmap.BackColor = Color.White;
                                    barcodeBitmap.ForeColor = Color.Black;
                                    barcodeBitmap.IncludeLabel = true;
                                    barcodeBitmap.Alignment = AlignmentPositions.LEFT;
                                    barcodeBitmap.LabelPosition = LabelPositions.BOTTOMCENTER;
                                    barcodeBitmap.ImageFormat = ImageFormat.Jpeg;
                                    // The caption font is created for each barcode and disposed
                                    // after the image is drawn.
                                    var font = new Font("verdana", 8);
                                    barcodeBitmap.LabelFont = font;
                                    barcodeBitmap.Height = barcodeWide;
                                    barcodeBitmap.Width = barcodeWide;
                                    barcodeBitmap.BarWidth = (Int32) barcodeLineWidth;
                                    barcodeBitmap.RawData = value;
                                    barcodeBitmap.AlternateLabel = value;
                                    Image barcode = barcodeBitmap.Encode(type, value);
                                    graphics.DrawImage(barcode, new Point(x, y));
                                    barcode.Dispose();
                                    font.Dispose();
                                    continue;
                                }
                            }
                            
                            // Same handling as the main barcode, but fed from the row's #SubNo#
                            // value.
                            if (item.Name == "itemSubNoCom") {
                                var value = Convert.ToString(rowInfo["#SubNo#"]);
                                if (string.IsNullOrEmpty(value)) {
                                    continue;
                                }
                                if (printer.BarcodeType == BarcodeTypeEnum.二维码) {
                                    var barcodeWriter = new BarcodeWriter();
                                    barcodeWriter.Format = BarcodeFormat.QR_CODE;
                                    var options = new QrCodeEncodingOptions {
                                        DisableECI = true,
                                        CharacterSet = "UTF-8",
                                        Width = barcodeWide,
                                        Height = barcodeWide,
                                        Margin = (int) barcodeLineWidth
                                    };
                                    barcodeWriter.Options = options;
                                    try {
                                        var barcodeBitmap = barcodeWriter.Write(value);
                                        graphics.DrawImage(barcodeBitmap, new Point(x, y));
                                        continue;
                                    } catch (Exception ex) {
                                        logger.Error(ex, "绘制条码异常");
                                        continue;
                                    }
                                }
                                
                                var type = TscBarcodeFormat.CODE128;
                                switch (value.Length) {
                                    case 8:
                                        type = ZxingCode2BacodeType(tmpBarcodeFormat8);
                                        break;
                                    case 13:
                                        type = ZxingCode2BacodeType(tmpBarcodeFormat13);
                                        break;
                                    default:
                                        type = ZxingCode2BacodeType(tmpBarcodeFormat);
                                        break;
                                }
                                using (Barcode barcodeBitmap = new Barcode()) {
                                    barcodeBitmap.BackColor = Color.White;
                                    barcodeBitmap.ForeColor = Color.Black;
                                    barcodeBitmap.IncludeLabel = true;
                                    barcodeBitmap.Alignment = AlignmentPositions.LEFT;
                                    barcodeBitmap.LabelPosition = LabelPositions.BOTTOMCENTER;
                                    barcodeBitmap.ImageFormat = ImageFormat.Jpeg;
                                    var font = new Font("verdana", 8);
                                    barcodeBitmap.LabelFont = font;
                                    barcodeBitmap.Height = barcodeWide;
                                    barcodeBitmap.Width = barcodeWide;
                                    barcodeBitmap.BarWidth = (Int32) barcodeLineWidth;
                                    barcodeBitmap.RawData = value;
                                    barcodeBitmap.AlternateLabel = value;
                                    Image barcode = barcodeBitmap.Encode(type, value);
                                    graphics.DrawImage(barcode, new Point(x, y));
                                    barcode.Dispose();
                                    font.Dispose();
                                    continue;
                                }
                            } 
                            
                            // Same handling again, fed from the row's #SpecCode# value.
                            if (item.Name == "itemSpecCodeCom") {
                                var value = Convert.ToString(rowInfo["#SpecCode#"]);
                                if (string.IsNullOrEmpty(value)) {
                                    continue;
                                }
                                if (printer.BarcodeType == BarcodeTypeEnum.二维码) {
                                    var barcodeWriter = new BarcodeWriter();
                                    barcodeWriter.Format = BarcodeFormat.QR_CODE;
                                    var options = new QrCodeEncodingOptions {
                                        DisableECI = true,
                                        CharacterSet = "UTF-8",
                                        Width = barcodeWide,
                                        Height = barcodeWide,
                                        Margin = (int) barcodeLineWidth
                                    };
                                    barcodeWriter.Options = options;
                                    try {
                                        var barcodeBitmap = barcodeWriter.Write(value);
                                        graphics.DrawImage(barcodeBitmap, new Point(x, y));
                                        continue;
                                    } catch (Exception ex) {
                                        logger.Error(ex, "绘制条码异常");
                                        continue;
                                    }
                                }
                                
                                var type = TscBarcodeFormat.CODE128;
                                switch (value.Length) {
                                    case 8:
                                        type = ZxingCode2BacodeType(tmpBarcodeFormat8);
                                        break;
                                    case 13:
                                        type = ZxingCode2BacodeType(tmpBarcodeFormat13);
                                        break;
                                    default:
                                        type = ZxingCode2BacodeType(tmpBarcodeFormat);
                                        break;
                                }
                                using (Barcode barcodeBitmap = new Barcode()) {
                                    barcodeBitmap.BackColor = Color.White;
                                    barcodeBitmap.ForeColor = Color.Black;
                                    barcodeBitmap.IncludeLabel = true;
                                    barcodeBitmap.Alignment = AlignmentPositions.LEFT;
                                    barcodeBitmap.LabelPosition = LabelPositions.BOTTOMCENTER;
                                    barcodeBitmap.ImageFormat = ImageFormat.Jpeg;
                                    var font = new Font("verdana", 8);
                                    barcodeBitmap.LabelFont = font;
                                    barcodeBitmap.Height = barcodeWide;
                                    barcodeBitmap.Width = barcodeWide;
                                    barcodeBitmap.BarWidth = (Int32) barcodeLineWidth;
                                    barcodeBitmap.RawData = value;
                                    barcodeBitmap.AlternateLabel = value;
                                    Image barcode = barcodeBitmap.Encode(type, value);
                                    graphics.DrawImage(barcode, new Point(x, y));
                                    barcode.Dispose();
                                    font.Dispose();
                                    continue;
                                }
                            }


                            // Wrapping applies only when the item's name is in
                            // NeedNewLinePrintItemNames and the product-name line-break box is
                            // checked; otherwise DrawString writes the text on a single line with
                            // no width limit.
                            if (BarcodePrinterUtils.NeedNewLinePrintItemNames.Contains(item.Name) &&
                                chxProNameNewLine.Checked) {
                                // Line height scales with font size: 9 pt gives 27 and 12 pt gives
                                // 36.
                                var lineHeight = resolution * 27; //每行换行的高度
                                WordBreak(graphics, printerDpi, templateWidth, leftPadding, item, resolution, x, y, lineHeight, 2);
                            }else
                            {
                                // A GDI Font is rebuilt from the stored FontEntity for each item
                                // and disposed right after drawing.
                                FontEntity fontEntity = item.Font;
                                using (var font = new Font(fontEntity.FamilyName, fontEntity.EmSize, fontEntity.Style, fontEntity.Unit, fontEntity.GdiCharSet, fontEntity.GdiVerticalFont)) {
                                    graphics.DrawString(item.Text, font, Brushes.Black, x, y);
                                }
                            }
                        }

                        // With 3 columns, rows fill columns 1, 2 and 3, then wrap to row 2. The
                        // last-row test compares Hashtable references, so a short final group also
                        // resets the position.
                        if ((columnIndex == design) || (rowInfo == itemInfos[itemInfos.Count - 1])) {
                            columnIndex = 1;
                            rowIndex++;
                        } else {
                            columnIndex++;
                        }
                    }

                    // Only the Graphics is released here; the bitmap stays alive inside the
                    // returned list.
                    graphics.Dispose();
                    bitMapList.Add(bitmap);
                }
            } catch (Exception ex) {
                // Logging replaces rethrowing, so callers detect failure only from a short or
                // empty list.
                logger.Error(ex, "生成打印图片异常");
            }

            return bitMapList;
        }

        /// <summary>
        /// Sends the rows to a TSC printer through the port named in printer.Data["drive"]. The
        /// page is set up once, then each data row's commands are queued into the printer buffer.
        /// Every LabelColumnNum rows, or at the last row, one strip of labels is printed and the
        /// buffer is cleared. Errors are logged, not rethrown, and the port is closed in finally
        /// either way.
        /// </summary>
        public void TscPrinter(PrinterTemplate template, List<Hashtable> dataList, PrinterObject printer) {
            try {
                var templateDesignRowGap = template.Control.LabelRowLength;
                var haveGap = template.Control.LabelColumnLength;
                var templateWidth = template.Control.BqWidth;
                var templateHeight = template.Control.BqHeight;
                var barcodeHeight = template.Control.BarcodeHeight;
                var design = template.Control.LabelColumnNum;
                var printBorder = template.Control.PrintBorder; //是否打印边框
                BarcodeFormat tmpBarcodeFormat = BarcodeFormat.CODE_128;
                Enum.TryParse(printer.BarcodeFormat, out tmpBarcodeFormat);
                var orgTscBarcodeFormat = Convert2TscBarcode(tmpBarcodeFormat);

                BarcodeFormat tmpBarcodeFormat8 = BarcodeFormat.CODE_128;
                Enum.TryParse(printer.BarcodeFormat8, out tmpBarcodeFormat8);
                var orgTscBarcodeFormat8 = Convert2TscBarcode(tmpBarcodeFormat8);

                BarcodeFormat tmpBarcodeFormat13 = BarcodeFormat.CODE_128;
                Enum.TryParse(printer.BarcodeFormat13, out tmpBarcodeFormat13);
                var orgTscBarcodeFormat13 = Convert2TscBarcode(tmpBarcodeFormat13);

                var leftPadding = template.Control.LeftPadding;
                var topPadding = template.Control.TopPadding;
                var barcodeLineWidth = template.Control.BarcodeLineWidth;
                int printerDpi = printer.Dpi;
                var port = printer.Data["drive"];
                var printRotation = printer.Bqxz; //打印旋转度数
                var tscBqMd = printer.Density;
                var printerSensor = printer.Sensor;
                var blackLineHeight = printer.BlackLineHeight;
                var blackAttachLength = printer.BlackAttachLength;
                // The physical strip width covers all columns plus the gaps between them; for
                // example, 2 columns of 40 mm with a 2 mm gap give 40 * 2 + 2 * 1 = 82.
                var width = templateWidth * design + haveGap * (design - 1);
            
                TSCLIB_DLL.openport(port);
                // The sixth argument is the black-line height when the black-mark sensor is
                // selected, and the template's row gap for any other sensor.
                TSCLIB_DLL.setup(width.ToString(), templateHeight.ToString(), "4", tscBqMd.ToString(), Convert.ToString((int)printerSensor), printerSensor == PrinterSensorTypeEnum.黑标感测器 ? blackLineHeight.ToString() : templateDesignRowGap.ToString(), "0");
                // Clearing before the first label keeps commands left in the printer's buffer out
                // of the first strip.
                TSCLIB_DLL.clearbuffer();
                // Column (1 to LabelColumnNum) that the current data row occupies within the strip
                // being built.
                var prevRow = 1;
                foreach (var rowInfo in dataList) {
                    // Placeholders are filled as in ExportPrintImg, but without the 会员价
                    // zero-blanking rule.
                    var tmpTemplate = ObjectUtils.Copy(template.ContentList);
                    foreach (var item in tmpTemplate) {
                        var matchCollection = Regex.Matches(item.Text, "#(.*?)#");
                        for (var i = 0; i < matchCollection.Count; i++) {
                            var K = matchCollection[i].ToString();
                            var V = matchCollection[i].ToString();
                            if (allParamTable.ContainsKey(V)) {
                                V = allParamTable[V].ToString();
                            }
                            if ((rowInfo.ContainsKey(V)) && (rowInfo[V] != null)) {
                                item.Text = item.Text.Replace(K, rowInfo[V].ToString());
                            } else {
                                item.Text = item.Text.Replace(K, "");
                            }
                        }
                    }
                    foreach (var item in tmpTemplate) {
                        // At 180 degrees each item is mirrored within the template, measured from
                        // the right and bottom edges in pixels.
                        if (printRotation == 180) {
                            item.X = DpiUtils.MillimetersToPixelsWidth(templateWidth) - item.X;
                            item.Y = DpiUtils.MillimetersToPixelsWidth(templateHeight) - item.Y;
                        }

                        // Column offset in dots. In mm, for column 2 with 40 mm labels, a 2 mm gap
                        // and 1 mm left padding, the item is shifted by 40 + 2 + 1 = 43 mm before
                        // its own design position is added.
                        var xGap = DpiUtils.MillimetersToDots(printerDpi, Convert.ToDouble(haveGap*(prevRow - 1)));
                        var x = (DpiUtils.PixelsToDots(item.X, printerDpi) + DpiUtils.MillimetersToDots(printerDpi, Convert.ToDouble((prevRow - 1) * templateWidth)) + xGap + DpiUtils.MillimetersToDots(printerDpi, leftPadding));
                        // No row offset is added, because each printed strip holds a single row of
                        // labels.
                        var y = (DpiUtils.PixelsToDots(item.Y, printerDpi) + DpiUtils.MillimetersToDots(printerDpi, topPadding));
                        if (item.Name == "itemBarCodeCom") {
                            var value = Convert.ToString(rowInfo["#BarCode#"]);
                            var barcodeFormat = orgTscBarcodeFormat;
                            if (!string.IsNullOrEmpty(value)) {
                                switch (value.Length) {
                                    case 8:
                                        barcodeFormat = orgTscBarcodeFormat8;
                                        break;
                                    case 13:
                                        barcodeFormat = orgTscBarcodeFormat13;
                                        break;
                                    default:
                                        barcodeFormat = orgTscBarcodeFormat;
                                        break;
                                }
                                // The line-width setting is passed for both of the two bar-width
                                // arguments. Empty values queue nothing for this item.
                                TSCLIB_DLL.barcode(x.ToString(), y.ToString(), barcodeFormat,
                                    barcodeHeight.ToString(), "1", printRotation.ToString(),
                                    barcodeLineWidth.ToString(), barcodeLineWidth.ToString(),
                                    value);
                            }
                        } else if (item.Name == "itemSubNoCom") {
                            var value = Convert.ToString(rowInfo["#SubNo#"]);
                            var barcodeFormat = orgTscBarcodeFormat;
                            if (!string.IsNullOrEmpty(value)) {
                                switch (value.Length) {
                                    case 8:
                                        barcodeFormat = orgTscBarcodeFormat8;
                                        break;
                                    case 13:
                                        barcodeFormat = orgTscBarcodeFormat13;
                                        break;
                                    default:
                                        barcodeFormat = orgTscBarcodeFormat;
                                        break;
                                }
                                TSCLIB_DLL.barcode(x.ToString(), y.ToString(), barcodeFormat,
                                    barcodeHeight.ToString(), "1", printRotation.ToString(),
                                    barcodeLineWidth.ToString(), barcodeLineWidth.ToString(),
                                    value);
                            }
                        } else if (item.Name == "itemSpecCodeCom") {
                            var value = Convert.ToString(rowInfo["#SpecCode#"]);
                            var barcodeFormat = orgTscBarcodeFormat;
                            if (!string.IsNullOrEmpty(value)) {
                                switch (value.Length) {
                                    case 8:
                                        barcodeFormat = orgTscBarcodeFormat8;
                                        break;
                                    case 13:
                                        barcodeFormat = orgTscBarcodeFormat13;
                                        break;
                                    default:
                                        barcodeFormat = orgTscBarcodeFormat;
                                        break;
                                }
                                TSCLIB_DLL.barcode(x.ToString(), y.ToString(), barcodeFormat,
                                    barcodeHeight.ToString(), "1", printRotation.ToString(),
                                    barcodeLineWidth.ToString(), barcodeLineWidth.ToString(),
                                    value);
                            }
                        } else if (BarcodePrinterUtils.NeedNewLinePrintItemNames.Contains(item.Name)) {
                            //贴纸换行
                            var oneLineNum = DpiUtils.GetStrNumOneRow(printerDpi, (double) (templateWidth - leftPadding)) - 1;
                            // Lines are split at one character fewer than GetStrNumOneRow allows
                            // for the printable width. Each part is printed EmSize * 3 dots lower
                            // than the previous one, with EmSize truncated first, so 10.5 gives
                            // 30. Unlike ExportPrintImg, this path does not consult the line-break
                            // checkbox.
                            if (StringUtils.GetPrintStringLength(item.Text) > oneLineNum) {
                                var splits = StringUtils.GetStringSplit(item.Text, oneLineNum);
                                var newLine = 0;
                                var gap = ((int)item.Font.EmSize) * 3;
                                foreach (var split in splits) {
                                    TSCLIB_DLL.windowsfont((int)x, (int)(y+ (gap * newLine)), (int)item.Font.EmSize * 3, printRotation, TransTscFontStyle(item.Font.Style), 0, item.Font.FamilyName, split);
                                    newLine++;
                                }
                            } else {
                                TSCLIB_DLL.windowsfont((int) x, (int) y, (int) item.Font.EmSize*3, printRotation,
                                    TransTscFontStyle(item.Font.Style), 0, item.Font.FamilyName, item.Text);
                            }
                        } else if (BarcodePrinterUtils.NeedSplitPrintItemNames.Contains(item.Name)) {
                            // Items in NeedSplitPrintItemNames are cut rather than wrapped: when
                            // the text is too long, only the first split segment is printed.
                            var oneLineNum = DpiUtils.GetStrNumOneRow(printerDpi, (double)(templateWidth - leftPadding)) - 1;
                            if (StringUtils.GetPrintStringLength(item.Text) > oneLineNum) {
                                var splits = StringUtils.GetStringSplit(item.Text, oneLineNum);
                                var newLine = 0;
                                var realPrintText = splits[0];
                                var gap = ((int)item.Font.EmSize) * 3;
                                TSCLIB_DLL.windowsfont((int)x, (int)(y+ (gap * newLine)), (int)item.Font.EmSize * 3, printRotation, TransTscFontStyle(item.Font.Style), 0, item.Font.FamilyName, realPrintText);
                            } else {
                                TSCLIB_DLL.windowsfont((int) x, (int) y, (int) item.Font.EmSize * 3, printRotation,
                                    TransTscFontStyle(item.Font.Style), 0, item.Font.FamilyName, item.Text);
                            }
                        } else {
                            TSCLIB_DLL.windowsfont((int) x, (int) y, (int) item.Font.EmSize*3, printRotation,
                                TransTscFontStyle(item.Font.Style), 0, item.Font.FamilyName, item.Text);
                        }
                    }

                    // A strip is printed once every column is filled or the row is the final
                    // Hashtable by reference; prevRow then restarts at column 1 for the next
                    // strip.
                    if ((prevRow == design) || (rowInfo == dataList[dataList.Count - 1])) {
                        TSCLIB_DLL.printlabel("1", "1");
                        TSCLIB_DLL.clearbuffer();
                        prevRow = 1;
                        if (printer.PrintDelay > 0) {
                            // PrintDelay is in seconds; 0.5 waits 500 ms between strips.
                            Thread.Sleep(decimal.ToInt32(printer.PrintDelay*1000));
                        }
                    } else {
                        prevRow += 1;
                    } 
                }
            } catch (Exception ex) {
                logger.Error(ex, "tsc打印异常");
            } finally {
                // Runs after success or failure, so the port is released even when setup or a
                // print command throws.
                TSCLIB_DLL.closeport();
            }
        }

        /// <summary>
        /// 转化字体样式
        /// </summary>
        /// <param name="style"></param>
        /// <returns></returns>
        private int TransTscFontStyle(FontStyle style) {
            // Maps GDI+ styles to TSC's 0 to 3 codes. The switch matches whole flag values, so any
            // style including Underline or Strikeout, such as Bold | Underline, falls to 0.
            int retStyle = 0;
            switch (style) {
                case FontStyle.Regular:
                    retStyle = 0;
                    break;
                case FontStyle.Italic:
                    retStyle = 1;
                    break;
                case FontStyle.Bold:
                    retStyle = 2;
                    break;
                case FontStyle.Bold | FontStyle.Italic:
                    retStyle = 3;
                    break;
                default:
                    retStyle = 0;
                    break;
            }
            return retStyle;
        }

        /// <summary>
        /// Maps ZXing formats to TSC barcode type names; formats with no case here, such as
        /// QR_CODE, yield "128".
        /// </summary>
        public string Convert2TscBarcode(BarcodeFormat barcodeFormatVal) {
            string retVal = "128";
            switch (barcodeFormatVal) {
                case BarcodeFormat.CODE_128:
                    retVal = "128";
                    break;
                case BarcodeFormat.CODE_39:
                    retVal = "39";
                    break;
                case BarcodeFormat.CODABAR:
                    retVal = "CODA";
                    break;
                case BarcodeFormat.CODE_93:
                    retVal = "93";
                    break;
                case BarcodeFormat.EAN_13:
                    retVal = "EAN13";
                    break;
                case BarcodeFormat.EAN_8:
                    retVal = "EAN8";
                    break;
                case BarcodeFormat.UPC_A:
                    retVal = "UPCA";
                    break;
                case BarcodeFormat.UPC_E:
                    retVal = "UPCE";
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Builds a PrinterTemplate from the current design panel: the control settings from
        /// InstallPrinterControl plus one PrinterContent per panel control, holding its position,
        /// size, text, name, type and font.
        /// </summary>
        private PrinterTemplate GetPrinterTemplate(bool enableFlag = true) {
            var printerTemplate = new PrinterTemplate();
            printerTemplate.Control = InstallPrinterControl();
            var printerContents = new List<PrinterContent>();
            foreach (Control control in labelDesignPanel.Controls) {

                // Text boxes named in colorSizeList are skipped because they share a line with
                // colour and size.
                if (control is TextBoxExt && colorSizeList.Contains(control.Name)) {
                    continue; //去除染色工艺和布幅尺寸（与颜色尺码共用一行）
                }

                if (enableFlag) {
                    // Rectangle.Contains(Point) tests only the control's top-left corner, so a
                    // control starting inside rec is kept even if it extends past the edge.
                    if (rec.Contains(control.Location)) {
                        var printerContent = new PrinterContent();
                        printerContent.X = control.Location.X;
                        printerContent.Y = control.Location.Y;

                        printerContent.Rotation = "0";
                        Font font = control.Font;
                        FontEntity fontEntity = new FontEntity();
                        fontEntity.FamilyName = font.Name;
                        fontEntity.EmSize = font.Size;
                        fontEntity.GdiVerticalFont = font.GdiVerticalFont;
                        fontEntity.GdiCharSet = font.GdiCharSet;
                        fontEntity.Style = font.Style;
                        fontEntity.Unit = font.Unit;
                        printerContent.Font = fontEntity;
                        printerContent.X_multiplication = 1;
                        printerContent.Y_multiplication = 1;

                        printerContent.Type = control.GetType().ToString();
                        printerContent.Text = control.Text;
                        printerContent.Name = control.Name;

                        printerContent.Width = control.Width;
                        printerContent.Height = control.Height;

                        printerContents.Add(printerContent);
                    }
                } else {
                    // With enableFlag false, every remaining control is kept regardless of rec,
                    // and magnification factors are derived from font size.
                    var printerContent = new PrinterContent();
                    printerContent.X = control.Location.X;
                    printerContent.Y = control.Location.Y;

                    printerContent.Rotation = "0";
                    var fontSize = control.Font.Size;
                    var xMultiplication = 1;
                    var yMultiplication = 1;
                    Font font = control.Font;
                    FontEntity fontEntity = new FontEntity();
                    fontEntity.FamilyName = font.Name;
                    fontEntity.EmSize = font.Size;
                    fontEntity.GdiVerticalFont = font.GdiVerticalFont;
                    fontEntity.GdiCharSet = font.GdiCharSet;
                    fontEntity.Style = font.Style;
                    fontEntity.Unit = font.Unit;
                    printerContent.Font = fontEntity;

                    // Exact font sizes pick the factors: 12 pt doubles Y, 15 pt doubles X, and 18
                    // pt doubles both; every other size keeps 1 by 1.
                    if (fontSize == 12f) {
                        yMultiplication = 2;
                    } else if (fontSize == 15f) {
                        xMultiplication = 2;
                    } else if (fontSize == 18f) {
                        xMultiplication = 2;
                        yMultiplication = 2;
                    }

                    printerContent.X_multiplication = xMultiplication;
                    printerContent.Y_multiplication = yMultiplication;
                    printerContent.Type = control.GetType().ToString();
                    printerContent.Text = control.Text;
                    printerContent.Name = control.Name;

                    printerContent.Width = control.Width;
                    printerContent.Height = control.Height;

                    printerContents.Add(printerContent);
                }
            }

            printerTemplate.ContentList = printerContents;
            return printerTemplate;
        }

        private PrinterControl InstallPrinterControl() {
            // Captures the current setting controls. Paddings and the column count are cast to
            // int, so a padding of 2.7 is stored as 2.
            return new PrinterControl {
                LabelType = GetLabelType(),
                BqWidth = labelWidthCom.Value,
                BqHeight = labelHeightCom.Value,
                BarcodeLineWidth = barcodeLineWidthCom.Value,
                BarcodeHeight = barcodeHeightCom.Value,
                LabelColumnLength = labelColumnLengthCom.Value,
                LabelColumnNum = (int) labelColumnNumCom.Value,
                LabelRowLength = labelRowLengthCom.Value,
                TopPadding = (int) labelTopPaddingCom.Value,
                LeftPadding = (int) labelLeftPaddingCom.Value,
                PrintBorder = cbxPrintBorder.Checked,
                ProductNameNewLine = chxProNameNewLine.Checked
            };
        }

        /// <summary>
        /// Lets the user save the current design as a .tem file, starting in the default template
        /// folder. It then records the chosen path as the last template and saves default settings
        /// before reporting success or failure.
        /// </summary>
        private void SaveTemplateToCom_Click(object sender, EventArgs e) {
            SaveFileDialog df = new SaveFileDialog();
            df.Filter = @" tem files(*.tem)|*.tem";
            df.FilterIndex = 2;
            // The folder is created before the dialog opens so that InitialDirectory points to an
            // existing path.
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DEFAULT_TEM_PATH);
            if (!Directory.Exists(path)) {
                Directory.CreateDirectory(path);
            }
            df.InitialDirectory = path;
            if (df.ShowDialog() == DialogResult.OK) {
                string path2 = df.FileName;
                bool result = SaveTem(path2);
                // The path is remembered and the settings are saved even when SaveTem reports
                // failure.
                last_select_template = path2;
                SaveDefaultSetting();
                MessageBox.Show(result ? "保存成功" : "保存失败");
            }
        }

        /// <summary>
        /// Marks the barcode control as being moved and records the press point in the control's
        /// own coordinates.
        /// </summary>
        private void itemBarCodeCom_MouseDown(object sender, MouseEventArgs e) {
            this.MoveFlag = true;
            this.xPos = e.X;
            this.yPos = e.Y;
        }

        /// <summary>
        /// Clears MoveFlag, ending the move started in MouseDown.
        /// </summary>
        private void itemBarCodeCom_MouseUp(object sender, MouseEventArgs e) {
            this.MoveFlag = false;
        }
    }
}
