/*
 * Prints label rows on a label printer through one of two native libraries: DoPrint sends
 * driver-type printers to PrintByDriver, which uses WINPSKDll, and all other port types to
 * PrintByPort, which uses CDFPSKDll. Both paths read the label layout from the template and the
 * print settings from the printer, open the port, and set label height and width in dots. For
 * every Hashtable in the data list they copy the template contents, fill the #...# placeholders,
 * and draw the border, barcode and text shifted to the current column. Labels sit side by side in
 * LabelColumnNum columns, and a label is printed when a row fills or the data runs out. The port
 * is closed in a finally block, and the static seqParam counter is shared by both paths and every
 * instance.
 */
using System;
using ZXing;
using System.IO;
using System.Linq;
using System.Threading;
using NLog;
using System.Collections;
using System.Collections.Generic;
using EPOS.Common.Utils;
using EPOS.Common;
using LabelPrinterV3.Entity;
using LabelPrinterV3.Utils;
using System.Text.RegularExpressions;

namespace LabelPrinterV3.Api
{
    /// <summary>
    /// postek博思得打印机
    /// </summary>
    public class Postek : IBarcodePrinter
    {
        /// <summary>
        /// One static logger is shared by every instance; each print path logs failures here, and
        /// the driver path also logs each native call result.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Only the CheckDll error message uses this display name.
        /// </summary>
        private static readonly string tag = "Postek博思得条码打印机";
        /// <summary>
        /// Incremented after each PTK_DrawTextTrueTypeW call in either path, and its string form is
        /// passed as that call's second-to-last argument, so every text item in a process gets a
        /// different value; this class never resets it.
        /// </summary>
        private static int seqParam = 1;

