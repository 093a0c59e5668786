/*
 * Prints template-based labels on a PPLB label printer through native DLL calls, and also checks
 * that the two native DLLs sit beside the program and builds the driver download URL. DoPrint
 * hands the work to PrintByPort and turns any escaped exception into a failed result. PrintByPort
 * gets a numeric port code from Trans2PostekPort, opens that port and sets darkness, gap and
 * width. For each data record it fills the #key# placeholders in a copy of the template content
 * and draws the border, barcode and text items. Records are laid side by side in columns, and a
 * print-out is issued when a row is full or the records run out. The port is closed in a finally
 * block, and the static sequence counter is shared by every call.
 */
using EPOS.Common;
using EPOS.Common.Utils;
using LabelPrinterV3.Entity;
using LabelPrinterV3.Utils;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace LabelPrinterV3.Api
{
    public class LixiangPPLB : IBarcodePrinter
    {
        public static Logger logger = LogManager.GetCurrentClassLogger();
        public static readonly string tag = "立象条码打印机";
        /// <summary>
        /// Shared by all instances and calls, and never reset here. Each text call passes its
        /// current value as a string and then increments it, so no two text items drawn by this
        /// process get the same value.
        /// </summary>
        public static int seqParam = 1;
        /// <summary>
        /// 检测驱动
        /// </summary>
        /// <returns></returns>
        public bool CheckDll()
        {
            try
            {
                Dictionary<string, bool> dzDic = new Dictionary<string, bool>()
                {
                     {"WINPPLB",File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Winpplb.dll"))},
                     {"WINPORT",File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WinPort.dll"))},
                };
                // True only when both DLL files exist. If either is absent the count of true
                // values is below the dictionary size.
                return dzDic.Count(x => x.Value) == dzDic.Count;
            }
            catch (Exception ex)
            {
                logger.Error(ex, string.Format("检查{0}发生异常", tag));
                return false;
            }
        }
        /// <summary>
        /// 安装驱动
        /// </summary>
        /// <returns></returns>
        public string GetInstallUrl()
        {
            // If the setting is missing, C# concatenation treats the null as empty, so only the
            // bare file name is returned.
            return System.Configuration.ConfigurationManager.AppSettings["PrinterInstallUrl"] + "lixiangpplb.zip";
        }
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="template"></param>
        /// <param name="dataList"></param>
        /// <param name="printer"></param>
        public Tuple<bool, String> DoPrint(PrinterTemplate template, List<Hashtable> dataList, PrinterObject printer, Hashtable allParamTable)
        {
            Tuple<bool, String> resultVal = new Tuple<bool, string>(true, string.Empty);

            try
            {
                // PrintByPort catches its own exceptions, so this handler only sees failures that
                // escape that method's handlers.
                resultVal = PrintByPort(template, dataList, printer, allParamTable);
            }
            catch (Exception ex)
            {
                logger.Error(ex, tag + "打印异常");
                resultVal = new Tuple<bool, string>(false, "打印异常");
            }

            return resultVal;

        }

        /// <summary>
        /// 通过端口方式打印
        /// </summary>
        /// <param name="template"></param>
        /// <param name="dataList"></param>
        /// <param name="printer"></param>
        private Tuple<bool, String> PrintByPort(PrinterTemplate template, List<Hashtable> dataList, PrinterObject printer, Hashtable allParamTable)
        {
            Tuple<bool, String> resultVal = new Tuple<bool, string>(true, string.Empty);

            try
            {
                decimal rowLength = template.Control.LabelRowLength;
                decimal columnLength = template.Control.LabelColumnLength;
                decimal bqWidth = template.Control.BqWidth;
                decimal bqHeight = template.Control.BqHeight;
                decimal barcodeHeight = template.Control.BarcodeHeight;
                int columnNum = template.Control.LabelColumnNum;
                bool printBorder = template.Control.PrintBorder;

                // If a format name is null or does not parse, TryParse overwrites the CODE_128
                // initializer with the enum's zero value. Any value that is not listed in
                // Convert2PrinterBarcode still maps to "1". Separate formats are resolved for
                // 8-digit, 13-digit and all other barcode values.
                ZXing.BarcodeFormat barcodeFormat = ZXing.BarcodeFormat.CODE_128;
                Enum.TryParse(printer.BarcodeFormat, out barcodeFormat);
                string barcodeFormatVal = Convert2PrinterBarcode(barcodeFormat);
                ZXing.BarcodeFormat barcodeFormat8 = ZXing.BarcodeFormat.CODE_128;
                Enum.TryParse(printer.BarcodeFormat8, out barcodeFormat8);
                string barcodeFormat8Val = Convert2PrinterBarcode(barcodeFormat8);
                ZXing.BarcodeFormat barcodeFormat13 = ZXing.BarcodeFormat.CODE_128;
                Enum.TryParse(printer.BarcodeFormat13, out barcodeFormat13);
                string barcodeFormat13Val = Convert2PrinterBarcode(barcodeFormat13);
                int leftPadding = template.Control.LeftPadding;
                int topPadding = template.Control.TopPadding;
                int barcodeLineWidth = (int)template.Control.BarcodeLineWidth;
                int dpi = printer.Dpi;
                string driveName = printer.Data["drive"];
                int bqxz = printer.Bqxz;
                int density = printer.Density;
                PrinterSensorTypeEnum sensor = printer.Sensor;
                int blackLineHeight = printer.BlackLineHeight;
                int blackAttachLength = printer.BlackAttachLength;
                BarcodeTypeEnum barcodeType = printer.BarcodeType;
                decimal totalWidth = bqWidth * columnNum + (columnNum - 1) * columnLength; //打印内容总宽度

                string driveProgramDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Argox");
                string driveProgramFilePath = Path.Combine(driveProgramDir, "PPLB_Example.Prn");
                int nPPLA_Port;
                int returnVal = -1;

                byte[] DLLVersion = new byte[128];
                string resultMsg = String.Empty;
                Encoding encoding = Encoding.ASCII;
                Encoding utf16 = Encoding.Unicode;

                // The version string pointer is read only in the USB branch, where it is put into
                // the result message.
                IntPtr temp = LIXIANGPPLBDll.B_Get_DLL_Version(0);
                int postekPort = Trans2PostekPort(printer);
                // Port code 0 opens a .Prn file under the Argox folder instead of a device, so the
                // folder is created first.
                if (postekPort == 0)
                {
                    /*创建词条程序驱动Argox目录*/
                    Directory.CreateDirectory(driveProgramDir);
                    returnVal = LIXIANGPPLBDll.B_CreatePrn(postekPort, driveProgramFilePath);
                    resultMsg += ("打开" + driveProgramFilePath);
                    if (returnVal != 0)
                    {
                        resultMsg += "文件失败!";
                    }
                    else
                    {
                        resultMsg += "文件成功!";
                    }
                }
                else if (postekPort == 12)
                {
                    // The reported buffer length plus one is above 1 only when the DLL reports a
                    // positive length. Otherwise returnVal stays -1 and the method returns failure
                    // with only the DLL version in the message.
                    int nPrinterBufferLen = LIXIANGPPLBDll.B_GetUSBBufferLen() + 1;

                    resultMsg = "DLL ";

                    resultMsg += Marshal.PtrToStringAnsi(temp);
                    resultMsg += "\r\n";
                    if (nPrinterBufferLen > 1)
                    {
                        /*打开USB端口*/
                        int nPrinterBufferLen2 = 128, BufferLen = 128;
                        var PrinterBufferUSB = new byte[nPrinterBufferLen2];
                        var BufferUSB = new byte[BufferLen];

                        LIXIANGPPLBDll.B_EnumUSB(DLLVersion);
                        // Fills the driver name and the device path for USB device 1, along with
                        // their byte lengths. The path is then decoded as ASCII and used to open
                        // the port.
                        LIXIANGPPLBDll.B_GetUSBDeviceInfo(1, PrinterBufferUSB, out nPrinterBufferLen2, BufferUSB, out BufferLen);

                        // Fixed at 1, so the port is opened through B_CreatePrn with the
                        // enumerated device path.
                        nPPLA_Port = 1;
                        if (1 == nPPLA_Port)
                        {
                            returnVal = LIXIANGPPLBDll.B_CreatePrn(postekPort, encoding.GetString(BufferUSB, 0, BufferLen));
                        }
                        else
                        {
                            returnVal = LIXIANGPPLBDll.B_CreateUSBPort(1);
                        }
                        if (returnVal != 0)
                        {
                            resultMsg += "打开USB端口失败!";
                        }
                        else
                        {
                            resultMsg += "打开USB端口:\r\n驱动: ";
                            resultMsg += encoding.GetString(PrinterBufferUSB, 0, nPrinterBufferLen2);
                            resultMsg += "\r\n驱动路径: ";
                            resultMsg += encoding.GetString(BufferUSB, 0, BufferLen);
                            if (2 == nPPLA_Port)
                            {
                                LIXIANGPPLBDll.B_WriteData(1, encoding.GetBytes("^ee\r\n"), 5);
                                returnVal = LIXIANGPPLBDll.B_ReadData(DLLVersion, 4, 1000);
                            }
                        }
                    }
                }
                else
                {
                    /*打开端口*/
                    returnVal = LIXIANGPPLBDll.B_CreatePrn(postekPort, null);
                    resultMsg += ("打开 ");
                    resultMsg += printer.PortType.ToString();
                    if (returnVal != 0)
                    {
                        resultMsg += "失败!";
                    }
                    else
                    {
                        resultMsg += " 成功!";
                    }
                }
                logger.Info("打开端口结果：" + returnVal);
                // Returning here still runs the finally block, so B_ClosePrn is called even when
                // opening failed. The caller gets the accumulated message text.
                if (returnVal != 0)
                {
                    return new Tuple<bool, string>(false, resultMsg);
                }
                //--PPLA 添加调试对话框，使用0可以关闭--
                LIXIANGPPLBDll.B_Set_DebugDialog(1);
                //设置标签原点坐标，根据调试时的结果设置
                LIXIANGPPLBDll.B_Set_Originpoint(0, 0);
                LIXIANGPPLBDll.B_Select_Option(2);
                // The printer's density value is passed straight through as the darkness setting.
                LIXIANGPPLBDll.B_Set_Darkness(density);

                int bqHeightDot = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(bqHeight));
                int gapH = 0;
                // Only the vertical-gap and black-mark sensors set a gap. They use the row spacing
                // and the black line height, both in millimetres. Any other sensor type sends a
                // gap of 0.
                switch (sensor)
                {
                    case PrinterSensorTypeEnum.垂直间距感测器:
                        gapH = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(rowLength));
                        break;
                    case PrinterSensorTypeEnum.黑标感测器:
                        gapH = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(blackLineHeight));
                        break;
                }
                logger.Info("bqHeightDot:<{0}>gapH<{1}>", bqHeightDot, gapH);
                LIXIANGPPLBDll.B_Set_Labgap(bqHeightDot, gapH);
                int bqWidthDot = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(totalWidth));
                logger.Info("bqWidthDot:<{0}>", bqWidthDot);
                LIXIANGPPLBDll.B_Set_Labwidth(bqWidthDot);
                //--删除内存中所有的图形文件--
                LIXIANGPPLBDll.B_Del_Pcx("*");
                // Each length argument is the string's character count, which equals its byte
                // count because ASCII encodes one byte per character.
                LIXIANGPPLBDll.B_WriteData(0, encoding.GetBytes("nop_middle\r\n"), "nop_middle\r\n".Length);
                LIXIANGPPLBDll.B_WriteData(1, encoding.GetBytes("nop_front\r\n"), "nop_front\r\n".Length);

                // Passed to every text call. It is 3 when the label is rotated 180 degrees and 1
                // for any other rotation value.
                int g_zscfj = 1;
                switch (bqxz)
                {
                    case 180:
                        g_zscfj = 3;
                        break;
                }
                // One-based column within the current row of labels. It goes back to 1 after each
                // print-out.
                int columnIndex = 1;
                // Every record works on its own deep copy of the content list, because placeholder
                // filling and the 180-degree coordinate flip change the items in place. Without
                // the copy, the second record would find its placeholders already replaced.
                foreach (Hashtable dataHt in dataList)
                {
                    //复制一份数据，以免影响到原始数据
                    List<PrinterContent> tmplist = ObjectUtils.Copy(template.ContentList);
                    //替换数据
                    foreach (var item in tmplist)
                    {
                        // The pattern is lazy, so "#A# and #B#" on one line gives one key per
                        // placeholder. A key with no value in the record is replaced with an empty
                        // string.
                        MatchCollection mc = Regex.Matches(item.Text, "#(.*?)#");
                        for (int mm = 0; mm < mc.Count; mm++)
                        {
                            // The key keeps its hashes, for example "#P#". allParamTable can map
                            // it to another key. Example: allParamTable["#P#"] = "#Price#" and
                            // dataHt["#Price#"] = 12.5 turn "Price: #P#" into "Price: 12.5".
                            // Replace changes every occurrence, so a repeated placeholder is
                            // filled on its first match.
                            string itemKey = mc[mm].ToString();
                            string itemKeyVal = mc[mm].ToString();
                            if (allParamTable.ContainsKey(itemKeyVal))
                            {
                                itemKeyVal = allParamTable[itemKeyVal].ToString();
                            }
                            if (dataHt.ContainsKey(itemKeyVal) && dataHt[itemKeyVal] != null)
                            {
                                item.Text = item.Text.Replace(itemKey, dataHt[itemKeyVal].ToString());
                            }
                            else
                            {
                                item.Text = item.Text.Replace(itemKey, "");
                            }
                        }
                    }

                    if (template.Control.PrintBorder)
                    {
                        int lineWidth = 4;
                        // The line width is subtracted from the label size so the box outline
                        // stays inside the label area. The box starts at the current column's left
                        // edge.
                        int boxLeft = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble((columnIndex - 1) * bqWidth)) + DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(columnLength * (columnIndex - 1)));
                        int boxWidth = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(bqWidth)) - lineWidth;
                        int boxHeight = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(bqHeight)) - lineWidth;

                        // The box runs from y = 0 to boxHeight and from boxLeft to boxLeft +
                        // boxWidth. Neither padding value moves it.
                        LIXIANGPPLBDll.B_Draw_Box(
                            boxLeft, 0,
                            lineWidth,
                            Convert.ToInt32(boxLeft + boxWidth),
                            Convert.ToInt32(boxHeight));
                    }

                    foreach (var item in tmplist)
                    {
                        int rotation = 0;
                        // The item is mirrored against the label's width and height converted to
                        // pixels, so that its position stays correct after the printer rotates the
                        // output. Only this record's copy is changed.
                        if (bqxz == 180)
                        {/*注意旋转180后，打印内容和起始点也发生了变化*/
                            rotation = 2;
                            item.X = DpiUtils.MillimetersToPixelsWidth(bqWidth) - item.X;
                            item.Y = DpiUtils.MillimetersToPixelsWidth(bqHeight) - item.Y;
                        }

                        double extWidth = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(columnLength * (columnIndex - 1)));/*与左侧标签的最外侧之间的宽度*/
                        // x adds up the item's own position converted to dots, the widths of the
                        // labels to its left, the gaps before it and the left padding. Example: in
                        // column 2 it adds one label width and one gap. y only adds the top
                        // padding, because all columns share one row.
                        double x = DpiUtils.PixelsToDots(item.X, dpi) + DpiUtils.MillimetersToDots(dpi, Convert.ToDouble((columnIndex - 1) * bqWidth)) + extWidth + DpiUtils.MillimetersToDots(dpi, leftPadding);
                        double y = DpiUtils.PixelsToDots(item.Y, dpi) + DpiUtils.MillimetersToDots(dpi, topPadding);

                        if (item.Name == "itemBarCodeCom")
                        {
                            // The barcode value comes from the record's "#BarCode#" entry, not
                            // from the item's text. A missing or null entry becomes an empty
                            // string through Convert.ToString.
                            string numberVal = Convert.ToString(dataHt["#BarCode#"]);

                            /*サンプル：バーコード印字・二次元コードの印字・画像の表示*/
                            if (BarcodeTypeEnum.二维码 == barcodeType)
                            {/*二维码*/
                                // The QR branch does not check for an empty value. Only the
                                // linear-barcode branch below skips empty values.
                                LIXIANGPPLBDll.B_Bar2d_QR(
                                    Convert.ToInt32(x),
                                    Convert.ToInt32(y),
                                    1, 3, 'M', 'A', 0, 0, 0, numberVal);
                            }
                            else
                            {
                                string curTypeStr = barcodeFormatVal;
                                if (!string.IsNullOrEmpty(numberVal))
                                {
                                    // Example: "6901234567892" has 13 characters and uses the
                                    // 13-digit format. An 8-character value uses the 8-digit
                                    // format, and any other length uses the default format.
                                    switch (numberVal.Length)
                                    {
                                        case 8:
                                            curTypeStr = barcodeFormat8Val;
                                            break;
                                        case 13:
                                            curTypeStr = barcodeFormat13Val;
                                            break;
                                        default:
                                            curTypeStr = barcodeFormatVal;
                                            break;
                                    }

                                    /*条形码*/
                                    LIXIANGPPLBDll.B_Prn_Barcode(
                                        Convert.ToInt32(x),
                                        Convert.ToInt32(y),
                                        rotation,
                                        curTypeStr, 2, 3,
                                        Convert.ToInt32(barcodeHeight),
                                        'B',
                                        numberVal);
                                }

                            }

                        }
                        else
                        {
                            /*サンプル：文字の印字*/
                            if (BarcodePrinterUtils.NeedNewLinePrintItemNames.Contains(item.Name))
                            {/*需要换行打印的选择*/
                                // The row capacity in characters comes from the label width minus
                                // the left padding, less one character of margin.
                                int pageWidth = DpiUtils.GetStrNumOneRow(dpi, Convert.ToDouble(bqWidth - leftPadding)) - 1;//纸张宽度需要考虑左侧边距问题
                                if (StringUtils.GetPrintStringLength(item.Text) > pageWidth)
                                {/*超出宽度*/
                                    List<string> resultList = StringUtils.GetStringSplit(item.Text, pageWidth);
                                    int seqIndex = 0;
                                    // The cast comes before the multiplication. For example,
                                    // EmSize 9.5 gives 9*3 = 27 dots per line, so the third
                                    // segment is printed at y + 54.
                                    int splitHeight = (int)item.Font.EmSize * 3;
                                    foreach (var itm in resultList)
                                    {
                                        LIXIANGPPLBDll.B_Prn_Text_TrueType_W(
                                            Convert.ToInt32(x),
                                            Convert.ToInt32(y + splitHeight * seqIndex),
                                            (int)item.Font.EmSize * 3,
                                            0,
                                            item.Font.FamilyName,
                                            g_zscfj,
                                            400,
                                            0,
                                            0,
                                            0,
                                            (seqParam++).ToString(),
                                            itm);
                                        seqIndex++;
                                    }
                                    continue;
                                }
                                else
                                {
                                    LIXIANGPPLBDll.B_Prn_Text_TrueType_W(
                                     Convert.ToInt32(x),
                                     Convert.ToInt32(y),
                                     (int)item.Font.EmSize * 3,
                                     0,
                                     item.Font.FamilyName,
                                     g_zscfj,
                                     400,
                                     0,
                                     0,
                                     0,
                                     (seqParam++).ToString(),
                                     item.Text);
                                }
                            }
                            else if (BarcodePrinterUtils.NeedSplitPrintItemNames.Contains(item.Name))
                            {/*需要分割换行打印的选择 */
                                // Unlike the wrapping branch above, only the first segment of an
                                // over-long text is printed. Everything past one row is dropped,
                                // and y stays unchanged because seqIndex is 0.
                                int pageWidth = DpiUtils.GetStrNumOneRow(dpi, Convert.ToDouble(bqWidth - leftPadding)) - 1;//纸张宽度需要考虑左侧边距问题
                                if (StringUtils.GetPrintStringLength(item.Text) > pageWidth)
                                {/*超出宽度*/
                                    List<string> resultList = StringUtils.GetStringSplit(item.Text, pageWidth);
                                    int seqIndex = 0;
                                    int splitHeight = (int)item.Font.EmSize * 3;
                                    LIXIANGPPLBDll.B_Prn_Text_TrueType_W(
                                           Convert.ToInt32(x),
                                           Convert.ToInt32(y + splitHeight * seqIndex),
                                           (int)item.Font.EmSize * 3,
                                           0,
                                           item.Font.FamilyName,
                                           g_zscfj,
                                           400,
                                           0,
                                           0,
                                           0,
                                           (seqParam++).ToString(),
                                           resultList[0]);
                                }
                                else
                                {
                                    LIXIANGPPLBDll.B_Prn_Text_TrueType_W(
                                        Convert.ToInt32(x),
                                        Convert.ToInt32(y),
                                        (int)item.Font.EmSize * 3,
                                        0,
                                        item.Font.FamilyName,
                                        g_zscfj,
                                        400,
                                        0,
                                        0,
                                        0,
                                        (seqParam++).ToString(),
                                        item.Text);
                                }
                            }
                            else
                            {
                                LIXIANGPPLBDll.B_Prn_Text_TrueType_W(
                                    Convert.ToInt32(x),
                                    Convert.ToInt32(y),
                                    (int)item.Font.EmSize * 3,
                                    0,
                                    item.Font.FamilyName,
                                    g_zscfj, 400, 0, 0, 0,
                                    (seqParam++).ToString(),
                                     item.Text);
                            }
                        }
                    }
                    //换行
                    if (columnIndex == columnNum || dataHt == dataList.Last())
                    {//最后一列则换行打印
                     //换行，开始打印，打印一联
                        LIXIANGPPLBDll.B_Print_Out(1);
                        columnIndex = 1;
                        if (printer.PrintDelay > 0)
                        {
                            // PrintDelay is in seconds, so 1.5 becomes a 1500 ms pause.
                            // decimal.ToInt32 drops any fraction of a millisecond.
                            Thread.Sleep(decimal.ToInt32(printer.PrintDelay * 1000));
                        }
                    }
                    else
                    {
                        columnIndex++;
                    }
                }
                // On success the result is (true, empty string). The port-opening message is not
                // returned.
                return resultVal;
            }
            catch (Exception ex)
            {
                // This also catches the exception Trans2PostekPort throws for driver printing, so
                // that case returns "打印异常" as well.
                resultVal = new Tuple<bool, string>(false, "打印异常");
                logger.Error(ex, tag + "打印异常");
            }
            finally
            {
                LIXIANGPPLBDll.B_ClosePrn();
                logger.Info("端口打印关闭端口");
            }

            return resultVal;
        }
        /// <summary>
        /// 转换条码类型
        /// </summary>
        /// <param name="barcodeFormatVal"></param>
        public string Convert2PrinterBarcode(ZXing.BarcodeFormat barcodeFormatVal)
        {
            // Any format missing from the switch below, such as QR_CODE, falls back to "1", the
            // same code as CODE_128.
            var barcodeFormat = "1";

            switch (barcodeFormatVal)
            {
                case ZXing.BarcodeFormat.CODE_128:
                    barcodeFormat = "1";//CODE128
                    break;
                case ZXing.BarcodeFormat.CODE_39:
                    barcodeFormat = "3";//CODE-39,（标准型条形码打印）
                    break;
                case ZXing.BarcodeFormat.CODABAR:
                    barcodeFormat = "K";//CODABAR
                    break;
                case ZXing.BarcodeFormat.CODE_93:
                    barcodeFormat = "9";//CODE-93
                    break;
                case ZXing.BarcodeFormat.EAN_13:
                    barcodeFormat = "E30";//国际商品条码 EAN13
                    break;
                case ZXing.BarcodeFormat.EAN_8:
                    barcodeFormat = "E80";//国际商品条码 EAN8
                    break;
                case ZXing.BarcodeFormat.UPC_A:
                    barcodeFormat = "UA0";//通用商品码UPC-A 
                    break;
                case ZXing.BarcodeFormat.UPC_E:
                    barcodeFormat = "UE0";//通用商品码UPC-E
                    break;
            }
            return barcodeFormat;
        }
        /// <summary>
        /// 端口转换
        /// </summary>
        /// <param name="printer"></param>
        private int Trans2PostekPort(PrinterObject printer)
        {
            // The default of 12 means that a COM or LPT name outside the listed three, such as
            // "COM4", is treated as the USB port code. PrintByPort then takes the USB branch for
            // it.
            int port = 12;
            switch (printer.PortType)
            {
                case PortType.串口:
                    string comPort = printer.Data["port"];
                    switch (comPort)
                    {
                        case "COM1":
                            port = 4;
                            break;
                        case "COM2":
                            port = 5;
                            break;
                        case "COM3":
                            port = 6;
                            break;
                    }
                    break;
                case PortType.网口:
                    // The network port code returns at once, without reading any entry from
                    // printer.Data.
                    return 13;
                case PortType.并口:
                    string lptPort = printer.Data["lpt"];
                    switch (lptPort)
                    {
                        case "LPT1":
                            port = 1;
                            break;
                        case "LPT2":
                            port = 2;
                            break;
                        case "LPT3":
                            port = 3;
                            break;
                    }
                    break;
                case PortType.驱动:
                    // Driver printing is not supported here. The exception is caught in
                    // PrintByPort and reported as a print failure.
                    throw new Exception("当前方法不支持驱动打印");
                case PortType.USB:
                    port = 12;
                    break;
            }
            return port;
        }
    }
}
