/*
 * Prints a list of data rows onto labels through the LIXIANGDllPPLA calls. DoPrint wraps
 * PrintByPort, which maps the printer's port type to a port number with Trans2PostekPort, opens
 * that port and sends label, darkness and sensor settings. For each row it then fills the
 * placeholders in a copy of the template's content items and draws text, barcodes and an optional
 * border, shifted into the current column. A_Print_Out is sent when labelColumnNum columns are
 * filled or the data ends, and A_ClosePrn runs in a finally block whatever happens. CheckDll and
 * GetInstallUrl let callers check for Winppla.dll and locate an installer archive.
 */
using EPOS.Common;
using EPOS.Entity;
using EPOS.Template;
using FluentScheduler;
using LabelPrinterV3.Entity;
using LabelPrinterV3.Utils;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Collections;
using ZXing;
using System.Threading;
using System.IO;

namespace LabelPrinterV3.Api
{
    /// <summary>
    /// Holds no instance fields; the logger, tag and seqParam counter are static and shared by
    /// every instance and every print job.
    /// </summary>
    public class LixiangPPLA : IBarcodePrinter
    {
        public static NLog.Logger logger = LogManager.GetCurrentClassLogger();
        public static readonly string tag = "立象条码打印机";
        // 打印文本的唯一标识
        public static int seqParam = 1;

        /// <summary>
        /// Returns true only when every entry in the map is true; with its single entry that means
        /// Winppla.dll exists in the application base directory. An exception from the check is
        /// logged and reported as false.
        /// </summary>
        public bool CheckDll()
        {
            try
            {
                Dictionary<string, bool> dllFileMap = new Dictionary<string, bool>();
                dllFileMap["WINPPLA"] = File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Winppla.dll"));
                
                return dllFileMap.Count(x => x.Value) == dllFileMap.Count;
            }
            catch (Exception e)
            {
                logger.Error(e, string.Format("检查{0}发生异常", tag));
                return false;
            }
        }

        public string GetInstallUrl()
        {
            // Nothing is inserted between the setting and the file name, so the configured URL
            // must end with its own separator. If the setting is missing, the null concatenates as
            // empty and only "lixiangppla.zip" is returned.
            return System.Configuration.ConfigurationManager.AppSettings["PrinterInstallUrl"] + "lixiangppla.zip";
        }

        public Tuple<bool, string> DoPrint(PrinterTemplate template, List<Hashtable> dataList, PrinterObject printer,
            Hashtable allParamTable)
        {
            // Starts as success with an empty message. PrintByPort catches its own exceptions, so
            // this catch only sees failures that escape it, such as one thrown from its finally
            // block.
            Tuple<bool, string> result = new Tuple<bool, string>(true, string.Empty);
            try
            {
                result = PrintByPort(template, dataList, printer, allParamTable);
            }
            catch (Exception e)
            {
                logger.Error(e, tag + "打印异常");
                result = new Tuple<bool, string>(false, "打印异常");
            }

            return result;
        }

        //################################ 写为内部函数 不要直接使用 ####################################

