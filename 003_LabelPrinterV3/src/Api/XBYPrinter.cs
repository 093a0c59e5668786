/*
 * Prints label data on a thermal barcode printer through the PrinterDll wrapper, and checks that
 * the printer's native DLLs are present before use. DoPrint opens the port chosen by
 * printer.PortType and treats a return of 1000 from every PrinterDll call as success. It then
 * fills each template's placeholders from one Hashtable per label and draws boxes, barcodes and
 * text at computed dot positions. Labels are grouped into rows of LabelColumnNum, and each full
 * row, or the last partial one, is sent with BPLA_Print. The port is closed in a finally block,
 * whatever the outcome.
 */
using EPOS.Common;
using EPOS.Entity;
using LabelPrinterV3.Entity;
using LabelPrinterV3.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ZXing;
using Enum = System.Enum;
using ObjectUtils = EPOS.Common.Utils.ObjectUtils;

namespace LabelPrinterV3.Api
{
    /// <summary>
    /// 新北洋打印机
    /// </summary>
    public class XBYPrinter : IBarcodePrinter
    {
        //用于打印记录日志
        public static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        //用于打印的标签
        public static readonly string tag = "新北洋条码打印机";
        /// <summary>
        /// 检查依赖项
        /// </summary>
        /// <returns></returns>
        public bool CheckDll()
        {
            // Returns true only when all three DLL files exist in the application's base
            // directory; a missing file gives false.
            try
            {
                var dict = new Dictionary<string, bool>()
                {
                    {"BPLADLL",File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bpladll.dll"))},
                    {"BYUSBINT",File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ByUSBInt.dll"))},
                    {"LABELUSBPRINTDLL",File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LabelUSBPrintDll.dll"))}
                };
                return dict.Count(x => x.Value) == dict.Count;
            }
            catch (System.Exception e)
            {
                // An exception while probing the file system is logged and reported as "not ready"
                // rather than thrown to the caller.
                logger.Error(e, string.Format("检查{0}发生异常", tag));
                return false;
            }
        }
        /// <summary>
        /// 打印数据
        /// </summary>
        /// <param name="template"></param>
        /// <param name="dataList"></param>
        /// <param name="printer"></param>
        /// <param name="allParamTable"></param>
        /// <returns></returns>
        public Tuple<bool, string> DoPrint(PrinterTemplate template, List<Hashtable> dataList, PrinterObject printer, Hashtable allParamTable)
        {
            // Stays (true, empty) unless the catch block replaces it; every early failure returns
            // its own tuple instead of changing this one.
            Tuple<bool, string> result = new Tuple<bool, string>(true, string.Empty);
            try
            {
                var columnNum = template.Control.LabelColumnLength;
                var bqWidth = template.Control.BqWidth;
                var bqHeight = template.Control.BqHeight;
                var barcodeHeight = template.Control.BarcodeHeight;
                var rowCount = template.Control.LabelColumnNum;
                //标签条码样式
                BarcodeFormat barcodeFormat = BarcodeFormat.CODE_128;
                // On a failed parse TryParse sets the variable to the enum's zero value, not to
                // the CODE_128 written above. Convert2PrinterBarcode maps any format it has no
                // case for to 4.
                Enum.TryParse(printer.BarcodeFormat, out barcodeFormat);
                BarcodeFormat barcodeFormat8 = BarcodeFormat.CODE_128;
                Enum.TryParse(printer.BarcodeFormat8, out barcodeFormat8);
                BarcodeFormat barcodeFormat13 = BarcodeFormat.CODE_128;
                Enum.TryParse(printer.BarcodeFormat13, out barcodeFormat13);
                //左右边距
                var leftPadding = template.Control.LeftPadding;
                //上下边距
                var topPadding = template.Control.TopPadding;
                decimal barWidth = template.Control.BarcodeLineWidth;
                //打印机参数
                var armUniPdfDpi = printer.Dpi;
                var drive = printer.Data["drive"];
                var degree = printer.Bqxz;
                var density = printer.Density;
                var sensor = printer.Sensor;
                var barcodeType = printer.BarcodeType;
                //连接打印机
                int iRet = 0;
                // Each port type reads its own key from printer.Data. An unlisted port type leaves
                // iRet at 0, so the check below reports a failed open.
                switch (printer.PortType)
                {
                    case PortType.USB:
                        iRet = PrinterDll.BPLA_OpenUsb();
                        break;
                    case PortType.串口:
                        string com = printer.Data["port"];
                        int band;
                        // A missing or non-numeric rate falls back to 9600.
                        if (!int.TryParse(printer.Data["baud"], out band)) band = 9600;
                        iRet = PrinterDll.BPLA_OpenComEx(com, band, 1, 3000);
                        break;
                    case PortType.并口:
                        iRet = PrinterDll.BPLA_OpenLptByAPI(printer.Data["lpt"]);
                        break;
                    case PortType.网口:
                        iRet = PrinterDll.BPLA_OpenNetPort(printer.Data["ip"], 9100);
                        break;
                    case PortType.驱动:
                        iRet = PrinterDll.BPLA_OpenPrinterDriver(drive);
                        break;
                    default:
                        break;
                }
                // Returning here still runs the finally block, so ClosePort is called even though
                // the open failed.
                if (iRet != 1000)
                {
                    logger.Error("新北洋打印机端口打开失败");
                    return new Tuple<bool, string>(false, "端口打开失败");
                }
                if (printer.PortType == PortType.驱动)
                {
                    // A failed timeout setting is only logged; printing carries on.
                    int timeoutRet = PrinterDll.BPLA_SetTimeOutEx(0, 0);
                    if (timeoutRet != 1000)
                    {
                        logger.Error("设置端口超时错误，错误值<{0}>", timeoutRet);
                    }
                }
                //打印
                iRet = -1;
                // index is the 1-based position of the current label within its row. The row is
                // printed when index reaches rowCount, and index then resets to 1.
                var index = 1;
                foreach (Hashtable data in dataList)
                {
                    // The set-up below runs at the start of every row, not just once. For a driver
                    // port a row is one document, because EndDoc is called after each BPLA_Print.
                    if (index == 1)
                    {
                        if (printer.PortType == PortType.驱动)
                        {
                            iRet = PrinterDll.BPLA_StartDoc();
                            if (iRet != 1000)
                            {
                                logger.Error("驱动启动打印失败，错误值<{0}>", iRet);
                                return new Tuple<bool, string>(false, "驱动启动打印失败");
                            }
                        }
                        //设置打印参数
                        var icsensor = 1;
                        var sensor1 = 0;
                        // Only continuous paper changes the defaults, setting icsensor to 0 and
                        // sensor1 to 1. Every other sensor type keeps 1 and 0.
                        switch (sensor)
                        {
                            case PrinterSensorTypeEnum.连续纸张传感器:
                                icsensor = 0;
                                sensor1 = 1;
                                break;
                            case PrinterSensorTypeEnum.间隔传感器:
                            case PrinterSensorTypeEnum.黑标传感器:
                            case PrinterSensorTypeEnum.透射式传感器:
                            case PrinterSensorTypeEnum.反射式传感器:
                            case PrinterSensorTypeEnum.探孔传感器:
                            default:
                                break;
                        }
                        // Each set-up call must return 1000, otherwise the job stops with its own
                        // message. Order matters: general setting, sensor, stop position, then the
                        // print area that takes the density.
                        iRet = PrinterDll.BPLA_Set(2, 0, icsensor);
                        if (iRet != 1000)
                        {
                            logger.Error("设置打印机参数错误");
                            return new Tuple<bool, string>(false, "设置打印机参数错误");
                        }
                        iRet = PrinterDll.BPLA_SetSensor(sensor1);
                        if (iRet != 1000)
                        {
                            logger.Error("设置传感器错误");
                            return new Tuple<bool, string>(false, "设置传感器错误");
                        }
                        iRet = PrinterDll.BPLA_SetEnd(224);
                        if (iRet != 1000)
                        {
                            logger.Error("设置出纸停止位置错误");
                            return new Tuple<bool, string>(false, "设置出纸停止位置错误");
                        }
                        iRet = PrinterDll.BPLA_StartArea(2, 1000, 0, 0, density, 0, 0, 0);
                        if (iRet != 1000)
                        {
                            logger.Error("设置打印区域错误");
                            return new Tuple<bool, string>(false, "设置打印区域错误");
                        }
                    }
                    //设置模板内容
                    var contentList = ObjectUtils.Copy(template.ContentList);
                    // Each label works on the result of ObjectUtils.Copy(template.ContentList).
                    // Text replacement and, at 180 degrees, the X change are made on that list for
                    // this label only.
                    foreach (PrinterContent content in contentList)
                    {
                        // The pattern is lazy, so each placeholder on a line is its own match.
                        MatchCollection mc = Regex.Matches(content.Text, "#(.*?)#");
                        for (int i = 0; i < mc.Count; i++)
                        {
                            // The key is the whole match including both '#' characters, which is
                            // why data lookups use keys such as "#BarCode#".
                            string key = mc[i].ToString();
                            string keyVal = mc[i].ToString();
                            // allParamTable can redirect a placeholder to a different data key.
                            // For example, if allParamTable["#Price#"] is "#SalePrice#" and
                            // data["#SalePrice#"] is 12.5, then "Price: #Price#" becomes "Price:
                            // 12.5".
                            if (allParamTable.ContainsKey(keyVal))
                            {
                                keyVal = allParamTable[keyVal].ToString();
                            }
                            //明确键名值不为null才赋值
                            if (data.ContainsKey(keyVal) && data[keyVal] != null)
                            {
                                content.Text = content.Text.Replace(key, data[keyVal].ToString());
                            }
                            else
                            {
                                // A placeholder with no data key, or with a null value, is
                                // removed, so no "#...#" text reaches the printer.
                                content.Text = content.Text.Replace(key, "");
                            }
                        }
                    }
                    // The box is shifted by the same column offset as the content, but it ignores
                    // left and top padding and starts at Y 0.
                    if (template.Control.PrintBorder)
                    {
                        var borderWidth = 4;
                        // The box is drawn inside the label: width and height in dots minus the
                        // 4-dot border, so the outer edge stays within the label. It starts at the
                        // label's column, like the content below.
                        var borderx = DpiUtils.MillimetersToDots(armUniPdfDpi, Convert.ToDouble(bqWidth)) - borderWidth;
                        var bordery = DpiUtils.MillimetersToDots(armUniPdfDpi, Convert.ToDouble(bqHeight)) - borderWidth;
                        var borderLeft = DpiUtils.MillimetersToDots(armUniPdfDpi, Convert.ToDouble((index - 1) * bqWidth)) + DpiUtils.MillimetersToDots(armUniPdfDpi, Convert.ToDouble(columnNum * (index - 1)));
                        PrinterDll.BPLA_PrintBox(borderLeft, 0, borderx, bordery, borderWidth, borderWidth, 0);
                    }
                    // Coordinates are built in dots. Template X/Y are pixels converted with
                    // PixelsToDots, and the label sizes and paddings are millimetres converted
                    // with MillimetersToDots.
                    foreach (PrinterContent content in contentList)
                    {
                        // 横向标签
                        int rotation = 1;
                        //字体横坐标，设置横坐标为唯一编号的，名称编号则横坐标为条码右侧横坐标
                        double baseTextRow = DpiUtils.MillimetersToPixelsWidth(bqHeight) - content.Y;
                        // 标签旋转角度判断值
                        if (degree == 180)
                        {
                            // The mirrored X is used for the offsetX computed below, so it moves
                            // every content item, barcodes included.
                            rotation = 3;
                            //文本位置随标签打印头位置改变，条码不变
                            content.X = DpiUtils.MillimetersToPixelsWidth(bqWidth) - content.X;
                        }
                        //单个横条总宽度
                        double singleStripTotalWidth = DpiUtils.MillimetersToDots(armUniPdfDpi, Convert.ToDouble(columnNum * (index - 1)));
                        //标签纸的定位坐标
                        double offsetX = DpiUtils.PixelsToDots(content.X, armUniPdfDpi)
                            + DpiUtils.MillimetersToDots(armUniPdfDpi, Convert.ToDouble(((index - 1) * bqWidth)))
                            + singleStripTotalWidth
                            + DpiUtils.MillimetersToDots(armUniPdfDpi, leftPadding);
                        // The top padding is subtracted from the flipped Y, so it moves content
                        // toward the edge that Y is measured from.
                        double offsetY = DpiUtils.PixelsToDots(Convert.ToInt32(baseTextRow), armUniPdfDpi) - DpiUtils.MillimetersToDots(armUniPdfDpi, topPadding);
                        // The barcode item ignores its own text and always prints the data value
                        // stored under "#BarCode#".
                        if (content.Name == "itemBarCodeCom")
                        {
                            string barcodeLable = Convert.ToString(data["#BarCode#"]);
                            // In QR mode the value is prefixed with "QA," and an empty value is
                            // still sent. The linear-barcode branch below skips empty values.
                            if (barcodeType == BarcodeTypeEnum.二维码)
                            {
                                iRet = PrinterDll.BPLA_PrintQR($"QA,{barcodeLable}",
                                    Convert.ToInt32(offsetX), Convert.ToInt32(offsetY), 5, 1, 0, 25);
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(barcodeLable))
                                {
                                    BarcodeFormat myBarcodeFormat = barcodeFormat;
                                    //其他类型则不设置为标签条码格式类型
                                    switch (barcodeLable.Length)
                                    {
                                        case 8:
                                            myBarcodeFormat = barcodeFormat8;
                                            break;
                                        case 13:
                                            myBarcodeFormat = barcodeFormat13;
                                            break;
                                        default:
                                            myBarcodeFormat = barcodeFormat;
                                            break;
                                    }
                                    var barcodeTypeNumber = Convert2PrinterBarcode(myBarcodeFormat);
                                    // The data length is the string's character count.
                                    // BarcodeLineWidth is truncated to an int and passed as both
                                    // bar-width arguments, together with the same rotation as the
                                    // text.
                                    iRet = PrinterDll.BPLA_PrintBarcodeEx(barcodeLable, barcodeLable.Length,
                                        Convert.ToInt32(offsetX), Convert.ToInt32(offsetY), rotation, barcodeTypeNumber, Convert.ToInt32(barcodeHeight),
                                        Convert.ToInt32(barWidth), Convert.ToInt32(barWidth), "000", 0, 0);
                                }
                            }
                        }
                        else
                        {
                            //字符创型的
                            if (BarcodePrinterUtils.NeedNewLinePrintItemNames.Contains(content.Name))
                            {
                                // 标签上每行能显示的字符数量
                                var strNumOneRow = DpiUtils.GetStrNumOneRow(armUniPdfDpi, (double)(bqWidth - leftPadding)) - 1;
                                // Line length is compared with StringUtils.GetPrintStringLength
                                // rather than string.Length. The row capacity is one less than
                                // GetStrNumOneRow gives for the label width minus the left
                                // padding.
                                if (StringUtils.GetPrintStringLength(content.Text) > strNumOneRow)
                                {
                                    var concatStr = StringUtils.GetStringSplit(content.Text, strNumOneRow);
                                    int i = 0;
                                    // The int cast applies to EmSize before the multiplication, so
                                    // a 10.5 pt font gives 10 * 3 = 30 for both the row step and
                                    // the TrueType height.
                                    var rowHeight = (int)content.Font.EmSize * 3;
                                    //多打印下一行
                                    foreach (string item in concatStr)
                                    {
                                        // Each chunk is printed rowHeight dots lower in the
                                        // flipped Y space: the first at offsetY, the second at
                                        // offsetY - 30 for the 30-dot example above.
                                        iRet = PrinterDll.BPLA_PrintTruetype(item,
                                      Convert.ToInt32(offsetX), Convert.ToInt32(offsetY - (rowHeight * i)), content.Font.FamilyName, (int)content.Font.EmSize * 3, 0);
                                        i++;
                                    }
                                }
                                else
                                {
                                    iRet = PrinterDll.BPLA_PrintTruetype(content.Text, Convert.ToInt32(offsetX), Convert.ToInt32(offsetY), content.Font.FamilyName, (int)content.Font.EmSize * 3, 0);
                                }
                            }
                            else if (BarcodePrinterUtils.NeedSplitPrintItemNames.Contains(content.Name))
                            {
                                // 标签上每行能显示的字符数量
                                var strNumOneRow = DpiUtils.GetStrNumOneRow(armUniPdfDpi, (double)(bqWidth - leftPadding)) - 1;
                                if (StringUtils.GetPrintStringLength(content.Text) > strNumOneRow)
                                {
                                    // For these item names only the first chunk is printed,
                                    // because i stays 0. Any text beyond one row does not appear
                                    // on the label.
                                    var concatStr = StringUtils.GetStringSplit(content.Text, strNumOneRow);
                                    int i = 0;
                                    var rowHeight = (int)content.Font.EmSize * 3;
                                    //多打印下一行
                                    iRet = PrinterDll.BPLA_PrintTruetype(concatStr[0],
                                      Convert.ToInt32(offsetX), Convert.ToInt32(offsetY - (rowHeight * i)), content.Font.FamilyName, (int)content.Font.EmSize * 3, 0);
                                }
                                else
                                {
                                    iRet = PrinterDll.BPLA_PrintTruetype(content.Text, Convert.ToInt32(offsetX), Convert.ToInt32(offsetY), content.Font.FamilyName, (int)content.Font.EmSize * 3, 0);
                                }
                            }
                            else
                            {
                                // Items in neither name list are printed on one line as-is,
                                // whatever their length.
                                iRet = PrinterDll.BPLA_PrintTruetype(content.Text, Convert.ToInt32(offsetX), Convert.ToInt32(offsetY), content.Font.FamilyName, (int)content.Font.EmSize * 3, 0);
                            }
                        }
                    }
                    //  判断是否打印
                    //  index=rowCount，获取当前要打印的标签已经放置到可打印区域，必须打印（index==rowCount==1 or index==1,rowCount=2）
                    //  如果index小于rowCount，那么可以再打印一个标签；
                    //  data== dataList[dataList.Count - 1]：因为上面的已经可以打印了，如果判断为不ok那就是多开了兄弟
                    if (index == rowCount || data == dataList[dataList.Count - 1])
                    {
                        // Rows are sent when they are full or when the current Hashtable is the
                        // same object as the list's last one. With rowCount 3 and 7 labels, prints
                        // happen after labels 3, 6 and 7. If rowCount is below 1, only the last
                        // label triggers a print.
                        iRet = PrinterDll.BPLA_Print(1, 1, 1);
                        if (iRet != 1000)
                        {
                            logger.Error("开始打印异常");
                            return new Tuple<bool, string>(false, "打印异常");
                        }
                        //驱动结束打印
                        if (printer.PortType == PortType.驱动)
                        {
                            // A failed EndDoc is logged but does not stop the job. The next row
                            // starts a new document with StartDoc.
                            iRet = PrinterDll.BPLA_EndDoc();
                            if (iRet != 1000)
                            {
                                logger.Error("驱动结束打印失败，错误值<{0}>", iRet);
                            }
                        }
                        index = 1;
                        if (printer.PrintDelay > 0)
                        {
                            // PrintDelay is in seconds and is converted to milliseconds,
                            // truncating any fraction. For example, 0.5 gives a 500 ms pause after
                            // each row.
                            System.Threading.Thread.Sleep(decimal.ToInt32(printer.PrintDelay * 1000));
                        }
                    }
                    else
                    {
                        // The next label goes into the following column of the same row.
                        index++;
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any exception, including a missing key or a failed conversion while laying out
                // content, becomes a failed result. Labels already sent stay printed.
                result = new Tuple<bool, string>(false, "打印异常");
                logger.Error(e, tag + "打印异常");
            }
            finally
            {
                // Runs after success, an early return or an exception, so the port opened above is
                // always released.
                this.ClosePort(printer);
            }
            return result;
        }
        /// <summary>
        /// 关闭端口
        /// </summary>
        /// <param name="printer"></param>
        private void ClosePort(PrinterObject printer)
        {
            // Each close call matches the open call used for the same port type in DoPrint. Return
            // values are not checked.
            switch (printer.PortType)
            {
                case PortType.串口:
                    PrinterDll.BPLA_CloseCom();
                    break;
                case PortType.并口:
                    PrinterDll.BPLA_CloseLptByAPI();
                    break;
                case PortType.USB:
                    PrinterDll.BPLA_CloseUsb();
                    break;
                case PortType.驱动:
                    PrinterDll.BPLA_ClosePrinterDriver();
                    break;
                case PortType.网口:
                    PrinterDll.BPLA_CloseNetPort();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 转换条码打印类型
        /// </summary>
        /// <param name="barcodeFormatVal"></param>
        /// <returns></returns>
        public int Convert2PrinterBarcode(BarcodeFormat barcodeFormatVal)
        {
            // 4 is both the CODE_128 value and the fallback for every format without a case below.
            int type = 4;
            switch (barcodeFormatVal)
            {
                case BarcodeFormat.CODE_128:
                    type = 4;
                    break;
                case BarcodeFormat.CODE_39:
                    type = 0;
                    break;
                case BarcodeFormat.CODABAR:
                    type = 8;
                    break;
                case BarcodeFormat.CODE_93:
                    type = 14;
                    break;
                case BarcodeFormat.EAN_13:
                    type = 5;
                    break;
                case BarcodeFormat.EAN_8:
                    type = 6;
                    break;
                case BarcodeFormat.UPC_A:
                    type = 1;
                    break;
                case BarcodeFormat.UPC_E:
                    type = 2;
                    break;
            }
            return type;
        }

        public string GetInstallUrl()
        {
            // When the setting is absent, string concatenation treats the null as empty and only
            // the file name is returned.
            return System.Configuration.ConfigurationManager.AppSettings["PrinterInstallUrl"] + "xbylabel.zip";
        }
    }
}
