/*
 * Drives a thermal label printer through the BPLADLL native library. DoPrint opens a port, sends
 * the base settings, then turns each data row into one label: it fills the template placeholders
 * and sends every text, barcode, QR code or border item as a marshalled structure. Labels are
 * grouped into physical rows of LabelColumnNum columns. Label mode is entered at the first column
 * and ended with a print command at the last column or the last data row. All native calls share
 * the printerHandler field, which only the Open*Port methods set and DoPrint's finally block
 * closes.
 */
using EPOS.Common;
using LabelPrinterV3.Common;
using LabelPrinterV3.Entity;
using LabelPrinterV3.Utils;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using ZXing;
using static LabelPrinterV3.Api.BPLADLL;

namespace LabelPrinterV3.Api
{
    /// <summary>
    /// 新北洋打印机
    /// </summary>
    public class XBYPrinterV3 : IBarcodePrinter
    {
        /// <summary>
        /// Shared by every instance. Failures are logged here and reported through DoPrint's tuple
        /// rather than thrown to the caller.
        /// </summary>
        public static Logger logger = LogManager.GetCurrentClassLogger();


        /// <summary>
        /// Prefix for the log messages written by CheckDll and by DoPrint's exception handler.
        /// </summary>
        public static readonly string tag = "新北洋条码打印机，这个接口对接T";