        private Tuple<bool, string> PrintByPort(PrinterTemplate template, List<Hashtable> dataList, PrinterObject printer,
            Hashtable allParamTable)
        {
            // Stays success unless the catch replaces it; the early return after a failed port
            // open builds its own failure tuple instead.
            Tuple<bool, string> result = new Tuple<bool, string>(true, string.Empty);
            try
            {
                decimal labelRowLength = template.Control.LabelRowLength;//长
                decimal labelColumnLength = template.Control.LabelColumnLength;
                decimal labelWidth = template.Control.BqWidth;//标签宽度
                decimal labelHeight = template.Control.BqHeight;
                decimal barcodeHeight = template.Control.BarcodeHeight;//条码高度
                int labelColumnNum = template.Control.LabelColumnNum;//纸张列数
                bool printBorder = template.Control.PrintBorder;
                BarcodeFormat tempFormat = BarcodeFormat.CODE_128;
                // On a failed parse TryParse overwrites the CODE_128 initializer with the enum's
                // zero value, which matches no case in Convert2PrinterBarcode, so its default "E"
                // is used.
                Enum.TryParse(printer.BarcodeFormat, out tempFormat);
                string codeBar = Convert2PrinterBarcode(tempFormat);

                // The codes for 8- and 13-character barcode data are resolved the same way from
                // their own settings; the data length picks one of them later.
                BarcodeFormat tempFormat8 = BarcodeFormat.CODE_128;
                Enum.TryParse(printer.BarcodeFormat8, out tempFormat8);
                string codeBar8 = Convert2PrinterBarcode(tempFormat8);

                BarcodeFormat tempFormat13 = BarcodeFormat.CODE_128;
                Enum.TryParse(printer.BarcodeFormat13, out tempFormat13);
                string codeBar13 = Convert2PrinterBarcode(tempFormat13);
                int leftPadding = template.Control.LeftPadding;//左留白
                int topPadding = template.Control.TopPadding;//上留白
                int dpi = printer.Dpi;//打印分辨率
                string partName = printer.Data["drive"];
                int bqxz = printer.Bqxz;
                int density = printer.Density;
                PrinterSensorTypeEnum sensor = printer.Sensor;
                int BlackLineHeight = printer.BlackLineHeight;
                BarcodeTypeEnum type = printer.BarcodeType;

                string tFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Argox");
                string tFilePath = Path.Combine(tFolder, "PPLA_Example.Prn");

                // Starts at -1 so that a branch that opens nothing still fails the non-zero check
                // before any commands are sent.
                int bResult = -1;
                int type2;
                byte[] usb_msg = new byte[128];

                string DllMsg = string.Empty;
                IntPtr ptr;

                Encoding driverEncoder = Encoding.ASCII;
                Encoding dataEncoder = Encoding.ASCII;

                //Get DLL version
                ptr = LIXIANGDllPPLA.A_Get_DLL_Version(0);

                // For a driver port this throws. The exception lands in this method's catch,
                // giving "打印异常", and A_ClosePrn still runs.
                int port = Trans2PostekPort(printer);

                // Port 0 opens the .Prn path under the Argox folder. The folder is created first
                // so that A_CreatePrn can make the file there; a return of 0 means success.
                if (port == 0)
                {
                    string dir = Path.GetDirectoryName(tFilePath);
                    Directory.CreateDirectory(dir);

                    bResult = LIXIANGDllPPLA.A_CreatePrn(port, tFilePath);//Create file succ==0

                    DllMsg += "打开";
                    DllMsg += tFilePath;

                    if (bResult != 0)
                    {
                        DllMsg += "文件失败!";
                    }
                    else
                    {
                        DllMsg += "文件成功!";
                    }
                }
                else if (port == 12)
                {
                    // With the +1, usb_info exceeds 1 only when the reported buffer length is
                    // positive. Otherwise no open is attempted, bResult stays -1, and the method
                    // fails with a message holding only the DLL version line.
                    int usb_info = LIXIANGDllPPLA.A_GetUSBBufferLen() + 1;

                    DllMsg = "DLL ";
                    DllMsg += Marshal.PtrToStringAnsi(ptr);
                    DllMsg += "\r\n";

                    //Open USB port
                    if (usb_info > 1)
                    {
                        int iDriverlen = 128;
                        int iLinkinfolen = 128;

                        byte[] sDriver = new byte[iDriverlen];
                        byte[] sLinkinfo = new byte[iLinkinfolen];

                        LIXIANGDllPPLA.A_EnumUSB(usb_msg);
                        // Device 1 is queried. The out lengths replace the 128-byte capacities
                        // with the actual sizes, and those sizes bound the GetString calls below.
                        LIXIANGDllPPLA.A_GetUSBDeviceInfo(1, sDriver, out iDriverlen, sLinkinfo, out iLinkinfolen);

                        // With type2 set to 1, the port is opened by A_CreatePrn using the link
                        // path read from the device info.
                        type2 = 1;

                        if (type2 == 1)
                        {
                            bResult = LIXIANGDllPPLA.A_CreatePrn(12, dataEncoder.GetString(sLinkinfo, 0, iLinkinfolen));
                        }
                        else
                        {
                            bResult = LIXIANGDllPPLA.A_CreateUSBPort(1);
                        }

                        if (bResult != 0)
                        {
                            DllMsg += "打开USB端口失败!";
                        }
                        else
                        {
                            DllMsg += "打开USB端口:\r\n驱动: ";
                            DllMsg += driverEncoder.GetString(sDriver, 0, iDriverlen);
                            DllMsg += "\r\n驱动路径: ";
                            DllMsg += dataEncoder.GetString(sLinkinfo, 0, iLinkinfolen);

                            if (type2 == 2)
                            {
                                usb_msg[0] = 1;
                                usb_msg[1] = (byte)'F';
                                usb_msg[2] = (byte)'\r';
                                usb_msg[3] = (byte)'\n';

                                LIXIANGDllPPLA.A_WriteData(1, usb_msg, 4);
                                bResult = LIXIANGDllPPLA.A_ReadData(usb_msg, 2, 1000);
                            }
                        }
                    }
                }
                else
                {
                    // Serial, parallel and network ports are opened by number with no file path.
                    bResult = LIXIANGDllPPLA.A_CreatePrn(port, null);

                    DllMsg += "打开 ";
                    DllMsg += printer.PortType.ToString();

                    if (bResult != 0)
                    {
                        DllMsg += "失败!";
                    }
                    else
                    {
                        DllMsg += " 成功!";
                    }
                }
                logger.Info("打开端口结果：" + bResult.ToString());

                #region 发送指令

                // This return still passes through the finally block, so A_ClosePrn is called even
                // when the open failed.
                if (bResult != 0)
                {
                    return new Tuple<bool, string>(false, DllMsg);
                }

                LIXIANGDllPPLA.A_Set_DebugDialog(1);
                LIXIANGDllPPLA.A_Set_Unit('m');
                // Convert.ToInt32 rounds the decimal label height half to even: 24.5 becomes 24
                // and 25.5 becomes 26.
                LIXIANGDllPPLA.A_Set_Syssetting(1, 0, Convert.ToInt32(labelHeight), 0, 0);

                //Set Printing Darkness
                LIXIANGDllPPLA.A_Set_Darkness((int)density);

                //Set Differnet Printing Sensor Mode
                int sensorLength = 0;
                // Only the two listed sensor types set a sensor mode. For any other type
                // sensorLength stays 0, and A_Set_Gap(0) is sent with no mode change.
                switch (sensor)
                {
                    case PrinterSensorTypeEnum.垂直间距感测器:
                        sensorLength = Convert.ToInt32(labelRowLength);
                        LIXIANGDllPPLA.A_Set_Sensor_Mode('e', 0);
                        break;
                    case PrinterSensorTypeEnum.黑标感测器:
                        sensorLength = Convert.ToInt32(BlackLineHeight);
                        LIXIANGDllPPLA.A_Set_Sensor_Mode('r', 0);
                        break;
                }
                LIXIANGDllPPLA.A_Set_Gap(sensorLength);

                //Clear printing queue
                LIXIANGDllPPLA.A_Del_Graphic(1, "*");
                //clear buffer
                LIXIANGDllPPLA.A_Clear_Memory();
                //wirte buffer
                LIXIANGDllPPLA.A_WriteData(0, dataEncoder.GetBytes("nop_middle\r\n"), "nop_middle\r\n".Length);
                // The byte count is taken from the string length; these match because ASCII uses
                // one byte per character.
                LIXIANGDllPPLA.A_WriteData(1, dataEncoder.GetBytes("nop_front\r\n"), "nop_front\r\n".Length);

                // Direction code for TrueType text: 3 for a 180 rotation, and 1 for any other bqxz
                // value, including 90.
                int bqxz2 = 1;
                if (bqxz == 180)
                {
                    bqxz2 = 3;
                }

                // 1-based column position within the current row of labels; it is reset to 1 after
                // each A_Print_Out.
                int currentIndex = 1;

                #region 打印多列
                foreach (Hashtable ht in dataList)
                {
                    // A fresh list is taken from ObjectUtils.Copy for every data row, and all text
                    // and coordinate changes below are made on its items.
                    List<PrinterContent> contentList = EPOS.Common.Utils.ObjectUtils.Copy(template.ContentList);
                    foreach (PrinterContent content in contentList)
                    {
                        // The pattern is lazy, so "#A# and #B#" gives one token per placeholder.
                        MatchCollection matches = Regex.Matches(content.Text, "#(.*?)#");
                        for (int i = 0; i < matches.Count; i++)
                        {
                            // findStr keeps the token to replace, while findStr_ becomes the
                            // lookup key, which allParamTable may redirect. Example: for text "Qty
                            // #Q#" with allParamTable["#Q#"] = "#Count#" and ht["#Count#"] = 5,
                            // the text becomes "Qty 5". A missing or null row value removes the
                            // token.
                            string findStr = matches[i].ToString();
                            string findStr_ = matches[i].ToString();

                            //所有参数不为空 过滤#开头的属性#特殊情况 编辑模板或者标签答应时
                            if (allParamTable.ContainsKey(findStr_))
                            {
                                findStr_ = allParamTable[findStr_].ToString();
                            }

                            if (ht.ContainsKey(findStr_) && ht[findStr_] != null)
                            {
                                // Replace changes every occurrence, so a repeated token is filled
                                // on its first match and later matches find nothing left to
                                // replace.
                                content.Text = content.Text.Replace(findStr, ht[findStr_].ToString());
                            }
                            else
                            {
                                content.Text = content.Text.Replace(findStr, "");
                            }
                        }
                    }

                    if (printBorder)
                    {
                        uint lineWidth = 4;//边框线宽
                        // The line width is subtracted so the whole 4-dot border stays on the
                        // label. The box starts at the current column's left edge.
                        long boxDrawLeftDots = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble((currentIndex - 1) * labelWidth)) + DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(labelColumnLength * (currentIndex - 1)));
                        long boxDrawWidthDots = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(labelWidth)) - lineWidth;
                        long boxDrawHeightDots = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(labelHeight)) - lineWidth;
                        //Draw table border
                        LIXIANGDllPPLA.A_Draw_Box('A', Convert.ToInt32(boxDrawLeftDots), 0, Convert.ToInt32(boxDrawWidthDots), Convert.ToInt32(boxDrawHeightDots), Convert.ToInt32(lineWidth), Convert.ToInt32(lineWidth));
                    }

