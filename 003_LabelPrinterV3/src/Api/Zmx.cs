/*
 * Prints label records through the native ZMPCL.dll wrappers as an IBarcodePrinter. DoPrint
 * delegates to PrintByPort, which opens a port, sets speed, darkness, label height and gap, and
 * the full row width. It then goes through the records in order: it fills each record's #...#
 * placeholders, draws text, barcodes and optional borders into the printer buffer, and places
 * labels side by side in column slots. The buffer is printed and cleared each time a row of
 * perRowMax labels fills or the last record is reached, and the port is closed in a finally block
 * even after an early return or exception.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using NLog;
using System.Collections;
using EPOS.Printer;
using EPOS.Common.Utils;
using EPOS.Common;
using EPOS.Entity;
using EPOS;
using LabelPrinterV3.Entity;
using LabelPrinterV3.Utils;
using System.Text.RegularExpressions;
using ZXing;

namespace LabelPrinterV3.Api
{
    public class Zmx : IBarcodePrinter
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        private static readonly string tag = "致明兴条码打印机";
        /// <summary>
        /// Used as the id_name for each TrueType text draw and incremented after every use; it is
        /// static and never reset in this class, so ids keep growing across records, jobs and
        /// instances.
        /// </summary>
        private static int seqParam = 1;

        /// <summary>
        /// Reports whether ZMPCL.dll sits in the application base directory; the dictionary has one
        /// entry, so the result is true only when that file exists, and any exception is logged and
        /// reported as false.
        /// </summary>
        public bool CheckDll()
        {
            try
            {
                Dictionary<string, Boolean> DllCollection = new Dictionary<string, Boolean>() { { "ZMPCL", File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZMPCL.dll")) } };
                return DllCollection.Count(x => x.Value) == DllCollection.Count;
            }
            catch (Exception ex)
            {
                logger.Error(ex, string.Format("检查{0}发生异常", tag));
                return false;
            }
        }

        public string GetInstallUrl()
        {
            // If the PrinterInstallUrl setting is missing, concatenating null yields just
            // "ZMPCL.zip".
            return System.Configuration.ConfigurationManager.AppSettings["PrinterInstallUrl"] + "ZMPCL.zip";
        }

        /// <summary>
        /// Returns (success, message); PrintByPort catches its own exceptions, so this catch only
        /// sees what escapes it, such as an exception from its finally block.
        /// </summary>
        public Tuple<bool, string> DoPrint(PrinterTemplate template, List<Hashtable> dataList, PrinterObject printer, Hashtable allParamTable)
        {
            Tuple<bool, string> result = new Tuple<bool, string>(true, string.Empty);
            try
            {
                result = PrintByPort(template, dataList, printer, allParamTable);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "致明兴打印异常");
                result = new Tuple<bool, string>(false, "打印异常");
            }
            return result;
        }

        /// <summary>
        /// All device calls happen between OpenPort and the ClosePort in finally; the setup calls
        /// (clear, speed, darkness, height, width) must precede any drawing, and each printed label
        /// row is followed by a buffer clear.
        /// </summary>
        private Tuple<bool, string> PrintByPort(PrinterTemplate template, List<Hashtable> dataList, PrinterObject printer, Hashtable allParamTable)
        {
            Tuple<bool, string> result = new Tuple<bool, string>(true, string.Empty);
            try
            {
                decimal lineHeight = template.Control.LabelRowLength;
                decimal colMargin = template.Control.LabelColumnLength;
                decimal labelWidth = template.Control.BqWidth;
                decimal labelHeight = template.Control.BqHeight;
                decimal barcodeHeight = template.Control.BarcodeHeight;
                int perRowMax = template.Control.LabelColumnNum;
                bool printBorder = template.Control.PrintBorder;

                BarcodeFormat barcodeFormat = BarcodeFormat.CODE_128;
                // A null or unknown name makes TryParse return false and set the out value to the
                // enum's default, not keep CODE_128; Convert2PrinterBarcode then maps whatever
                // value results.
                Enum.TryParse(printer.BarcodeFormat, out barcodeFormat);
                string barcodeFormatStr = Convert2PrinterBarcode(barcodeFormat);

                // The 8- and 13-character formats are chosen later by the length of each record's
                // barcode value.
                BarcodeFormat barcodeFormat8 = BarcodeFormat.CODE_128;
                Enum.TryParse(printer.BarcodeFormat8, out barcodeFormat8);
                string barcodeFormatStr8 = Convert2PrinterBarcode(barcodeFormat8);

                BarcodeFormat barcodeFormat13 = BarcodeFormat.CODE_128;
                Enum.TryParse(printer.BarcodeFormat13, out barcodeFormat13);
                string barcodeFormatStr13 = Convert2PrinterBarcode(barcodeFormat13);

                int paddingX = template.Control.LeftPadding;
                int paddingY = template.Control.TopPadding;
                decimal barcodeLineWidth = template.Control.BarcodeLineWidth;
                int printerDpi = printer.Dpi;
                string printerPath = printer.Data["drive"];

                int paperDirection = printer.Bqxz;
                int paperDarkness = printer.Density;
                PrinterSensorTypeEnum sensorMode = printer.Sensor;
                int blackSensorHeight = printer.BlackLineHeight;
                int blackSensorOffsetHeigth = printer.BlackAttachLength;
                // Width of a whole row of labels: e.g. 40 mm labels, 3 per row and a 2 mm margin
                // give 40*3 + 2*2 = 124 mm.
                decimal totalWidth = labelWidth * perRowMax + colMargin * (perRowMax - 1);

                // Port 255 lets the driver pick a port. OpenPort returns 1 when connected; any
                // other return is treated as failure here.
                int bOpenResult = ZMPCL.OpenPort(255);
                // Returning here still runs the finally block, so ClosePort is called even when
                // opening failed.
                if (bOpenResult != 1)
                {
                    return new Tuple<bool, string>(false, "打印机端口打开失败，代码：" + bOpenResult);
                }
                // Clears the buffer before setup so drawing starts from an empty buffer.
                ZMPCL.ZM_ClearBuffer();
                // Speed is fixed at 4 regardless of printer settings.
                ZMPCL.ZM_SetPrintSpeed(4);
                // Convert.ToUInt32 throws OverflowException for a negative density, which the
                // catch below turns into a failed print.
                ZMPCL.ZM_SetDarkness(Convert.ToUInt32(paperDarkness));
                int labelHeightDot = DpiUtils.MillimetersToDots(printerDpi, Convert.ToDouble(labelHeight));
                int sensorLengthDot = 0;
                // A gap sensor uses the template row length as gap, a black-mark sensor uses the
                // black line height, and any other mode leaves the gap at 0.
                switch (sensorMode)
                {
                    case PrinterSensorTypeEnum.垂直间距感测器:
                        sensorLengthDot = DpiUtils.MillimetersToDots(printerDpi, Convert.ToDouble(lineHeight));
                        break;
                    case PrinterSensorTypeEnum.黑标感测器:
                        sensorLengthDot = DpiUtils.MillimetersToDots(printerDpi, Convert.ToDouble(blackSensorHeight));
                        break;
                }
                ZMPCL.ZM_SetLabelHeight(Convert.ToUInt32(labelHeightDot), Convert.ToUInt32(sensorLengthDot));
                ZMPCL.ZM_SetLabelWidth(Convert.ToUInt32(DpiUtils.MillimetersToDots(printerDpi, Convert.ToDouble(totalWidth))));
                // Passed as Fspin to every TrueType text draw: 1 (90°) normally, 3 (270°) when the
                // paper direction is 180.
                int rotation = 1;
                if (paperDirection == 180)
                    rotation = 3;
                // 1-based column slot of the current record within the row being built.
                int dataIndex = 1;
                foreach (var m in dataList)
                {
                    // Placeholder replacement and the 180° coordinate flip edit the contents, so
                    // each record works on the list from ObjectUtils.Copy rather than on
                    // template.ContentList itself.
                    List<PrinterContent> cloneList = ObjectUtils.Copy<List<PrinterContent>>(template.ContentList);
                    foreach (PrinterContent c in cloneList)
                    {
                        // The pattern is lazy, so "#A# and #B#" gives one match per placeholder.
                        MatchCollection matches = Regex.Matches(c.Text, @"#(.*?)#");
                        for (int i = 0; i < matches.Count; i++)
                        {
                            // element is the full match with its # signs, e.g. "#Price#"; variable
                            // may be remapped through allParamTable and is then looked up in the
                            // record, so the keys include the # signs. A missing or null value
                            // replaces the placeholder with an empty string.
                            string element = matches[i].ToString();
                            string variable = matches[i].ToString();
                            if (allParamTable.ContainsKey(variable))
                            {
                                variable = allParamTable[variable].ToString();
                            }
                            if (m.ContainsKey(variable) && m[variable] != null)
                            {
                                // Replace swaps every occurrence, so a repeated placeholder is
                                // filled on its first match and later matches replace nothing.
                                c.Text = c.Text.Replace(element, m[variable].ToString());
                            }
                            else
                            {
                                c.Text = c.Text.Replace(element, "");
                            }
                        }
                    }
                    // The border is drawn at the left edge of the current column slot.
                    if (printBorder)
                    {
                        // 4 is both the line thickness and the inset from the right and bottom
                        // edges, so the rectangle runs from the slot's left edge at y 0 to width-4
                        // and height-4; it ignores padding and paper direction.
                        uint x0 = 4;
                        long left = DpiUtils.MillimetersToDots(printerDpi, Convert.ToDouble((dataIndex - 1) * labelWidth)) + DpiUtils.MillimetersToDots(printerDpi, Convert.ToDouble(colMargin * (dataIndex - 1)));
                        long dx1 = DpiUtils.MillimetersToDots(printerDpi, Convert.ToDouble(labelWidth)) - x0;
                        long dy1 = DpiUtils.MillimetersToDots(printerDpi, Convert.ToDouble(labelHeight)) - x0;
                        ZMPCL.ZM_DrawRectangle(Convert.ToUInt32(left), 0, x0, Convert.ToUInt32(left + dx1), Convert.ToUInt32(dy1));
                    }
                    foreach (PrinterContent content in cloneList)
                    {
                        // 2 is the 180° rotation value for ZM_DrawBarcode.
                        uint directionFlag = 0;
                        if (paperDirection == 180)
                        {
                            directionFlag = 2;
                            // Mirrors the position within one label so it is measured from the
                            // opposite edges; both axes use MillimetersToPixelsWidth.
                            content.X = DpiUtils.MillimetersToPixelsWidth(labelWidth) - content.X;
                            content.Y = DpiUtils.MillimetersToPixelsWidth(labelHeight) - content.Y;
                        }
                        double columnSpace = DpiUtils.MillimetersToDots(printerDpi, Convert.ToDouble(colMargin * (dataIndex - 1)));
                        // Sum of the content offset, the widths of the labels before this slot,
                        // the margins between them and the left padding. E.g. slot 3 with 40 mm
                        // labels and 2 mm margins starts after 80 + 4 mm. Each term is converted
                        // and rounded separately.
                        double x = DpiUtils.PixelsToDots(content.X, printerDpi) + DpiUtils.MillimetersToDots(printerDpi, Convert.ToDouble((dataIndex - 1)*labelWidth)) + columnSpace + DpiUtils.MillimetersToDots(printerDpi, paddingX);
                        double y = DpiUtils.PixelsToDots(content.Y, printerDpi) + DpiUtils.MillimetersToDots(printerDpi, paddingY);

                        // The barcode uses the raw "#BarCode#" value of the record, not the
                        // content text; a missing key gives null, which Convert.ToString turns
                        // into "", so nothing is drawn.
                        if (content.Name == "itemBarCodeCom")
                        {
                            string itemBarcode = Convert.ToString(m["#BarCode#"]);
                            string itemBarcodeFormatStr = barcodeFormatStr;
                            if (!string.IsNullOrEmpty(itemBarcode))
                            {
                                // Length 8 picks barcodeFormatStr8, length 13 picks
                                // barcodeFormatStr13, and any other length keeps the general
                                // format.
                                int len = itemBarcode.Length;
                                switch (len)
                                {
                                    case 8:
                                        itemBarcodeFormatStr = barcodeFormatStr8;
                                        break;
                                    case 13:
                                        itemBarcodeFormatStr = barcodeFormatStr13;
                                        break;
                                    default:
                                        itemBarcodeFormatStr = barcodeFormatStr;
                                        break;
                                }
                                // Convert.ToUInt32 rounds the double coordinates to the nearest
                                // integer and throws on negatives, e.g. a flipped X that passed
                                // beyond the label edge. The line width sets both bar widths, and
                                // barcodeHeight is passed without unit conversion.
                                ZMPCL.ZM_DrawBarcode(Convert.ToUInt32(x), Convert.ToUInt32(y), directionFlag, itemBarcodeFormatStr, Convert.ToUInt32(barcodeLineWidth), Convert.ToUInt32(barcodeLineWidth), Convert.ToUInt32(barcodeHeight), 'B', itemBarcode);
                            }
                        }
                        else if (BarcodePrinterUtils.NeedNewLinePrintItemNames.Contains(content.Name))
                        {
                            // Characters that fit on one line across the label width minus the
                            // left padding, less one.
                            int singleLineLength = DpiUtils.GetStrNumOneRow(printerDpi, Convert.ToDouble(labelWidth - paddingX)) - 1;
                            if (StringUtils.GetPrintStringLength(content.Text) > singleLineLength)
                            {
                                List<string> focusContents = StringUtils.GetStringSplit(content.Text, singleLineLength);
                                int index = 0;
                                // The line step equals the font height (EmSize*3), so wrapped
                                // lines stack with no extra spacing; EmSize 9 steps 27 units per
                                // line.
                                int lineOffset = (int)content.Font.EmSize * 3;
                                foreach (string focusContent in focusContents)
                                {
                                    // Each segment is a separate draw with its own id; lines stack
                                    // along y whatever the rotation.
                                    ZMPCL.ZM_DrawTextTrueTypeW(Convert.ToInt32(x), Convert.ToInt32(y + lineOffset * index), (int)content.Font.EmSize * 3, 0, content.Font.FamilyName, rotation, 400, false,
                                                                false, false,
                                                                (seqParam++).ToString(), focusContent);
                                    index++;
                                }
                            }
                            else
                            {
                                ZMPCL.ZM_DrawTextTrueTypeW(Convert.ToInt32(x), Convert.ToInt32(y), (int)content.Font.EmSize * 3, 0, content.Font.FamilyName, rotation, 400, false,
                                                                false, false,
                                                                (seqParam++).ToString(), content.Text);
                            }
                        }
                        else if (BarcodePrinterUtils.NeedSplitPrintItemNames.Contains(content.Name))
                        {
                            // Same width limit as wrapping, but only the first segment is drawn
                            // and the rest of the text is dropped.
                            int singleLineLength = DpiUtils.GetStrNumOneRow(printerDpi, Convert.ToDouble(labelWidth - paddingX)) - 1;
                            if (StringUtils.GetPrintStringLength(content.Text) > singleLineLength)
                            {
                                List<string> focusContents = StringUtils.GetStringSplit(content.Text, singleLineLength);
                                int index = 0;
                                int lineOffset = (int)content.Font.EmSize * 3;
                                string focusContent = focusContents[0];
                                ZMPCL.ZM_DrawTextTrueTypeW(Convert.ToInt32(x), Convert.ToInt32(y + lineOffset * index), (int)content.Font.EmSize * 3, 0, content.Font.FamilyName, rotation, 400, false,
                                                            false, false,
                                                            (seqParam++).ToString(), focusContent);
                            }
                            else
                            {
                                ZMPCL.ZM_DrawTextTrueTypeW(Convert.ToInt32(x), Convert.ToInt32(y), (int)content.Font.EmSize * 3, 0, content.Font.FamilyName, rotation, 400, false,
                                                                false, false,
                                                                (seqParam++).ToString(), content.Text);
                            }
                        }
                        else
                        {
                            // All other contents are drawn as one line with no width check.
                            ZMPCL.ZM_DrawTextTrueTypeW(Convert.ToInt32(x), Convert.ToInt32(y), (int)content.Font.EmSize * 3, 0, content.Font.FamilyName, rotation, 400, false,
                                                                false, false,
                                                                (seqParam++).ToString(), content.Text);
                        }
                    }
                    // Flushes when the row is full or this record is the last in the list; the
                    // last check compares Hashtable references.
                    if (dataIndex == perRowMax || m == dataList[dataList.Count - 1])
                    {
                        // One copy of the buffer holds up to perRowMax labels side by side;
                        // clearing resets it so the next row starts blank.
                        ZMPCL.ZM_PrintLabel(1, 1);
                        ZMPCL.ZM_ClearBuffer();
                        dataIndex = 1;
                        if (printer.PrintDelay > 0)
                        {
                            // PrintDelay is in seconds; multiplying by 1000 and Decimal.ToInt32
                            // truncate it to whole milliseconds, e.g. 1.5 gives 1500 ms.
                            System.Threading.Thread.Sleep(Decimal.ToInt32(printer.PrintDelay * 1000));
                        }
                    }
                    else
                    {
                        dataIndex++;
                    }
                }
            }
            catch (Exception ex)
            {
                result = new Tuple<bool, string>(false, "打印异常");
                logger.Error(ex, "致明兴打印异常");
            }
            finally
            {
                // The close result is only logged and does not change the returned result.
                int closeResult = ZMPCL.ClosePort();
                logger.Info(string.Format("端口打印关闭端口结果：{0}", closeResult));
            }
            return result;
        }

        /// <summary>
        /// Maps a format to the pCode string passed to ZM_DrawBarcode; formats not listed map to
        /// "1".
        /// </summary>
        public string Convert2PrinterBarcode(BarcodeFormat barcodeFormatVal)
        {
            string printerBarcodeFormat = "1";
            switch (barcodeFormatVal)
            {
                case BarcodeFormat.CODE_128:
                    printerBarcodeFormat = "1";
                    break;
                case BarcodeFormat.CODE_39:
                    printerBarcodeFormat = "3";
                    break;
                case BarcodeFormat.CODABAR:
                    printerBarcodeFormat = "K";
                    break;
                case BarcodeFormat.CODE_93:
                    printerBarcodeFormat = "9";
                    break;
                case BarcodeFormat.EAN_13:
                    printerBarcodeFormat = "E30";
                    break;
                case BarcodeFormat.EAN_8:
                    printerBarcodeFormat = "E80";
                    break;
                case BarcodeFormat.UPC_A:
                    printerBarcodeFormat = "UA0";
                    break;
                case BarcodeFormat.UPC_E:
                    printerBarcodeFormat = "UE0";
                    break;
            }
            return printerBarcodeFormat;
        }

        /// <summary>
        /// Maps the port settings to OpenPort numbers: COM1-COM3 give 4-6, LPT1-LPT3 give 1-3, USB
        /// gives 7, and network or unmatched names give 255; driver printing throws.
        /// </summary>
        private uint Trans2PrinterPort(PrinterObject printer)
        {
            uint portNumber = 255;
            switch (printer.PortType)
            {
                case PortType.串口:
                    string port = printer.Data["port"];
                    switch (port)
                    {
                        case "COM1":
                            portNumber = 4;
                            break;
                        case "COM2":
                            portNumber = 5;
                            break;
                        case "COM3":
                            portNumber = 6;
                            break;
                    }
                    break;
                case PortType.网口:
                    portNumber = 255;
                    break;
                case PortType.并口:
                    string lpt = printer.Data["lpt"];
                    switch (lpt)
                    {
                        case "LPT1":
                            portNumber = 1;
                            break;
                        case "LPT2":
                            portNumber = 2;
                            break;
                        case "LPT3":
                            portNumber = 3;
                            break;
                    }
                    break;
                case PortType.驱动:
                    throw new Exception("当前方法不支持驱动打印");
                case PortType.USB:
                    portNumber = 7;
                    break;
            }
            return portNumber;
        }
    }
}