        /// <summary>
        /// Returns true only when every listed native library file exists in the application base
        /// directory. The dictionary holds one entry, so this checks that single file; any
        /// exception counts as false.
        /// </summary>
        public bool CheckDll()
        {
            try
            {
                Dictionary<string, bool> dic = new Dictionary<string, bool>
                {

                    {"BPLADLL",File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BPLADLL.dll"))}

                };
                // Counts the entries whose file exists and compares that with the total, so each
                // entry must be present for true.
                return dic.Count(x => x.Value) == dic.Count;
            }
            catch (Exception ex)
            {
                logger.Error(ex, string.Format("检查{0}发生异常", tag));
                return false;
            }
        }

        #region 变量声明

        /// <summary>
        /// Handle returned by Comm_OpenPort: -1 until a port is opened, negative after a failed
        /// open. Every native call in DoPrint and the print helpers uses it, so calls on the same
        /// instance share one open port.
        /// </summary>
        public int printerHandler = -1;//端口号

        #endregion

        #region 打印方法

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="template">模板</param>
        /// <param name="dataList">数据列表</param>
        /// <param name="printer">打印机</param>
        public Tuple<bool, string> DoPrint(PrinterTemplate template, List<Hashtable> dataList, PrinterObject printer, Hashtable allParamTable)
        {
            // Stays (true, empty) unless the catch replaces it. Early failures return their own
            // tuple directly, and the finally block still closes the port on those paths.
            Tuple<Boolean, string> result = new Tuple<Boolean, string>(true, String.Empty);
            try
            {
                var rowNum = template.Control.LabelRowLength;
                var columnNum = template.Control.LabelColumnLength;
                var width = template.Control.BqWidth;
                var height = template.Control.BqHeight;
                var barCodeHeight = template.Control.BarcodeHeight;

                // Number of labels printed side by side in one physical row; it also bounds the
                // column counter cc used below.
                var num = template.Control.LabelColumnNum;
                var border = template.Control.PrintBorder;
                var barCodeFormat = BarcodeFormat.CODE_128;
                // TryParse writes its out value even when parsing fails, so the CODE_128
                // initializer is only a starting value. A result that matches no case in
                // PrintBarcode falls to its Code 128 branch.
                Enum.TryParse<BarcodeFormat>(printer.BarcodeFormat, out barCodeFormat);
                var barCodeFormat8 = BarcodeFormat.CODE_128;
                Enum.TryParse<BarcodeFormat>(printer.BarcodeFormat8, out barCodeFormat8);
                var barCodeFormat13 = BarcodeFormat.CODE_128;
                Enum.TryParse<BarcodeFormat>(printer.BarcodeFormat13, out barCodeFormat13);
                int leftDistance = template.Control.LeftPadding;//左边距
                var topDistance = template.Control.TopPadding;//上边距

                var barCodeWidth = template.Control.BarcodeLineWidth;//条码粗细
                int dpiX = printer.Dpi;//dpi

                string drive = printer.Data["drive"];//设备名
                var angle = printer.Bqxz;//标签旋转角度
                var density = printer.Density;//打印浓度
                PrinterSensorTypeEnum type = printer.Sensor;//介质类型
                var blackHeight = printer.BlackLineHeight;
                var blackLength = printer.BlackAttachLength;
                BarcodeTypeEnum codeType = printer.BarcodeType;//码类型
                // Total strip width in millimetres: num labels plus (num − 1) gaps of columnNum.
                // Example: width 40, num 3, columnNum 2 gives 40×3 + 2×2 = 124 mm. That is
                // converted to dots below and passed as the label-mode width.
                decimal allWidth = width * num + columnNum * (num - 1);

                int iStartY = DpiUtils.MillimetersToDots(dpiX, Convert.ToDouble(height));
                int iStartX = DpiUtils.MillimetersToDots(dpiX, Convert.ToDouble(allWidth));

                int iRetValue = 0;

                //设置端口
                #region 端口

                switch (printer.PortType)
                {
                    case PortType.USB:
                        iRetValue = OpenAPIUSBPort();
                        break;
                    case PortType.串口:
                        string cComName = printer.Data["port"];
                        // A missing or non-numeric baud entry parses to 0, so it falls back to
                        // 9600, as does any negative value.
                        Int32.TryParse(printer.Data["baud"], out int iBaudrate);
                        if (iBaudrate <= 0)
                        {
                            iBaudrate = 9600;
                        }
                        iRetValue = OpenComPort(cComName, iBaudrate);
                        break;
                    case PortType.并口:
                        string lptName = printer.Data["lpt"];//端口名
                        iRetValue = OpenLptPort(lptName);
                        break;
                    case PortType.网口:
                        string netIp = printer.Data["ip"];
                        // Network printing always uses TCP port 9100 here, whatever the printer
                        // settings hold.
                        iRetValue = OpenNetPort(netIp, 9100); //9100
                        break;
                    case PortType.驱动:
                        iRetValue = OpenDrvPort(drive);
                        break;
                }

                // The open helpers return 1 for success and 0 for failure, unlike the later native
                // calls, which return 0 for success. A port type with no case leaves iRetValue at
                // 0 and so also fails here.
                if (iRetValue != 1)
                {
                    logger.Error("新北洋打印机端口打开失败");
                    return new Tuple<bool, string>(false, "端口打开失败");
                }

                #endregion

                //设置打印机参数
                #region 设置打印机参数

                BasePara BasePara = new BasePara();//BPLADLL.dll中的类
                BasePara.iOutMode = 3;//设置为撕纸，每次出纸后暂停，打印机变为脱机状态，撕去标签后按FEED键恢复联机状态进行下一步打印
                BasePara.iPaperType = 2; //设置标签纸类型 2：透射式间隙纸(间隙纸)    3：反射式黑标纸（黑标纸）

                BasePara.iPrintMode = 2; //设置打印方式 2：直接打印（热敏）
                BasePara.iAllRotateMode = 0;//不旋转

                if (type == PrinterSensorTypeEnum.黑标纸)
                {
                    BasePara.iPaperType = 3;
                    // For black-mark stock both the paper type and the print mode are overridden
                    // from the gap-paper defaults set above.
                    BasePara.iPrintMode = 1;
                }

                //180旋转
                if (angle == 180)
                {
                    // Whole-label rotation goes in the base settings here, in addition to the
                    // per-item rotation code and the mirrored coordinates set further down.
                    BasePara.iAllRotateMode = 1;
                }
                // Set_BasePara takes the structure by reference together with its marshalled size.
                // It must succeed before the stop position and any label content are sent.
                iRetValue = Set_BasePara(printerHandler, ref BasePara, Marshal.SizeOf(BasePara));
                if (iRetValue != 0)
                {
                    logger.Error("设置打印机参数错误");
                    return new Tuple<bool, string>(false, "设置打印机参数错误");
                }

                // The stop-position value is passed as given. As with the other setup calls, a
                // non-zero return ends the job before any label is sent.
                iRetValue = Set_OutPosition(printerHandler, 112); //撕离  112
                if (iRetValue != 0)
                {
                    logger.Error("设置撕离模式下出纸停止位置错误");
                    return new Tuple<bool, string>(false, "设置撕离模式下出纸停止位置错误");
                }

                #endregion

                //循环打印数据
                #region 循环打印数据

                int cc = 1; //当前打印的列序号


                // Each Hashtable is one label, and cc is its column within the current physical
                // row. With num 3 and 7 data rows, the labels go out as rows of 3, 3 and 1.
                foreach (Hashtable ht in dataList)
                {
                    // Label mode opens only at the first column, so all columns of one physical
                    // row share one session, closed by Prt_EndLabelAndPrint below.
                    if (cc == 1)
                    {
                        //设置标签模式开始参数：标签总宽度，起始点偏移(0, 0)，水平间距0，垂直间距0，打印浓度
                        iRetValue = Prt_EnterLabelMode(printerHandler, 0, iStartX, 0, 0, 0, density);

                        if (iRetValue != 0)
                        {
                            logger.Error("设置标签模式错误");
                            return new Tuple<bool, string>(false, "设置标签模式错误");
                        }
                    }

                    //拷贝一份打印信息
                    var curPrinterContentList = EPOS.Common.Utils.ObjectUtils.Copy(template.ContentList);

                    // Rewrites Text on the items of the list returned by Copy. That list is
                    // fetched anew for each data row, so each label starts from the template text.
                    foreach (var itemPrinterContent in curPrinterContentList)
                    {
                        // Each match includes the surrounding '#' characters, and that whole text
                        // is the lookup key. The pattern is lazy, so each placeholder is its own
                        // match.
                        MatchCollection matches = Regex.Matches(itemPrinterContent.Text, @"#(.*?)#");
                        // Matches come from the text as it was before this loop, so replacing one
                        // placeholder does not shift or remove the later matches.
                        for (int i = 0; i < matches.Count; i++)
                        {
                            // tempParam keeps the text as matched for Replace, while
                            // parameterContent may be remapped to a different row key.
                            string tempParam = matches[i].ToString();

                            string parameterContent = matches[i].ToString();
                            // allParamTable can redirect a placeholder to another key. For
                            // example, if it maps "#Price#" to "#SalePrice#", the row value under
                            // "#SalePrice#" replaces "#Price#" in the text.
                            if (allParamTable.ContainsKey(parameterContent))
                            {
                                parameterContent = allParamTable[parameterContent].ToString();
                            }
                            // String.Replace substitutes every occurrence, so a placeholder
                            // repeated in one text is handled by its first match. A placeholder
                            // with no row key or a null value is removed from the text.
                            if (ht.ContainsKey(parameterContent) && ht[parameterContent] != null)
                            {
                                itemPrinterContent.Text = itemPrinterContent.Text.Replace(tempParam, ht[parameterContent].ToString());
                            }
                            else
                            {
                                itemPrinterContent.Text = itemPrinterContent.Text.Replace(tempParam, "");
                            }
                        }
                    }


                    //如果需要边框
                    if (template.Control.PrintBorder == true)
                    {
                        //打印边框边长，根据不同厂家有出入
                        int iMargin = 4;

                        //设置长宽，需要根据不同厂家调整得到合适结果
                        //实际宽度 = 标签宽度 — 边长
                        int iWidth = DpiUtils.MillimetersToDots(dpiX, Convert.ToDouble(width)) - iMargin;
                        //实际高度 = 标签高度 — 边长
                        int iHeight = DpiUtils.MillimetersToDots(dpiX, Convert.ToDouble(height)) - iMargin;

                        //打印边框设置参数
                        BoxPrintPara PrintPara;
                        // The border starts at this column's left edge: (cc − 1) label widths plus
                        // (cc − 1) gaps. Example: width 40, gap 2, cc 2 gives 42 mm, converted to
                        // dots.
                        PrintPara.iStartX = DpiUtils.MillimetersToDots(printer.Dpi, Convert.ToDouble((cc - 1) * width)) + DpiUtils.MillimetersToDots(printer.Dpi, Convert.ToDouble(columnNum * (cc - 1)));         //起始点X为当前列的左边
                        PrintPara.iStartY = 0;        //起始点Y加0
                        PrintPara.iWidth = iWidth;     //宽度
                        PrintPara.iHeight = iHeight;    //高度
                        PrintPara.iHorizontal = iMargin;  //边长
                        PrintPara.iVertical = iMargin;    //垂直

                        // Prt_LabelPrintSetting takes a pointer and a size, so the structure is
                        // copied to unmanaged memory and freed right after the call.
                        int Size = Marshal.SizeOf(PrintPara);
                        IntPtr intPtr = Marshal.AllocHGlobal(Size);
                        Marshal.StructureToPtr(PrintPara, intPtr, true);

                        //打印边框
                        iRetValue = Prt_LabelPrintSetting(printerHandler, (int)PrintCmd.BOXPrint, intPtr, Size, 0);

                        Marshal.FreeHGlobal(intPtr);
                    }

                    //遍历打印内容
                    foreach (var itemPrinterContent in curPrinterContentList)
                    {
                        // Rotation code sent with every text and barcode item; it changes to 3
                        // only when the label angle is 180.
                        int Rotate = 1;
                        //旋转角度为180 
                        if (angle == 180)
                        {
                            Rotate = 3;
                            // For 180 degrees the item position is mirrored within one label: X
                            // becomes the label width in pixels minus X, and Y becomes the label
                            // height minus Y. The column offset is added afterwards, so the
                            // mirroring stays inside the current column.
                            itemPrinterContent.X = DpiUtils.MillimetersToPixelsWidth(width) - itemPrinterContent.X;
                            itemPrinterContent.Y = DpiUtils.MillimetersToPixelsWidth(height) - itemPrinterContent.Y;
                        }


                        //计算出点单位的坐标
                        double screePointX = DpiUtils.PixelsToDots(itemPrinterContent.X, printer.Dpi) +
                                             DpiUtils.MillimetersToDots(printer.Dpi,
                                                 Convert.ToDouble((cc - 1) * width)) +
                                             DpiUtils.MillimetersToDots(printer.Dpi, Convert.ToDouble(columnNum * (cc - 1))) +
                                             DpiUtils.MillimetersToDots(printer.Dpi, leftDistance);

                        // X above sums, in dots, the item's pixel position, (cc − 1) label widths,
                        // (cc − 1) gaps and the left padding. Y adds only the top padding, because
                        // all columns share one row.
                        double screePointY = DpiUtils.PixelsToDots(itemPrinterContent.Y, printer.Dpi) +
                                             DpiUtils.MillimetersToDots(printer.Dpi, topDistance);

                        // The item name chooses how it is drawn: the barcode item, names listed
                        // for wrapping, names listed for cutting to one line, or plain single-line
                        // text for every other name.
                        switch (itemPrinterContent.Name)
                        {
                            case "itemBarCodeCom":

                                //打印不同类型二维码
                                string barCode = Convert.ToString(ht["#BarCode#"]);
                                // The barcode item takes its value from the row's "#BarCode#"
                                // entry, not from its own Text. Convert.ToString yields an empty
                                // string when that entry is missing.
                                if (codeType == BarcodeTypeEnum.二维码)
                                {
                                    // QR codes are sent even when the value is empty, and without
                                    // the rotation code. Linear barcodes are skipped when the
                                    // value is empty.
                                    PrintQRCode(printerHandler, barCode, Convert.ToInt32(screePointX),
                                        Convert.ToInt32(screePointY));
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(barCode))
                                    {
                                        var barCodeFormatTmp = barCodeFormat;
                                        //需要转换码格式
                                        switch (barCode.Length)
                                        {
                                            case 8:
                                                barCodeFormatTmp = barCodeFormat8;
                                                break;
                                            case 13:
                                                barCodeFormatTmp = barCodeFormat13;
                                                break;
                                            default:
                                                barCodeFormatTmp = barCodeFormat;
                                                break;
                                        }
                                        // The number base is passed as 2; PrintBarcode copies it
                                        // into the structure, and for some formats into iNumber as
                                        // well.
                                        PrintBarcode(printerHandler, barCodeFormatTmp, barCode,
                                            Convert.ToInt32(screePointX), Convert.ToInt32(screePointY),
                                            Convert.ToInt32(barCodeHeight), 2, Rotate);
                                    }

                                }

                                break;

                            //是否需要换行打印的
                            case var name when BarcodePrinterUtils.NeedNewLinePrintItemNames.Contains(name):

                                {
                                    //单行打印的字符数量
                                    int oneRowPrintCharNum =
                                        DpiUtils.GetStrNumOneRow(printer.Dpi, Convert.ToDouble(width - leftDistance)) - 1;
                                    // Characters per line come from the label width minus the left
                                    // padding, less one. Text longer than that is split into
                                    // pieces, and each piece is printed on its own line.
                                    if (StringUtils.GetPrintStringLength(itemPrinterContent.Text) > oneRowPrintCharNum)
                                    {
                                        var printStrArr =
                                            StringUtils.GetStringSplit(itemPrinterContent.Text, oneRowPrintCharNum);
                                        var lineIndex = 0;
                                        // The line step equals the font size sent to PrintText.
                                        // The cast binds before the multiply, so EmSize 9.5 gives
                                        // 9 × 3 = 27 dots: the first piece sits at screePointY and
                                        // the second 27 dots lower.
                                        var fontHeight = (int)itemPrinterContent.Font.EmSize * 3;//太小了打印不出来，幅度调到300%

                                        foreach (var itemPrintStr in printStrArr)
                                        {
                                            PrintText(printerHandler, itemPrintStr, Convert.ToInt32(screePointX),
                                                Convert.ToInt32(screePointY + (fontHeight * lineIndex)),
                                                itemPrinterContent.Font.FamilyName,
                                                (int)itemPrinterContent.Font.EmSize * 3, 0, 0, 0,
                                                Rotate);

                                            // Advancing lineIndex moves each later piece down by
                                            // one more fontHeight.
                                            lineIndex++;
                                        }
                                    }
                                    else
                                    {
                                        PrintText(printerHandler, itemPrinterContent.Text, Convert.ToInt32(screePointX),
                                            Convert.ToInt32(screePointY), itemPrinterContent.Font.FamilyName,
                                            (int)itemPrinterContent.Font.EmSize * 3, 0, 0, 0, Rotate);
                                    }

                                }
                                break;

                            case var name when BarcodePrinterUtils.NeedSplitPrintItemNames.Contains(name):
                                {
                                    //单行打印的字符数量
                                    int oneRowPrintCharNum =
                                        DpiUtils.GetStrNumOneRow(printer.Dpi, Convert.ToDouble(width - leftDistance)) - 1;
                                    // Same width rule as the wrapping case, but only the first
                                    // piece is printed and the rest is dropped. lineIndex stays 0,
                                    // so that piece prints at screePointY.
                                    if (StringUtils.GetPrintStringLength(itemPrinterContent.Text) > oneRowPrintCharNum)
                                    {
                                        var printStrArr =
                                            StringUtils.GetStringSplit(itemPrinterContent.Text, oneRowPrintCharNum);
                                        var lineIndex = 0;
                                        var fontHeight = (int)itemPrinterContent.Font.EmSize * 3;//太小了打印不出来，幅度调到300%

                                        var printStrFirst = printStrArr[0];

                                        PrintText(printerHandler, printStrFirst, Convert.ToInt32(screePointX),
                                            Convert.ToInt32(screePointY + (fontHeight * lineIndex)),
                                            itemPrinterContent.Font.FamilyName,
                                            (int)itemPrinterContent.Font.EmSize * 3, 0, 0, 0,
                                            Rotate);
                                    }
                                    else
                                    {
                                        PrintText(printerHandler, itemPrinterContent.Text, Convert.ToInt32(screePointX),
                                            Convert.ToInt32(screePointY), itemPrinterContent.Font.FamilyName,
                                            (int)itemPrinterContent.Font.EmSize * 3, 0, 0, 0, Rotate);
                                    }

                                    break;
                                }

                            // Any other item prints its text as a single line at the computed
                            // point, with both font height and width set to EmSize × 3.
                            default:
                                PrintText(printerHandler, itemPrinterContent.Text, Convert.ToInt32(screePointX),
                                    Convert.ToInt32(screePointY), itemPrinterContent.Font.FamilyName,
                                    (int)itemPrinterContent.Font.EmSize * 3, 0, 0, 0, Rotate);
                                break;
                        }
                    }


                    //结束标签模式并启动打印 

                    //没有第二列打印项目的时，可以直接清掉打印设置 了
                    if (cc == num || ht == dataList[dataList.Count - 1])
                    {
                        // A non-zero return stops the job and leaves the remaining rows unprinted;
                        // the port still closes in finally.
                        iRetValue = Prt_EndLabelAndPrint(printerHandler, 1, 1, 1);
                        if (iRetValue != 0)
                        {
                            logger.Error("结束标签模式并启动打印异常");
                            return new Tuple<bool, string>(false, "结束标签模式并启动打印异常");
                        }
                        // Resetting cc makes the next data row open a new label-mode session at
                        // column 1.
                        cc = 1;//一次打印完成后重新赋值
                        if (printer.PrintDelay > 0)
                        {
                            // PrintDelay is in seconds, so 0.5 becomes 500 ms. The pause follows
                            // each physical row, not each label.
                            Thread.Sleep(decimal.ToInt32(printer.PrintDelay * 1000));
                        }
                    }
                    else
                    {
                        // The row is not full yet, so the next label goes into the same session at
                        // the next column offset.
                        cc++;
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Any exception, including one from a native call or a bad conversion, becomes a
                // failed tuple and is logged with its details.
                result = new Tuple<bool, string>(false, "打印异常");
                logger.Error(ex, tag + "打印异常");
            }
            finally
            {
                //关闭端口
                #region 关闭端口

                int flag = Comm_ClosePort(printerHandler);
                logger.Info("端口打印关闭端口");
                // Close runs on every exit path, including the early returns and a failed open,
                // using whatever handle the open left. A close error is logged but does not change
                // the result.
                if (flag != 0)
                {
                    logger.Error("新北洋关闭打印端口错误");
                }

                #endregion
            }



            return result;
        }

        /// <summary>
        /// 二位二维码
        /// </summary>
        /// <param name="cBarCode"></param>
        /// <param name="iStartX"></param>
        /// <param name="iStartY"></param>
        /// <returns></returns>
        private int PrintQRCode(int printerHandle, string barcode, int iStartX, int iStartY)
        {
            //二维码结构
            QRPrintPara PrintPara;
            // The content gets the "QA," prefix plus a trailing NUL before being sent to the
            // printer.
            string _content = $"QA,{barcode}\x0000";

            //二维码条码数据转换成byte数组并且分配内存写入
            byte[] bCodetem = System.Text.Encoding.Default.GetBytes(_content);
            // The content already ends in a NUL, and the buffer is one byte larger than the
            // encoded bytes. Encoding.Default is the system default encoding.
            int ByteCopyNum = System.Text.Encoding.Default.GetByteCount(_content);
            IntPtr IntPtrCodeData = Marshal.AllocHGlobal(ByteCopyNum + 1);
            Marshal.Copy(bCodetem, 0, IntPtrCodeData, ByteCopyNum);
            //config
            PrintPara.cCodeData = IntPtrCodeData;
            // The length passed includes the trailing NUL byte.
            PrintPara.iDataLen = ByteCopyNum;
            PrintPara.iStartX = iStartX;
            PrintPara.iStartY = iStartY;

            PrintPara.iLanguageMode = 0;//汉字模式：0：一字节 1：双字节 2.GBK汉字
            PrintPara.iWeigth = 5;//单元宽度
            PrintPara.iSymbolType = 1;//Model 类型 0：Model1 1：Model2

            //打印二维码需要转换成结构
            int size = Marshal.SizeOf(PrintPara);
            // The structure carries the content pointer, so both unmanaged blocks must stay
            // allocated until Prt_LabelPrintSetting returns.
            IntPtr intPtr = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(PrintPara, intPtr, true);

            //设置打印参数：打印内容类型，本例为二维码，参数地址， 参数结构大小
            int iRetValue = Prt_LabelPrintSetting(printerHandle, (int)PrintCmd.QRPrint, intPtr, size, 0);

            // Both blocks are freed on every path, whatever the native return code.
            Marshal.FreeHGlobal(IntPtrCodeData);
            Marshal.FreeHGlobal(intPtr);

            if (iRetValue != 0)
            {
                logger.Error("打印QR二维码错误");
            }

            // Returns the native code, 0 on success; a non-zero code is logged above.
            return iRetValue;
        }


        /// <summary>
        /// 打印条码
        /// </summary>
        /// <param name="cBarCode"></param>
        /// <param name="iStartX"></param>
        /// <param name="iStartY"></param>
        /// <param name="iHeight"></param>
        /// <param name="iRotate"></param>
        private int PrintBarcode(int printerHandle, BarcodeFormat barcodeType, string barcode, int iStartX, int iStartY, int iHeight, int iNumberBase, int iRotate, int iType = 1)
        {
            //条码类型
            object PrintPara = null;
            // iCodeType is the command number sent with the structure. Each case sets it to match
            // the structure it fills, and CODE_128 and every format with no case use the Code 128
            // structure.
            int iCodeType = 11;

            // The data is sent NUL-terminated in the system default encoding, in a buffer one byte
            // larger than the encoded string.
            byte[] bCodetem = System.Text.Encoding.Default.GetBytes(string.Format("{0}\x0000", barcode));
            int ByteCopyNum = System.Text.Encoding.Default.GetByteCount(string.Format("{0}\x0000", barcode));
            IntPtr IntPtrCodeData = Marshal.AllocHGlobal(ByteCopyNum + 1);
            Marshal.Copy(bCodetem, 0, IntPtrCodeData, ByteCopyNum);

            //打印条码各参数赋值
            switch (barcodeType)
            {
                case BarcodeFormat.CODE_39:
                    {
                        Code39PrintPara Code39PrintPara;
                        Code39PrintPara.cCodeData = IntPtrCodeData;
                        Code39PrintPara.iStartX = iStartX;
                        Code39PrintPara.iStartY = iStartY;
                        Code39PrintPara.iType = iType;
                        Code39PrintPara.iHeight = iHeight;
                        Code39PrintPara.iNumberBase = iNumberBase;
                        // The Code 39 and Codabar structures also have iNumber, which gets the
                        // same value as iNumberBase.
                        Code39PrintPara.iNumber = iNumberBase;
                        Code39PrintPara.iRotate = iRotate;
                        PrintPara = Code39PrintPara;
                        iCodeType = 7;
                        break;
                    }

                case BarcodeFormat.CODE_93:
                    {
                        Code93PrintPara Code93PrintPara;
                        Code93PrintPara.cCodeData = IntPtrCodeData;
                        Code93PrintPara.iStartX = iStartX;
                        Code93PrintPara.iStartY = iStartY;
                        Code93PrintPara.iType = iType;
                        Code93PrintPara.iHeight = iHeight;
                        Code93PrintPara.iNumberBase = iNumberBase;
                        Code93PrintPara.iRotate = iRotate;
                        PrintPara = Code93PrintPara;
                        iCodeType = 21;

                        break;
                    }

                case BarcodeFormat.CODABAR:
                    {
                        CodaBarPrintPara PrintPara2;
                        PrintPara2.cCodeData = IntPtrCodeData;
                        PrintPara2.iStartX = iStartX;
                        PrintPara2.iStartY = iStartY;
                        PrintPara2.iType = iType;
                        PrintPara2.iHeight = iHeight;
                        PrintPara2.iNumberBase = iNumberBase;
                        PrintPara2.iNumber = iNumberBase;
                        PrintPara2.iRotate = iRotate;
                        PrintPara = PrintPara2;
                        iCodeType = 15;

                        break;
                    }

                case BarcodeFormat.EAN_13:
                    {
                        CodeEna13PrintPara CodeEna13PrintPara;
                        CodeEna13PrintPara.cCodeData = IntPtrCodeData;
                        CodeEna13PrintPara.iStartX = iStartX;
                        CodeEna13PrintPara.iStartY = iStartY;
                        CodeEna13PrintPara.iType = iType;
                        CodeEna13PrintPara.iHeight = iHeight;
                        CodeEna13PrintPara.iNumberBase = iNumberBase;
                        CodeEna13PrintPara.iRotate = iRotate;
                        PrintPara = CodeEna13PrintPara;
                        iCodeType = 12;

                        break;
                    }

                case BarcodeFormat.EAN_8:
                    {
                        CodeEna8PrintPara CodeEna8PrintPara;
                        CodeEna8PrintPara.cCodeData = IntPtrCodeData;
                        CodeEna8PrintPara.iStartX = iStartX;
                        CodeEna8PrintPara.iStartY = iStartY;
                        CodeEna8PrintPara.iType = iType;
                        CodeEna8PrintPara.iHeight = iHeight;
                        CodeEna8PrintPara.iNumberBase = iNumberBase;
                        CodeEna8PrintPara.iRotate = iRotate;
                        PrintPara = CodeEna8PrintPara;
                        iCodeType = 13;

                        break;
                    }


                case BarcodeFormat.UPC_A:
                    {
                        CodeUPCAPrintPara CodeUPCAPrintPara;
                        CodeUPCAPrintPara.cCodeData = IntPtrCodeData;
                        CodeUPCAPrintPara.iStartX = iStartX;
                        CodeUPCAPrintPara.iStartY = iStartY;
                        CodeUPCAPrintPara.iType = iType;
                        CodeUPCAPrintPara.iHeight = iHeight;
                        CodeUPCAPrintPara.iNumberBase = iNumberBase;
                        CodeUPCAPrintPara.iRotate = iRotate;
                        PrintPara = CodeUPCAPrintPara;
                        iCodeType = 8;

                        break;
                    }

                case BarcodeFormat.UPC_E:
                    {
                        CodeUPCEPrintPara PrintPara2;
                        PrintPara2.cCodeData = IntPtrCodeData;
                        PrintPara2.iStartX = iStartX;
                        PrintPara2.iStartY = iStartY;
                        PrintPara2.iType = iType;
                        PrintPara2.iHeight = iHeight;
                        PrintPara2.iNumberBase = iNumberBase;
                        PrintPara2.iRotate = iRotate;
                        PrintPara = PrintPara2;
                        iCodeType = 9;

                        break;
                    }

                case BarcodeFormat.CODE_128:
                default:
                    {
                        Code128PrintPara Code128PrintPara;
                        Code128PrintPara.cCodeData = IntPtrCodeData;
                        Code128PrintPara.iStartX = iStartX;
                        Code128PrintPara.iStartY = iStartY;
                        Code128PrintPara.iType = iType;
                        Code128PrintPara.iHeight = iHeight;
                        Code128PrintPara.iNumberBase = iNumberBase;
                        Code128PrintPara.iRotate = iRotate;
                        PrintPara = Code128PrintPara;
                        iCodeType = 11;
                        break;
                    }
            }

            //打印条码需要转换结构
            int Size = Marshal.SizeOf(PrintPara);
            IntPtr intPtr = Marshal.AllocHGlobal(Size);
            Marshal.StructureToPtr(PrintPara, intPtr, true);

            //设置打印参数：打印内容类型，本例为打印条码，参数地址， 参数结构大小
            var iRetValue = Prt_LabelPrintSetting(printerHandle, iCodeType, intPtr, Size, 0);
            // A non-zero code is logged, and the unmanaged memory is still freed below.
            if (iRetValue != 0)
            {
                logger.Error("打印条码错误");
            }

            // The data pointer inside the structure must stay valid until the native call returns,
            // so both blocks are freed only after it.
            Marshal.FreeHGlobal(IntPtrCodeData);
            Marshal.FreeHGlobal(intPtr);

            return iRetValue;
        }



        /// <summary>
        /// 打印文本
        /// </summary>
        /// <param name="cText"></param>
        /// <param name="iStartX"></param>
        /// <param name="iStartY"></param>
        /// <param name="cFontName"></param>
        /// <param name="iFontHeight"></param>
        /// <param name="iBold"></param>
        /// <param name="iItalic"></param>
        /// <param name="iUnderline"></param>
        /// <param name="iRotate"></param>
        private int PrintText(int printerHandle, string content, int x, int y, string fontName, int fontSize, int iBold, int iItalic, int iUnderline, int iRotate)
        {
            //对打印文字进行编码并且分配内存写入
            byte[] bCodetem = System.Text.Encoding.Default.GetBytes(string.Format("{0}\x0000", content));
            // The text goes out NUL-terminated in the system default encoding, matching the
            // character-set code set below.
            int ByteCopyNum = System.Text.Encoding.Default.GetByteCount(string.Format("{0}\x0000", content));
            IntPtr IntPtrCodeData = Marshal.AllocHGlobal(ByteCopyNum + 1);
            Marshal.Copy(bCodetem, 0, IntPtrCodeData, ByteCopyNum);
            //文本打印参数赋值
            //文本,x方向坐标,y方向坐标,字体名称,字体高度,字体宽度,0,0,0,旋转代码
            TruetypePrintPara PrintPara;
            PrintPara.cText = IntPtrCodeData;
            PrintPara.iStartX = x;
            PrintPara.iStartY = y;
            PrintPara.cFontName = fontName;
            PrintPara.iFontHeight = fontSize;
            // Width is set equal to height, so characters are sent at one square size; DoPrint
            // passes EmSize × 3 for both.
            PrintPara.iFontWidth = fontSize;
            PrintPara.iBold = iBold;//粗体
            PrintPara.iItalic = iItalic;//斜体
            PrintPara.iUnderline = iUnderline;//下划线
            PrintPara.iRotate = iRotate;//旋转
            PrintPara.iCharSet = 2;  //编码类型，2为系统语言编码 3.GB2312 4.BIG5

            //打印文本需要转换结构
            int size = Marshal.SizeOf(PrintPara);
            IntPtr intPtr = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(PrintPara, intPtr, true);

            // The native code is returned without logging; callers in DoPrint do not check it.
            var iRetValue = Prt_LabelPrintSetting(printerHandle, (int)PrintCmd.TRUETYPEPrint, intPtr, size, 0);

            Marshal.FreeHGlobal(IntPtrCodeData);
            Marshal.FreeHGlobal(intPtr);

            return iRetValue;
        }

        #endregion

        #region 安装包版本信息


        /// <summary>
        /// 获取安装包地址
        /// </summary>
        /// <returns></returns>
        public string GetInstallUrl()
        {
            // Fixed download location for the installer package; it does not depend on any printer
            // setting.
            return "https://downloads.example/common/xbylabel.zip";
        }

        #endregion

        #region 端口

        /// <summary>
        /// Fills the serial parameters with the given name and baud rate plus fixed values for the
        /// rest, marshals them, and stores the handle from Comm_OpenPort in printerHandler. Returns
        /// 1 when the handle is non-negative and 0 otherwise.
        /// </summary>
        public int OpenComPort(string cComName, int iBaudrate)
        {
            int iRetValue;
            COMPara ComPara;
            int iOperate = 0;
            // Every open method passes the same fixed file path and an operate flag of 0 to
            // Comm_OpenPort.
            string savePath = @"c:\BPLADLLDemo.dat";

            ComPara.cPortName = cComName;
            ComPara.iBaudrate = iBaudrate;
            ComPara.iCheckEnable = 1;
            ComPara.iCheckTimeout = 3000;
            ComPara.iDataBits = 8;
            ComPara.iFlowControl = 1;
            ComPara.iParity = 0;
            ComPara.iStopBits = 1;
            // Here iRetValue holds the structure size, not a status, and is passed as the size
            // argument.
            iRetValue = Marshal.SizeOf(ComPara);
            IntPtr intPtr = Marshal.AllocHGlobal(iRetValue);
            Marshal.StructureToPtr(ComPara, intPtr, true);
            printerHandler = Comm_OpenPort((int)PrintPortType.COM, intPtr, iRetValue, iOperate, savePath);
            // The parameter block is freed as soon as Comm_OpenPort returns; later calls use only
            // the handle.
            Marshal.FreeHGlobal(intPtr);
            if (printerHandler < 0)
            {
                return 0;
            }

            return 1;
        }
        /// <summary>
        /// Same pattern as the serial open, with only the port name in the structure.
        /// </summary>
        public int OpenLptPort(string cLptName)
        {
            int iRetValue;
            LPTPara LPTPara;
            int iOperate = 0;
            string savePath = @"c:\BPLADLLDemo.dat";
            LPTPara.cPortName = cLptName;
            iRetValue = Marshal.SizeOf(LPTPara);
            IntPtr intPtr = Marshal.AllocHGlobal(iRetValue);
            Marshal.StructureToPtr(LPTPara, intPtr, true);
            printerHandler = Comm_OpenPort((int)PrintPortType.LPT, intPtr, iRetValue, iOperate, savePath);
            Marshal.FreeHGlobal(intPtr);
            if (printerHandler < 0)
            {
                return 0;
            }

            return 1;
        }


        /// <summary>
        /// USB open with mode 0 and device id -1; DoPrint's USB case calls this one.
        /// </summary>
        public int OpenAPIUSBPort()
        {
            int iRetValue;
            USBPara USBPara = new USBPara();
            int iOperate = 0;
            string savePath = @"c:\BPLADLLDemo.dat";
            USBPara.iUSBMode = 0;
            USBPara.iDevID = -1;
            iRetValue = Marshal.SizeOf(USBPara);
            IntPtr intPtr = Marshal.AllocHGlobal(iRetValue);
            Marshal.StructureToPtr(USBPara, intPtr, true);
            printerHandler = Comm_OpenPort((int)PrintPortType.USB, intPtr, iRetValue, iOperate, savePath);
            Marshal.FreeHGlobal(intPtr);
            if (printerHandler < 0)
            {
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// USB open with mode 1, which selects the device by the given name instead of by id.
        /// </summary>
        public int OpenClassUSBPort(string cDeviceName)
        {
            int iRetValue;
            USBPara USBPara = new USBPara();
            int iOperate = 0;
            string savePath = @"c:\BPLADLLDemo.dat";
            USBPara.iUSBMode = 1;
            USBPara.cDevName = cDeviceName;

            iRetValue = Marshal.SizeOf(USBPara);
            IntPtr intPtr = Marshal.AllocHGlobal(iRetValue);
            Marshal.StructureToPtr(USBPara, intPtr, true);
            printerHandler = Comm_OpenPort((int)PrintPortType.USB, intPtr, iRetValue, iOperate, savePath);
            Marshal.FreeHGlobal(intPtr);
            if (printerHandler < 0)
            {
                return 0;
            }

            return 1;
        }


        /// <summary>
        /// Network open with a default port of 9100; DoPrint also passes 9100 explicitly.
        /// </summary>
        public int OpenNetPort(string cIPAddress, int iPort = 9100)
        {
            int iRetValue;
            NetPara NetPara;
            int iOperate = 0;
            string savePath = @"c:\BPLADLLDemo.dat";
            NetPara.cIPAddr = cIPAddress;
            NetPara.iNetPort = iPort;

            iRetValue = Marshal.SizeOf(NetPara);
            IntPtr intPtr = Marshal.AllocHGlobal(iRetValue);
            Marshal.StructureToPtr(NetPara, intPtr, true);
            printerHandler = Comm_OpenPort((int)PrintPortType.NET, intPtr, iRetValue, iOperate, savePath);
            Marshal.FreeHGlobal(intPtr);
            if (printerHandler < 0)
            {
                return 0;
            }

            return 1;
        }


        /// <summary>
        /// Opens through the installed driver whose name DoPrint reads from the printer's "drive"
        /// entry.
        /// </summary>
        public int OpenDrvPort(string cDrvName)
        {
            int iRetValue;
            DrvPara DrvPara;
            int iOperate = 0;
            string savePath = @"c:\BPLADLLDemo.dat";
            DrvPara.cDrvName = cDrvName;

            iRetValue = Marshal.SizeOf(DrvPara);
            IntPtr intPtr = Marshal.AllocHGlobal(iRetValue);
            Marshal.StructureToPtr(DrvPara, intPtr, true);
            printerHandler = Comm_OpenPort((int)PrintPortType.DRIVE, intPtr, iRetValue, iOperate, savePath);
            Marshal.FreeHGlobal(intPtr);
            if (printerHandler < 0)
            {
                return 0;
            }

            return 1;
        }
        #endregion
    }
}