                    //转向生成纸张起点
                    foreach (PrinterContent pc in contentList)
                    {
                        int direction = 1;
                        // For a 180 rotation the point is mirrored inside the label on both axes;
                        // both use MillimetersToPixelsWidth. Example: if the label width converts
                        // to 300 pixels, pc.X = 20 becomes 280. The change is written onto pc
                        // itself.
                        if (bqxz == 180)
                        {
                            direction = 3;
                            pc.X = DpiUtils.MillimetersToPixelsWidth(labelWidth) - pc.X;
                            pc.Y = DpiUtils.MillimetersToPixelsWidth(labelHeight) - pc.Y;
                        }

                        double paperWidth = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(labelColumnLength * (currentIndex - 1)));
                        //#每一列的行偏离距离 (x, y)+Area.(x, y)+Padding(x, y)
                        double xLineOffset = DpiUtils.PixelsToDots(pc.X, dpi) + DpiUtils.MillimetersToDots(dpi, Convert.ToDouble((currentIndex - 1) * labelWidth)) + paperWidth + DpiUtils.MillimetersToDots(dpi, leftPadding);
                        double yLineOffset = DpiUtils.PixelsToDots(pc.Y, dpi) + DpiUtils.MillimetersToDots(dpi, topPadding);

                        if (pc.Name == "itemBarCodeCom")
                        {
                            // Barcode data comes from the row's "#BarCode#" value, not from
                            // pc.Text. A missing or null value becomes an empty string through
                            // Convert.ToString.
                            string printContent = Convert.ToString(ht["#BarCode#"]);
                            if (type == BarcodeTypeEnum.二维码)
                            {
                                // The QR branch prints even when the content is empty; the linear
                                // branch below skips empty content.
                                LIXIANGDllPPLA.A_Bar2d_QR_A(Convert.ToInt32(xLineOffset), Convert.ToInt32(yLineOffset), 1, '3', 0, 'N', 0, printContent);
                            }
                            else
                            {
                                string printCode = codeBar;
                                if (!string.IsNullOrEmpty(printContent))
                                {
                                    // Length picks the code: 8 characters use BarcodeFormat8, 13
                                    // use BarcodeFormat13, and any other length uses the main
                                    // format.
                                    switch (printContent.Length)
                                    {
                                        case 8:
                                            printCode = codeBar8;
                                            break;
                                        case 13:
                                            printCode = codeBar13;
                                            break;
                                        default:
                                            printCode = codeBar;
                                            break;
                                    }
                                    //Print barcode
                                    LIXIANGDllPPLA.A_Prn_Barcode(Convert.ToInt32(xLineOffset), Convert.ToInt32(yLineOffset), direction, Convert.ToChar(printCode), 0, 0, Convert.ToInt32(barcodeHeight), 'N', 0, printContent);
                                }
                            }
                        }