        /// <summary>
        /// Returns true only when both CDFPSK.dll and WINPSK.dll are present in the application
        /// base directory; an exception while checking is logged and reported as false.
        /// </summary>
        public bool CheckDll()
        {
            try
            {
                var paramList = new Dictionary<string, bool>()
                {
                    {"CDFPSK",File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"CDFPSK.dll")) },
                    {"WINPSK",File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"WINPSK.dll")) },
                };
                // Counts the entries whose file exists and compares that with the total, so with
                // these two entries one missing file makes the result false.
                return paramList.Count(x => x.Value == true) == paramList.Count;
            }
            catch (Exception ex)
            {
                logger.Error(ex, string.Format("检查{0}发生异常", tag));
                return false;
            }
        }

        /// <summary>
        /// Concatenates the PrinterInstallUrl app setting directly with the zip name, so the
        /// setting must already end with its separator; a missing setting is null, and the result
        /// is then just "PostekDLL.zip".
        /// </summary>
        public string GetInstallUrl()
        {
            return System.Configuration.ConfigurationManager.AppSettings["PrinterInstallUrl"] + "PostekDLL.zip";
        }

        /// <summary>
        /// Picks the print path from the port type and turns any exception that escapes it into
        /// (false, "打印异常"), so callers always get a tuple back.
        /// </summary>
        public Tuple<bool, string> DoPrint(PrinterTemplate template, List<Hashtable> dataList, PrinterObject printer, Hashtable allParamTable)
        {
            // Success with an empty message is the default; each branch below replaces it with the
            // path's own result.
            Tuple<bool, string> result = new Tuple<bool, string>(true, string.Empty);
            try
            {
                if (printer.PortType == PortType.驱动)
                {
                    result = PrintByDriver(template, dataList, printer, allParamTable);
                }
                else
                {
                    result = PrintByPort(template, dataList, printer, allParamTable);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "postek打印异常");
                result = new Tuple<bool, string>(false, "打印异常");
            }
            return result;
        }

        /// <summary>
        /// Prints through CDFPSKDll on serial, parallel, network or USB ports. Settings are sent
        /// once after the port opens, and the buffer is cleared after each printed row. The early
        /// returns inside the try still run the finally block, so the port is closed on open
        /// failure, print failure and exception alike.
        /// </summary>
        private Tuple<bool, string> PrintByPort(PrinterTemplate template, List<Hashtable> dataList, PrinterObject printer, Hashtable allParamTable)
        {
            Tuple<bool, string> result = new Tuple<bool, string>(true, string.Empty);
            try
            {
                //模板属性
                decimal bqRowLength = template.Control.LabelRowLength;
                // LabelColumnLength is used below as the horizontal gap in millimetres between
                // columns. LabelRowLength is used as the vertical gap fed to the gap sensor.
                decimal bqColLength = template.Control.LabelColumnLength;
                decimal bqWidth = template.Control.BqWidth;
                decimal bqHeight = template.Control.BqHeight;
                decimal barcodeHeight = template.Control.BarcodeHeight;
                // Number of labels laid out side by side in one printed row; rowTipPrintCount
                // counts up to this value.
                int bqColNum = template.Control.LabelColumnNum;
                bool bqPrintBorder = template.Control.PrintBorder;
                //打印机属性
                BarcodeFormat barcodeFormat = BarcodeFormat.CODE_128;
                // When parsing fails, TryParse sets the out value to the enum's zero value rather
                // than keeping CODE_128; zero matches no case in Convert2PrinterBarcode, which
                // still falls back to "1", the same code as CODE_128.
                Enum.TryParse<BarcodeFormat>(printer.BarcodeFormat, out barcodeFormat);
                var barcodeFormatText = Convert2PrinterBarcode(barcodeFormat);
                BarcodeFormat barcodeFormat8 = BarcodeFormat.CODE_128;
                Enum.TryParse<BarcodeFormat>(printer.BarcodeFormat8, out barcodeFormat8);
                // The 8-character and 13-character formats are chosen per barcode value further
                // down, by the length of the barcode text.
                var barcodeFormatText8 = Convert2PrinterBarcode(barcodeFormat8);
                BarcodeFormat barcodeFormat13 = BarcodeFormat.CODE_128;
                Enum.TryParse<BarcodeFormat>(printer.BarcodeFormat13, out barcodeFormat13);
                var barcodeFormatText13 = Convert2PrinterBarcode(barcodeFormat13);
                // Left and top padding are whole millimetres; they are converted to dots and added
                // to every text and barcode position, but not to the border.
                int itemColPaddingLeft = template.Control.LeftPadding;
                int itemRowPaddingTop = template.Control.TopPadding;
                decimal barcodeLineWidth = template.Control.BarcodeLineWidth;
                int dpi = printer.Dpi; //打印密度
                string port = printer.Data["drive"];
                int bqxz = printer.Bqxz;//标签旋转
                int density = printer.Density;//色带浓度
                PrinterSensorTypeEnum sensor = printer.Sensor;//传感器类型
                int blackLineHeight = printer.BlackLineHeight;//定位孔或黑线-高度，单位mm
                int blackAttachLength = printer.BlackAttachLength;//定位孔或黑线-附加长度，单位mm

                //判断列是否满足实际标签纸宽度
                decimal tagWidth = bqWidth * bqColNum + bqColLength * (bqColNum - 1);

                // Converts the port type and name into the numeric port id that CDFPSKDll.OpenPort
                // takes; Trans2PostekPort throws for driver ports, and that exception is caught
                // below.
                uint postetPort = Trans2PostekPort(printer);
                // Any non-zero code from OpenPort is returned to the caller in the failure
                // message.
                int openResult = CDFPSKDll.OpenPort(postetPort);
                if (openResult != 0)
                {
                    return new Tuple<bool, string>(false, "打印机端口打开失败，代码：" + openResult);
                }

                // Serial ports also need the baud rate, read from printer.Data["baud"], sent after
                // the port is open.
                if (printer.PortType == PortType.串口)
                {
                    //波特率通信还需设置波特率
                    CDFPSKDll.SetPCComPort(Convert.ToUInt32(printer.Data["baud"]), true);
                }
                // The buffer is cleared first so nothing left from an earlier job is printed with
                // this one.
                CDFPSKDll.PTK_ClearBuffer();
                CDFPSKDll.PTK_SetPrintSpeed(4);//设置打印速度（3、4、5、6、8、10以及12）
                CDFPSKDll.PTK_SetDarkness(Convert.ToUInt32(density));//设置打印浓度（0-15）
                // Label height is converted from millimetres to dots at the printer's dpi, because
                // the size commands take dots.
                int lableLength = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(bqHeight));
                int gapLength = 0;
                // The gap sent to the printer depends on the sensor: the vertical-gap sensor uses
                // the row gap, the black-mark sensor uses the mark height, and any other sensor
                // keeps a gap of 0.
                switch (sensor)
                {
                    case PrinterSensorTypeEnum.垂直间距感测器:
                        gapLength = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(bqRowLength));
                        break;
                    case PrinterSensorTypeEnum.黑标感测器:
                        gapLength = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(blackLineHeight));
                        break;
                }
                CDFPSKDll.PTK_SetLabelHeight(Convert.ToUInt32(lableLength), Convert.ToUInt32(gapLength), 0, false);//设置标签高度（以点或行为单位）
                // The width covers a whole row of columns plus the gaps between them; for example
                // 2 columns of 40 mm with a 2 mm gap give 40*2 + 2*1 = 82 mm, then converted to
                // dots.
                CDFPSKDll.PTK_SetLabelWidth(Convert.ToUInt32(DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(tagWidth))));//设置标签宽度（以点为单位）

                // This value goes into the size argument of every text call; a label rotated 180
                // degrees sends 3, any other rotation sends 1.
                int itemDirection = 1;//标签内容旋转
                if (bqxz == 180)
                {
                    itemDirection = 3;
                }

                // 1-based position of the current label within the printed row; it chooses the x
                // offset and is reset to 1 after each printed row.
                int rowTipPrintCount = 1;//横向跳行打印
                foreach (var dataTable in dataList)
                {
                    //复制模板内容
                    var templateContents = ObjectUtils.Copy<List<PrinterContent>>(template.ContentList);
                    // The loops below overwrite Text, X and Y on the items returned by
                    // ObjectUtils.Copy, one fresh copy per data row.
                    foreach (var content in templateContents)
                    {
                        //文本内容参数替换
                        MatchCollection m2 = Regex.Matches(content.Text, "#(.*?)#");
                        // Each match includes the hashes, for example "#Price#". The token is
                        // first mapped through allParamTable when it has an entry, and the
                        // resulting key is then looked up in the row; with Text "Price: #Price#"
                        // and row["#Price#"] = 5 the text becomes "Price: 5". A missing key or a
                        // null value removes the token, and a null Text makes Regex.Matches throw,
                        // which fails the job.
                        for (int ii = 0; ii < m2.Count; ii++)
                        {
                            var M2 = m2[ii].ToString();
                            var param = m2[ii].ToString();
                            if (allParamTable.ContainsKey(param))
                            {
                                // allParamTable may send a template token to a different row key,
                                // for example "#Price#" to whatever key is stored under "#Price#".
                                param = allParamTable[param].ToString();
                            }
                            // String.Replace changes every occurrence, so when a token appears
                            // twice the first match fills both, and the later match finds nothing
                            // left to replace.
                            if (dataTable.ContainsKey(param) && dataTable[param] != null)
                            {
                                //key存在并且值不为空
                                content.Text = content.Text.Replace(M2, dataTable[param].ToString());
                            }
                            else
                            {
                                content.Text = content.Text.Replace(M2, "");
                            }
                        }
                    }
                    //打印模板边框
                    if (template.Control.PrintBorder)
                    {
                        // The border is 4 dots thick, and its size is reduced by that width so the
                        // right and bottom edges stay on the label. A 320-dot-wide label gets a
                        // 316-dot rectangle. It starts at the current column's left edge.
                        uint width = 4;
                        // The left edge moves right by one label width plus one column gap for
                        // every earlier column; for column 2 with 40 mm labels and a 2 mm gap that
                        // is 40 mm plus 2 mm, each part converted to dots on its own.
                        var borderLeft = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble((rowTipPrintCount - 1) * bqWidth)) + DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(bqColLength * (rowTipPrintCount - 1)));
                        var borderWidth = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(bqWidth)) - width;
                        var borderHeight = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(bqHeight)) - width;
                        // The top is fixed at 0, so the border ignores TopPadding, unlike the text
                        // and barcode positions.
                        CDFPSKDll.PTK_DrawRectangle(Convert.ToUInt32(borderLeft), 0, width, Convert.ToUInt32(borderLeft + borderWidth), Convert.ToUInt32(borderHeight));
                    }
                    //打印模板内容
                    foreach (var content in templateContents)
                    {
                        // itemRotate is passed only to PTK_DrawBarcode; text gets the rotation
                        // through itemDirection instead.
                        uint itemRotate = 0;//模块方向
                        //将正向模板转换为逆向
                        if (bqxz == 180)
                        {
                            itemRotate = 2;
                            // For a 180-degree label the position is mirrored about the label size
                            // in pixels, so an item 20 px from the left ends up 20 px short of the
                            // right edge; both axes use the same width helper, with bqWidth and
                            // bqHeight.
                            content.X = DpiUtils.MillimetersToPixelsWidth(bqWidth) - content.X;
                            content.Y = DpiUtils.MillimetersToPixelsWidth(bqHeight) - content.Y;
                        }
                        //横向跳行标签需累加跳行距离
                        double overLength1 = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(bqColLength * (rowTipPrintCount - 1)));
                        // Column offset in dots, the same as the border's left edge; i1 adds it to
                        // the item's X (pixels to dots) and the left padding, while i2 is Y plus
                        // the top padding.
                        double overLength2 = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble((rowTipPrintCount - 1) * bqWidth));
                        double i1 = DpiUtils.PixelsToDots(content.X, dpi) + overLength2 + overLength1 + DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(itemColPaddingLeft));
                        double i2 = DpiUtils.PixelsToDots(content.Y, dpi) + DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(itemRowPaddingTop));

                        // The barcode item ignores its template text and draws the row's
                        // "#BarCode#" value. Convert.ToString turns a missing or null value into
                        // an empty string, and then no barcode is drawn.
                        if (content.Name == "itemBarCodeCom")
                        {
                            var barcodeValue = Convert.ToString(dataTable["#BarCode#"]);
                            var barcodeFormatval = barcodeFormatText;
                            if (!string.IsNullOrEmpty(barcodeValue))
                            {
                                // An 8-character value such as "12345670" uses the 8-length
                                // format, a 13-character value uses the 13-length format, and any
                                // other length uses the general one.
                                switch (barcodeValue.Length)
                                {
                                    case 8:
                                        barcodeFormatval = barcodeFormatText8;
                                        break;
                                    case 13:
                                        barcodeFormatval = barcodeFormatText13;
                                        break;
                                    default:
                                        barcodeFormatval = barcodeFormatText;
                                        break;
                                }
                                // Positions are rounded to unsigned integers; a negative position,
                                // for example after mirroring an item placed beyond the label,
                                // makes Convert.ToUInt32 throw and fails the whole job. Bar width
                                // is used for both width arguments, and barcodeHeight is passed
                                // without unit conversion.
                                CDFPSKDll.PTK_DrawBarcode(Convert.ToUInt32(i1), Convert.ToUInt32(i2), itemRotate, barcodeFormatval, Convert.ToUInt32(barcodeLineWidth), Convert.ToUInt32(barcodeLineWidth), Convert.ToUInt32(barcodeHeight), 'B', barcodeValue);
                            }
                        }
                        else if (BarcodePrinterUtils.NeedNewLinePrintItemNames.Contains(content.Name))
                        {
                            //产销单位、厂址等需要超长自动换行打印
                            int oneRowLength = DpiUtils.GetStrNumOneRow(dpi, Convert.ToDouble(bqWidth - itemColPaddingLeft)) - 1;
                            var lenPerRow = StringUtils.GetPrintStringLength(content.Text);
                            if (lenPerRow > oneRowLength)
                            {
                                // Each piece is drawn one line lower, and the line step equals the
                                // text height: EmSize is truncated before multiplying, so a 10.5
                                // font gives 10*3 = 30 dots, and the third piece lands at i2 + 60.
                                List<string> splitList = StringUtils.GetStringSplit(content.Text, oneRowLength);
                                int lyit = 0;
                                int overh = (int)content.Font.EmSize * 3;
                                foreach (var s in splitList)
                                {
                                    var xt = Convert.ToInt32(i1);
                                    var yt = Convert.ToInt32(i2 + overh * lyit);
                                    var height = (int)content.Font.EmSize * 3;
                                    var blod = 0;
                                    var font = content.Font.FamilyName;
                                    var size = itemDirection;
                                    var thick = 400;
                                    bool italic = false;
                                    bool underline = false;
                                    bool protect = false;
                                    // Every piece is a separate text call with its own seqParam
                                    // value.
                                    CDFPSKDll.PTK_DrawTextTrueTypeW(xt, yt, height, blod, font, size, thick, italic, underline, protect, (seqParam++).ToString(), s);
                                    lyit++;
                                }
                            }
                            else
                            {
                                //不需要超长自动换行的
                                var xt = Convert.ToInt32(i1);
                                var yt = Convert.ToInt32(i2);
                                var height = (int)content.Font.EmSize * 3;
                                var blod = 0;
                                var font = content.Font.FamilyName;
                                var size = itemDirection;
                                var thick = 400;
                                bool italic = false;
                                bool underline = false;
                                bool protect = false;
                                CDFPSKDll.PTK_DrawTextTrueTypeW(xt, yt, height, blod, font, size, thick, italic, underline, protect, (seqParam++).ToString(), content.Text);
                            }
                        }
                        else if (BarcodePrinterUtils.NeedSplitPrintItemNames.Contains(content.Name))
                        {
                            //产销单位、厂址等需要特别分割的
                            int oneRowLength = DpiUtils.GetStrNumOneRow(dpi, Convert.ToDouble(bqWidth - itemColPaddingLeft)) - 1;
                            var lenPerRow = StringUtils.GetPrintStringLength(content.Text);
                            if (lenPerRow > oneRowLength)
                            {
                                List<string> splitList = StringUtils.GetStringSplit(content.Text, oneRowLength);
                                int lyit = 0;
                                int overh = (int)content.Font.EmSize * 3;
                                // lyit stays 0 here, so this single line is drawn at the item's
                                // own y position.
                                var text = splitList[0];
                                var xt = Convert.ToInt32(i1);
                                var yt = Convert.ToInt32(i2 + overh * lyit);
                                var height = (int)content.Font.EmSize * 3;
                                var blod = 0;
                                var font = content.Font.FamilyName;
                                var size = itemDirection;
                                var thick = 400;
                                bool italic = false;
                                bool underline = false;
                                bool protect = false;
                                CDFPSKDll.PTK_DrawTextTrueTypeW(xt, yt, height, blod, font, size, thick, italic, underline, protect, (seqParam++).ToString(), text);
                            }
                            else
                            {
                                //不需要超长自动换行的
                                var xt = Convert.ToInt32(i1);
                                var yt = Convert.ToInt32(i2);
                                var height = (int)content.Font.EmSize * 3;
                                var blod = 0;
                                var font = content.Font.FamilyName;
                                var size = itemDirection;
                                var thick = 400;
                                bool italic = false;
                                bool underline = false;
                                bool protect = false;
                                CDFPSKDll.PTK_DrawTextTrueTypeW(xt, yt, height, blod, font, size, thick, italic, underline, protect, (seqParam++).ToString(), content.Text);
                            }
                        }
                        else
                        {
                            // Any other text item is drawn on one line at its position with no
                            // length check, in the content's font at three times its truncated
                            // EmSize.
                            var xt = Convert.ToInt32(i1);
                            var yt = Convert.ToInt32(i2);
                            var height = (int)content.Font.EmSize * 3;
                            var blod = 0;
                            var font = content.Font.FamilyName;
                            var size = itemDirection;
                            var thick = 400;
                            bool italic = false;
                            bool underline = false;
                            bool protect = false;
                            int textResult = CDFPSKDll.PTK_DrawTextTrueTypeW(xt, yt, height, blod, font, size, thick, italic, underline, protect, (seqParam++).ToString(), content.Text);
                        }
                    }

                    //打印份数判断,是否已完成模板排版
                    if (rowTipPrintCount == bqColNum || dataTable == dataList[dataList.Count - 1])
                    {
                        // A label is sent when the row's last column is filled or the current row
                        // is the list's last element, compared by reference; with 3 columns and 7
                        // rows labels go out after rows 3, 6 and 7, the last with only its first
                        // column drawn.
                        uint printNum = 1;
                        // A non-zero result stops the job at once; rows not yet printed are
                        // skipped, and the port is still closed in finally.
                        int printResult = CDFPSKDll.PTK_PrintLabel(1, printNum);
                        if (printResult != 0)
                        {
                            return new Tuple<bool, string>(false, "打印标签失败，代码：" + printResult);
                        }
                        // Clearing after each print means the next row's first column draws on an
                        // empty buffer; the settings sent before the loop are not resent here.
                        CDFPSKDll.PTK_ClearBuffer();
                        rowTipPrintCount = 1;//排版个数重置
                        //循环打印状态
                        if (printer.PrintDelay > 0)
                        {
                            // PrintDelay is in seconds and may be fractional; 1.2345 s becomes
                            // 1234 ms, because Decimal.ToInt32 truncates.
                            Thread.Sleep(Decimal.ToInt32(printer.PrintDelay * 1000));
                        }
                    }
                    else
                    {
                        // Not yet the last column, so the next data row is drawn into the same
                        // buffer one column to the right.
                        rowTipPrintCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during setup or drawing turns into a generic failure message; the
                // details go only to the log.
                result = new Tuple<bool, string>(false, "打印异常");
                logger.Error(ex, "postek打印异常");
            }
            finally
            {
                // The close result is logged only and never changes the returned tuple.
                int closeResult = CDFPSKDll.ClosePort();
                logger.Info(string.Format("端口打印关闭端口结果：{0}", closeResult));
            }
            return result;
        }

        /// <summary>
        /// Prints through WINPSKDll using the name stored in printer.Data["drive"]. Layout and
        /// drawing match PrintByPort, but the speed, darkness and size settings are resent at the
        /// start of every printed row rather than once. Most native call results are also logged,
        /// and the port is closed in finally on every exit after the try begins.
        /// </summary>
        private Tuple<bool, string> PrintByDriver(PrinterTemplate template, List<Hashtable> dataList, PrinterObject printer, Hashtable allParamTable)
        {
            Tuple<bool, string> result = new Tuple<bool, string>(true, string.Empty);
            try
            {
                //模板属性
                decimal bqRowLength = template.Control.LabelRowLength;
                decimal bqColLength = template.Control.LabelColumnLength;
                decimal bqWidth = template.Control.BqWidth;
                decimal bqHeight = template.Control.BqHeight;
                decimal barcodeHeight = template.Control.BarcodeHeight;
                int bqColNum = template.Control.LabelColumnNum;
                bool bqPrintBorder = template.Control.PrintBorder;
                //打印机属性
                BarcodeFormat barcodeFormat = BarcodeFormat.CODE_128;
                // As in PrintByPort, a failed parse falls back to the zero enum value, which
                // Convert2PrinterBarcode turns into "1".
                Enum.TryParse<BarcodeFormat>(printer.BarcodeFormat, out barcodeFormat);
                var barcodeFormatText = Convert2PrinterBarcode(barcodeFormat);
                BarcodeFormat barcodeFormat8 = BarcodeFormat.CODE_128;
                Enum.TryParse<BarcodeFormat>(printer.BarcodeFormat8, out barcodeFormat8);
                var barcodeFormatText8 = Convert2PrinterBarcode(barcodeFormat8);
                BarcodeFormat barcodeFormat13 = BarcodeFormat.CODE_128;
                Enum.TryParse<BarcodeFormat>(printer.BarcodeFormat13, out barcodeFormat13);
                var barcodeFormatText13 = Convert2PrinterBarcode(barcodeFormat13);
                int itemColPaddingLeft = template.Control.LeftPadding;
                int itemRowPaddingTop = template.Control.TopPadding;
                decimal barcodeLineWidth = template.Control.BarcodeLineWidth;
                int dpi = printer.Dpi; //打印密度
                int bqxz = printer.Bqxz;//标签旋转
                int density = printer.Density;//色带浓度
                PrinterSensorTypeEnum sensor = printer.Sensor;//传感器类型
                int blackLineHeight = printer.BlackLineHeight;//定位孔或黑线-高度，单位mm
                int blackAttachLength = printer.BlackAttachLength;//定位孔或黑线-附加长度，单位mm

                //判断列是否满足实际标签纸宽度
                decimal tagWidth = bqWidth * bqColNum + bqColLength * (bqColNum - 1);

                string portDrive = printer.Data["drive"];
                // Unlike PrintByPort, no numeric port id or baud rate is used; the stored string
                // is passed to OpenPort as it is.
                int openResult = WINPSKDll.OpenPort(portDrive);
                logger.Info(string.Format("驱动：<{0}>打开结果：{1}", portDrive, openResult));
                // A non-zero open code is returned in the message; the finally block below still
                // calls ClosePort.
                if (openResult != 0)
                {
                    return new Tuple<bool, string>(false, "打印机端口打开失败，代码：" + openResult);
                }

                // Height, gap and width are computed once here and resent at column 1 of every
                // row.
                int lableLength = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(bqHeight));
                int gapLength = 0;
                // Same sensor rule as PrintByPort: row gap for the vertical-gap sensor, mark
                // height for the black-mark sensor, and 0 otherwise.
                switch (sensor)
                {
                    case PrinterSensorTypeEnum.垂直间距感测器:
                        gapLength = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(bqRowLength));
                        break;
                    case PrinterSensorTypeEnum.黑标感测器:
                        gapLength = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(blackLineHeight));
                        break;
                }
                int lableWidth = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(tagWidth));

                int itemDirection = 1;//标签内容旋转
                if (bqxz == 180)
                {
                    itemDirection = 3;
                }

                int rowTipPrintCount = 1;//横向跳行打印
                foreach (var dataTable in dataList)
                {
                    // The buffer is cleared and the speed, darkness and label size are resent at
                    // the first column of each row, so the row's earlier columns stay drawn.
                    if (rowTipPrintCount == 1)
                    {
                        int clearBufferResult = WINPSKDll.PTK_ClearBuffer();
                        logger.Info(string.Format("清空缓存结果：{0}", clearBufferResult));
                        WINPSKDll.PTK_SetPrintSpeed(4);//设置打印速度（3、4、5、6、8、10以及12）
                        WINPSKDll.PTK_SetDarkness(Convert.ToUInt32(density));//设置打印浓度（0-15）
                        WINPSKDll.PTK_SetLabelHeight(Convert.ToUInt32(lableLength), Convert.ToUInt32(gapLength), 0, false);//设置标签高度（以点或行为单位）
                        WINPSKDll.PTK_SetLabelWidth(Convert.ToUInt32(lableWidth));//设置标签宽度（以点为单位）
                    }

                    //复制模板内容
                    var templateContents = ObjectUtils.Copy<List<PrinterContent>>(template.ContentList);
                    // Placeholder filling works as in PrintByPort: the whole "#Key#" token is
                    // mapped through allParamTable, then replaced with the row value, or removed
                    // when that value is missing or null.
                    foreach (var content in templateContents)
                    {
                        //文本内容参数替换
                        MatchCollection m2 = Regex.Matches(content.Text, "#(.*?)#");
                        for (int ii = 0; ii < m2.Count; ii++)
                        {
                            var M2 = m2[ii].ToString();
                            var param = m2[ii].ToString();
                            if (allParamTable.ContainsKey(param))
                            {
                                param = allParamTable[param].ToString();
                            }
                            if (dataTable.ContainsKey(param) && dataTable[param] != null)
                            {
                                //key存在并且值不为空
                                content.Text = content.Text.Replace(M2, dataTable[param].ToString());
                            }
                            else
                            {
                                content.Text = content.Text.Replace(M2, "");
                            }
                        }
                    }
                    //打印模板边框
                    if (template.Control.PrintBorder)
                    {
                        uint width = 4;
                        // The border sits in the current column, shifted by one label width and
                        // one gap for every earlier column.
                        var borderLeft = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble((rowTipPrintCount - 1) * bqWidth)) + DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(bqColLength * (rowTipPrintCount - 1)));
                        var borderWidth = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(bqWidth)) - width;
                        var borderHeight = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(bqHeight)) - width;
                        WINPSKDll.PTK_DrawRectangle(Convert.ToUInt32(borderLeft), 0, width, Convert.ToUInt32(borderLeft + borderWidth), Convert.ToUInt32(borderHeight));
                    }
                    //打印模板内容
                    foreach (var content in templateContents)
                    {
                        uint itemRotate = 0;//模块方向
                        //将正向模板转换为逆向
                        if (bqxz == 180)
                        {
                            itemRotate = 2;
                            // Same 180-degree mirroring as in PrintByPort, applied to this row's
                            // copy of the item.
                            content.X = DpiUtils.MillimetersToPixelsWidth(bqWidth) - content.X;
                            content.Y = DpiUtils.MillimetersToPixelsWidth(bqHeight) - content.Y;
                        }
                        //横向跳行标签需累加跳行距离
                        double overLength1 = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(bqColLength * (rowTipPrintCount - 1)));
                        double overLength2 = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble((rowTipPrintCount - 1) * bqWidth));
                        // X adds the column offset and left padding in dots; Y adds only the top
                        // padding.
                        double i1 = DpiUtils.PixelsToDots(content.X, dpi) + overLength2 + overLength1 + DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(itemColPaddingLeft));
                        double i2 = DpiUtils.PixelsToDots(content.Y, dpi) + DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(itemRowPaddingTop));

                        if (content.Name == "itemBarCodeCom")
                        {
                            // The barcode comes from the row's "#BarCode#" value, and an empty or
                            // missing value means no barcode is drawn.
                            var barcodeValue = Convert.ToString(dataTable["#BarCode#"]);
                            var barcodeFormatval = barcodeFormatText;
                            if (!String.IsNullOrEmpty(barcodeValue))
                            {
                                switch (barcodeValue.Length)
                                {
                                    case 8:
                                        barcodeFormatval = barcodeFormatText8;
                                        break;
                                    case 13:
                                        barcodeFormatval = barcodeFormatText13;
                                        break;
                                    default:
                                        barcodeFormatval = barcodeFormatText;
                                        break;
                                }
                                // Rounding to unsigned integers throws on a negative position,
                                // which ends the job through the catch below.
                                WINPSKDll.PTK_DrawBarcode(Convert.ToUInt32(i1), Convert.ToUInt32(i2), itemRotate, barcodeFormatval, Convert.ToUInt32(barcodeLineWidth), Convert.ToUInt32(barcodeLineWidth), Convert.ToUInt32(barcodeHeight), 'B', barcodeValue);
                            }
                        }
                        else if (BarcodePrinterUtils.NeedNewLinePrintItemNames.Contains(content.Name))
                        {
                            //产销单位、厂址等需要超长自动换行打印
                            int oneRowLength = DpiUtils.GetStrNumOneRow(dpi, Convert.ToDouble(bqWidth - itemColPaddingLeft)) - 1;
                            var lenPerRow = StringUtils.GetPrintStringLength(content.Text);
                            if (lenPerRow > oneRowLength)
                            {
                                List<string> splitList = StringUtils.GetStringSplit(content.Text, oneRowLength);
                                int lyit = 0;
                                int overh = (int)content.Font.EmSize * 3;
                                foreach (var s in splitList)
                                {
                                    var xt = Convert.ToInt32(i1);
                                    // Each wrapped piece moves down by EmSize truncated and
                                    // multiplied by 3; with EmSize 9 the pieces sit at i2, i2 +
                                    // 27, i2 + 54.
                                    var yt = Convert.ToInt32(i2 + overh * lyit);
                                    var height = (int)content.Font.EmSize * 3;
                                    var blod = 0;
                                    var font = content.Font.FamilyName;
                                    var size = itemDirection;
                                    var thick = 400;
                                    bool italic = false;
                                    bool underline = false;
                                    bool protect = false;
                                    var textResult = WINPSKDll.PTK_DrawTextTrueTypeW(xt, yt, height, blod, font, size, thick, italic, underline, protect, (seqParam++).ToString(), s);
                                    // Text results are logged but do not stop the job; only
                                    // PTK_PrintLabel failures are returned.
                                    logger.Info(string.Format("打印文字结果：{0}", textResult));
                                    lyit++;
                                }
                            }
                            else
                            {
                                //不需要超长自动换行的
                                var xt = Convert.ToInt32(i1);
                                var yt = Convert.ToInt32(i2);
                                var height = (int)content.Font.EmSize * 3;
                                var blod = 0;
                                var font = content.Font.FamilyName;
                                var size = itemDirection;
                                var thick = 400;
                                bool italic = false;
                                bool underline = false;
                                bool protect = false;
                                var textResult = WINPSKDll.PTK_DrawTextTrueTypeW(xt, yt, height, blod, font, size, thick, italic, underline, protect, (seqParam++).ToString(), content.Text);
                                logger.Info(string.Format("打印文字结果：{0}", textResult));
                            }
                        }
                        else if (BarcodePrinterUtils.NeedSplitPrintItemNames.Contains(content.Name))
                        {
                            //产销单位、厂址等需要特别分割的
                            int oneRowLength = DpiUtils.GetStrNumOneRow(dpi, Convert.ToDouble(bqWidth - itemColPaddingLeft)) - 1;
                            var lenPerRow = StringUtils.GetPrintStringLength(content.Text);
                            if (lenPerRow > oneRowLength)
                            {
                                List<string> splitList = StringUtils.GetStringSplit(content.Text, oneRowLength);
                                int lyit = 0;
                                int overh = (int)content.Font.EmSize * 3;
                                // Only the first piece of an over-long split item is printed.
                                var text = splitList[0];
                                var xt = Convert.ToInt32(i1);
                                var yt = Convert.ToInt32(i2 + overh * lyit);
                                var height = (int)content.Font.EmSize * 3;
                                var blod = 0;
                                var font = content.Font.FamilyName;
                                var size = itemDirection;
                                var thick = 400;
                                bool italic = false;
                                bool underline = false;
                                bool protect = false;
                                var textResult = WINPSKDll.PTK_DrawTextTrueTypeW(xt, yt, height, blod, font, size, thick, italic, underline, protect, (seqParam++).ToString(), text);
                                logger.Info(string.Format("打印文字结果：{0}", textResult));
                            }
                            else
                            {
                                //不需要超长自动换行的
                                var xt = Convert.ToInt32(i1);
                                var yt = Convert.ToInt32(i2);
                                var height = (int)content.Font.EmSize * 3;
                                var blod = 0;
                                var font = content.Font.FamilyName;
                                var size = itemDirection;
                                var thick = 400;
                                bool italic = false;
                                bool underline = false;
                                bool protect = false;
                                var textResult = WINPSKDll.PTK_DrawTextTrueTypeW(xt, yt, height, blod, font, size, thick, italic, underline, protect, (seqParam++).ToString(), content.Text);
                                logger.Info(string.Format("打印文字结果：{0}", textResult));
                            }
                        }
                        else
                        {
                            // Plain text items are drawn on one line, unwrapped, whatever their
                            // length.
                            var xt = Convert.ToInt32(i1);
                            var yt = Convert.ToInt32(i2);
                            var height = (int)content.Font.EmSize * 3;
                            var blod = 0;
                            var font = content.Font.FamilyName;
                            var size = itemDirection;
                            var thick = 400;
                            bool italic = false;
                            bool underline = false;
                            bool protect = false;
                            int textResult = WINPSKDll.PTK_DrawTextTrueTypeW(xt, yt, height, blod, font, size, thick, italic, underline, protect, (seqParam++).ToString(), content.Text);
                            logger.Info(string.Format("打印文字结果：{0}", textResult));
                        }
                    }

                    //打印份数判断,是否已完成模板排版
                    if (rowTipPrintCount == bqColNum || dataTable == dataList[dataList.Count - 1])
                    {
                        uint printNum = 1;
                        // A failed print ends the job and is returned to the caller.
                        int printResult = WINPSKDll.PTK_PrintLabel(1, printNum);
                        logger.Info(string.Format("打印标签结果：{0}", printResult));
                        if (printResult != 0)
                        {
                            return new Tuple<bool, string>(false, "打印标签失败，代码：" + printResult);
                        }
                        // Because the buffer is cleared only when rowTipPrintCount is 1, resetting
                        // the count here makes the next data row start a fresh buffer.
                        rowTipPrintCount = 1;//排版个数重置
                        //循环打印状态
                        if (printer.PrintDelay > 0)
                        {
                            // Delay after each printed row, in seconds converted to truncated
                            // milliseconds.
                            Thread.Sleep(Decimal.ToInt32(printer.PrintDelay * 1000));
                        }
                    }
                    else
                    {
                        // The next data row is drawn into the same buffer one column to the right.
                        rowTipPrintCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions become a generic failure, and the exception is logged.
                result = new Tuple<bool, string>(false, "打印异常");
                logger.Error(ex, "postek打印异常");
            }
            finally
            {
                // ClosePort runs on every exit from the try, including the early failure returns;
                // its result is only logged.
                int closeResult = WINPSKDll.ClosePort();
                logger.Info(string.Format("关闭端口结果1：{0}", closeResult));
            }
            return result;
        }

        /// <summary>
        /// Maps a ZXing barcode format to the code string passed to PTK_DrawBarcode. Only the eight
        /// formats listed have their own codes; any other format, and the zero value left by a
        /// failed parse, keeps the starting value "1".
        /// </summary>
        public string Convert2PrinterBarcode(BarcodeFormat barcodeFormatVal)
        {
            string barcodeFormat = "1";     //depend on printer type
            switch (barcodeFormatVal)
            {
                case BarcodeFormat.CODE_128:
                    barcodeFormat = "1";
                    break;
                case BarcodeFormat.CODE_39:
                    barcodeFormat = "3";
                    break;
                case BarcodeFormat.CODABAR:
                    barcodeFormat = "K";
                    break;
                case BarcodeFormat.CODE_93:
                    barcodeFormat = "9";
                    break;
                case BarcodeFormat.EAN_13:
                    barcodeFormat = "E30";
                    break;
                case BarcodeFormat.EAN_8:
                    barcodeFormat = "E80";
                    break;
                case BarcodeFormat.UPC_A:
                    barcodeFormat = "UA0";
                    break;
                case BarcodeFormat.UPC_E:
                    barcodeFormat = "UE0";
                    break;
            }

            return barcodeFormat;
        }

        private uint Trans2PostekPort(PrinterObject printer)
        {
            // Network, USB and unmatched serial or parallel names all end with 255.
            uint postetPort = 255;
            switch (printer.PortType)
            {
                case PortType.串口:
                    // Only COM1 to COM3 have their own ids; any other name, such as COM4, stays at
                    // 255.
                    var comPort = printer.Data["port"];
                    switch (comPort)
                    {
                        case "COM1":
                            postetPort = 4;
                            break;
                        case "COM2":
                            postetPort = 5;
                            break;
                        case "COM3":
                            postetPort = 6;
                            break;
                    }
                    break;
                case PortType.网口:
                    postetPort = 255;
                    break;
                case PortType.并口:
                    // LPT1 to LPT3 become 1 to 3; any other name stays at 255.
                    switch (printer.Data["lpt"])
                    {
                        case "LPT1":
                            postetPort = 1;
                            break;
                        case "LPT2":
                            postetPort = 2;
                            break;
                        case "LPT3":
                            postetPort = 3;
                            break;
                    }
                    break;
                case PortType.驱动:
                    // Driver printers are sent to PrintByDriver by DoPrint, so this is reached
                    // only by calling the method with a driver port; the exception is caught by
                    // PrintByPort's catch.
                    throw new Exception("当前方法不支持驱动打印");
                case PortType.USB:
                    postetPort = 255;
                    break;
            }
            return postetPort;
        }
    }
}