                        else if (BarcodePrinterUtils.NeedNewLinePrintItemNames.Contains(pc.Name))
                        {
                            // The character limit comes from GetStrNumOneRow for labelWidth minus
                            // leftPadding, minus one. Text whose print length exceeds it is split
                            // into chunks of that size.
                            int countPixelsPerRow_ = DpiUtils.GetStrNumOneRow(dpi, Convert.ToDouble(labelWidth - leftPadding)) - 1;
                            if (StringUtils.GetPrintStringLength(pc.Text) > countPixelsPerRow_)
                            {
                                List<string> stringCuted = StringUtils.GetStringSplit(pc.Text, countPixelsPerRow_);

                                int i_tmp = 0;
                                // The cast binds before the multiply, so EmSize 9.75 gives 9 × 3 =
                                // 27. That value is the font height, the font width and the line
                                // step, so the third chunk starts 54 below the first.
                                int change_line_pixels_ = (int)pc.Font.EmSize * 3;
                                foreach (string cutedText in stringCuted)
                                {
                                    // seqParam is static and never reset, so the numbers passed
                                    // here keep rising across rows, jobs and instances.
                                    LIXIANGDllPPLA.A_Prn_Text_TrueType_W(Convert.ToInt32(xLineOffset), Convert.ToInt32(yLineOffset + change_line_pixels_ * i_tmp), (int)pc.Font.EmSize * 3, (int)pc.Font.EmSize * 3, pc.Font.FamilyName, bqxz2, 400, 0, 0, 0, (seqParam++).ToString(), cutedText, 1);
                                    i_tmp++;
                                }
                            }
                            else
                            {
                                LIXIANGDllPPLA.A_Prn_Text_TrueType_W(Convert.ToInt32(xLineOffset), Convert.ToInt32(yLineOffset), (int)pc.Font.EmSize * 3, (int)pc.Font.EmSize * 3, pc.Font.FamilyName, bqxz2, 400, 0, 0, 0, (seqParam++).ToString(), pc.Text, 1);

                            }
                        }
                        else if (BarcodePrinterUtils.NeedSplitPrintItemNames.Contains(pc.Name))
                        {
                            // Same width test as the wrapping branch, but only the first chunk is
                            // printed, so longer text is cut instead of wrapped.
                            int countPixelsPerRow_ = DpiUtils.GetStrNumOneRow(dpi, Convert.ToDouble(labelWidth - leftPadding)) - 1;
                            if (StringUtils.GetPrintStringLength(pc.Text) > countPixelsPerRow_)
                            {
                                List<string> stringCuted = StringUtils.GetStringSplit(pc.Text, countPixelsPerRow_);

                                int i_tmp = 0;
                                int change_line_pixels_ = (int)pc.Font.EmSize * 3;
                                string cutText = stringCuted[0];
                                LIXIANGDllPPLA.A_Prn_Text_TrueType_W(Convert.ToInt32(xLineOffset), Convert.ToInt32(yLineOffset + change_line_pixels_ * i_tmp), (int)pc.Font.EmSize * 3, (int)pc.Font.EmSize * 3, pc.Font.FamilyName, bqxz2, 400, 0, 0, 0, (seqParam++).ToString(), cutText, 1);

                            }
                            else
                            {
                                LIXIANGDllPPLA.A_Prn_Text_TrueType_W(Convert.ToInt32(xLineOffset), Convert.ToInt32(yLineOffset), (int)pc.Font.EmSize * 3, (int)pc.Font.EmSize * 3, pc.Font.FamilyName, bqxz2, 400, 0, 0, 0, (seqParam++).ToString(), pc.Text, 1);
                            }
                        }
                        else
                        {
                            // Every other item prints as a single line, whatever its length.
                            LIXIANGDllPPLA.A_Prn_Text_TrueType_W(Convert.ToInt32(xLineOffset), Convert.ToInt32(yLineOffset), (int)pc.Font.EmSize * 3, (int)pc.Font.EmSize * 3, pc.Font.FamilyName, bqxz2, 400, 0, 0, 0, (seqParam++).ToString(), pc.Text, 1);
                        }
                    }

                    #region 打印机初始化 需要的数据
                    // == compares Hashtable references, so the last row is recognised by identity.
                    // Example: with 3 columns and 7 rows, the job is printed after rows 3, 6 and
                    // 7, and the last print holds one label. An empty list sends no A_Print_Out.
                    if (currentIndex == labelColumnNum || ht == dataList[dataList.Count - 1])
                    {
                        LIXIANGDllPPLA.A_Print_Out(1, 1, 1, 1);

                        currentIndex = 1;
                        //一行或者一页之间打印延时 单位秒
                        if (printer.PrintDelay > 0)
                        {
                            // PrintDelay is in seconds. Decimal.ToInt32 truncates the millisecond
                            // value, so 0.5 gives 500 ms and 0.0004 gives 0.
                            Thread.Sleep(Decimal.ToInt32(printer.PrintDelay * 1000));
                        }
                    }
                    else
                    {
                        currentIndex++;
                    }
                    #endregion
                }
                #endregion
                #endregion
            }
            catch (Exception e)
            {
                // This also handles a Trans2PostekPort throw and any DLL call failure. Labels
                // already sent with A_Print_Out are not undone.
                result = new Tuple<bool, string>(false, "打印异常");
                logger.Error(e, tag + "打印异常");
            }
            finally
            {
                // Runs on success, on an early failure return and after an exception, including
                // cases where no port was opened.
                LIXIANGDllPPLA.A_ClosePrn();
                logger.Info("端口打印关闭端口");
            }
            return result;
        }

        #region 获取条码对应支持的

        /// <summary>
        /// 条码对应支持的值定义
        /// </summary>
        /// <param name="barcodeFormatVal"></param>
        /// <returns></returns>
        public string Convert2PrinterBarcode(BarcodeFormat barcodeFormatVal)
        {
            // mapper
            var temp = "E";
            // Maps barcode formats to single-letter printer codes. Unlisted formats get "E", the
            // same code as CODE_128.
            switch (barcodeFormatVal)
            {
                case BarcodeFormat.CODE_128:
                    temp = "E";
                    break;
                case BarcodeFormat.CODE_39:
                    temp = "A";
                    break;
                case BarcodeFormat.CODABAR:
                    temp = "I";
                    break;
                case BarcodeFormat.CODE_93:
                    temp = "O";
                    break;
                case BarcodeFormat.EAN_13:
                    temp = "F";
                    break;
                case BarcodeFormat.EAN_8:
                    temp = "G";
                    break;
                case BarcodeFormat.UPC_A:
                    temp = "B";
                    break;
                case BarcodeFormat.UPC_E:
                    temp = "C";
                    break;
                default:
                    temp = "E";
                    break;
            }

            return temp;
        }


        /// <summary>
        /// 端口
        /// </summary>
        /// <param name="printer"></param>
        /// <returns></returns>
        private int Trans2PostekPort(PrinterObject printer)
        {
            // Starts at 12, the USB number, which is also the result for an unrecognised serial or
            // parallel name.
            int port = 12;
            switch (printer.PortType)
            {
                case PortType.串口:
                    string port_ = printer.Data["port"];
                    // Only COM1 to COM3 map to 4 to 6; any other COM name keeps 12 and is opened
                    // as USB.
                    switch (port_)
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
                        default:
                            break;
                    }
                    break;
                case PortType.网口:
                    port = 13;
                    break;
                case PortType.并口:
                    string lpt = printer.Data["lpt"];
                    // Only LPT1 to LPT3 map to 1 to 3; other names fall back to 12.
                    switch (lpt)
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
                        default:
                            break;
                    }
                    break;
                case PortType.驱动:
                    // Driver printing is refused here; PrintByPort's catch turns this into a
                    // failed result.
                    throw new Exception("当前方法不支持驱动打印");
                case PortType.USB:
                    port = 12;
                    break;
                default:
                    port = 12;
                    break;
            }

            return port;
        }
        #endregion
    }
}
