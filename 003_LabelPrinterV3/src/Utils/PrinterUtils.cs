/*
 * Sends label rows to a printer and checks whether a printer can be reached. PrintContent is the
 * entry point. Under the shared _lock it picks one sender by PortType, and for serial and USB also
 * by BrandName or DynamicLibrary. The sender opens the device and writes each PrintContent row as
 * text bytes, a bit image built by BuilderBitmapByFile, or both. PrintContent's finally block then
 * closes both native libraries and deletes the temporary image files; any exception that escapes a
 * sender makes it return false, otherwise it returns true. CheckPrinterStatus opens the configured
 * port once, reports the result as a (bool, message) tuple and closes everything again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;
using LabelPrinterV3.Entity;

namespace LabelPrinterV3.Utils
{
    /// <summary>
    /// 打印工具类
    /// </summary>
    public class PrinterUtils
    {
        /// <summary>
        /// Open failures, and the exceptions caught in the two serial senders, are written here.
        /// Logging never changes the tuple returned to callers.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// This object is static and public, so two PrintContent calls in the process never
        /// overlap, and other code can lock the same object.
        /// </summary>
        public static object _lock = new object();

        /// <summary>
        /// 耐克斯ADSP打印
        /// </summary>
        /// <param name="pobj"></param>
        /// <param name="content"></param>
        private static void OpenSerialPort2(PrinterObject pobj, List<PrintContent> content)
        {
            // Serial sender for the single BrandName value tested in PrintContent. It writes each
            // row with SerialPortExtension.Send instead of ByPosDll. The wrapper is created before
            // the try so the finally block can always close it.
            SerialPortExtension sp = new SerialPortExtension();
            try
            {

                string port = pobj.Data["port"];
                string baud = pobj.Data["baud"];

                Regex r = new Regex("COM", RegexOptions.IgnoreCase);
                int portNum = 0;
                int.TryParse(r.Replace(port, ""), out portNum);
                uint baudNum = 0;
                // If baud is not a number, baudNum stays 0 and "0" is passed on. SerialPort
                // rejects a zero BaudRate with an exception thrown inside Open before its own try
                // block, so that exception reaches the catch below.
                uint.TryParse(baud, out baudNum);

                bool isSpOpPend = false;
                try
                {
                    // Open catches failures of SerialPort.Open itself and returns false, so this
                    // catch only sees exceptions from the settings applied before that: port name,
                    // baud rate and data bits. The second attempt, one second later, is not
                    // guarded, and its exception goes to the outer catch.
                    isSpOpPend = sp.Open(port, baudNum.ToString(), "8", "1", "0", "None");
                }
                catch
                {
                    logger.Error("打印：串口打开失败，1秒后准备再打开一次");
                    Thread.Sleep(1000);
                    isSpOpPend = sp.Open(port, baudNum.ToString(), "8", "1", "0", "None");
                }
                //打开是否成功
                if (!isSpOpPend) {
                    logger.Error("串口打开失败!");
                }
                // Nothing is written when the open failed or when content is null or empty. Those
                // cases are only logged and the method ends normally, so PrintContent still
                // returns true.
                if (isSpOpPend && content != null && content.Count > 0)
                {
                    foreach (PrintContent pc in content)
                    {
                        // Barcode, QRCode and Bitmap rows are handled identically: the optional
                        // caption text first, then the raster bytes of BitmapFile. BitmapFile must
                        // name a readable image, or the Bitmap constructor inside
                        // BuilderBitmapByFile throws.
                        switch (pc.Format)
                        {
                            case RowFormat.Barcode:
                                if (pc.Content != null && !string.IsNullOrEmpty(pc.Content.ToString()))
                                {
                                    // Text is converted with Encoding.Default, so the byte values
                                    // of non-ASCII characters depend on the runtime's default
                                    // encoding.
                                    byte[] bytes = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                    sp.Send(bytes);
                                }
                                Byte[] bytes2 = BuilderBitmapByFile(pc.BitmapFile);
                                // Send returns false instead of throwing when the port is closed
                                // or a write exceeds the 1000 ms WriteTimeout. The loop moves on
                                // to the next row either way.
                                sp.Send(bytes2);
                                break;
                            case RowFormat.QRCode:
                                if (pc.Content != null && !string.IsNullOrEmpty(pc.Content.ToString()))
                                {
                                    byte[] bytes = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                    sp.Send(bytes);
                                }
                                Byte[] bytes3 = BuilderBitmapByFile(pc.BitmapFile);
                                sp.Send(bytes3);
                                break;
                            case RowFormat.Bitmap:
                                if (pc.Content != null && !string.IsNullOrEmpty(pc.Content.ToString()))
                                {
                                    byte[] bytes = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                    sp.Send(bytes);
                                }
                                Byte[] bytes4 = BuilderBitmapByFile(pc.BitmapFile);
                                sp.Send(bytes4);
                                break;
                            default:
                                // Any other format is sent as text only, and BitmapFile is not
                                // read for it.
                                byte[] ret = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                sp.Send(ret);
                                break;
                        }
                    }
                }
                else {
                    logger.Error("不满足打印条件!");
                }

            }
            catch (Exception ex)
            {
                logger.Error(ex, "串口打印异常");
                // The exception is rethrown after logging, so PrintContent turns it into its
                // failure tuple.
                throw;
            }
            finally
            {
                // Close only starts a background thread that closes the port, then returns at
                // once. The port may therefore still be open after this method returns and after
                // PrintContent releases its lock.
                sp.Close();
                sp = null;
            }
        }

        /// <summary>
        /// 打开串口打印 微纳SJL3-E231本机专用
        /// </summary>
        /// <param name="pobj"></param>
        /// <param name="content"></param>
        private static void OpenSerialPort(PrinterObject pobj, List<PrintContent> content)
        {
            // This is the ByPosDll serial path for every serial brand except the one sent to
            // OpenSerialPort2. Exceptions are logged here and passed up to PrintContent.
            try
            {

                IntPtr pID = IntPtr.Zero;
                string port = pobj.Data["port"];
                string baud = pobj.Data["baud"];

                Regex r = new Regex("COM", RegexOptions.IgnoreCase);
                int portNum = 0;
                int.TryParse(r.Replace(port, ""), out portNum);
                uint baudNum = 0;
                // A baud value that does not parse becomes 0 and is handed to POS_Open unchanged.
                uint.TryParse(baud, out baudNum);

                try
                {
                    // These arguments are the same as in the serial case of CheckPrinterStatus, so
                    // a passing status check opens the port exactly the way printing does.
                    pID = ByPosDll.POS_Open(port, baudNum, 8, 0, 0, 3);
                }
                catch {
                    logger.Error("打印：串口打开失败，1秒后准备再打开一次");
                    Thread.Sleep(1000);
                    // As in OpenSerialPort2, only an exception from the first POS_Open is retried,
                    // once, after one second. A -1 handle returned without an exception is not
                    // retried.
                    pID = ByPosDll.POS_Open(port, baudNum, 8, 0, 0, 3);
                }

                //打开是否成功
                if (pID.ToInt32() == -1) {
                    logger.Error("串口打开失败!");
                }
                if (pID.ToInt32() != -1 && content != null && content.Count > 0)
                {
                    // Rows are written only between POS_StartDoc and POS_EndDoc. If POS_StartDoc
                    // returns false, nothing is written and nothing is logged.
                    if (ByPosDll.POS_StartDoc())
                    {
                        foreach (PrintContent pc in content)
                        {
                            switch (pc.Format)
                            {
                                case RowFormat.Barcode:
                                    if (pc.Content != null && !string.IsNullOrEmpty(pc.Content.ToString()))
                                    {
                                        byte[] bytes = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                        // The length passed is the encoded byte count, which for
                                        // multi-byte text is larger than the character count.
                                        ByPosDll.POS_WriteFile(pID, bytes, (UInt32)bytes.Length);
                                    }
                                    Byte[] bytes2 = BuilderBitmapByFile(pc.BitmapFile);
                                    ByPosDll.POS_WriteFile(pID, bytes2, (UInt32)bytes2.Length);
                                    break;
                                case RowFormat.QRCode:
                                    if (pc.Content != null && !string.IsNullOrEmpty(pc.Content.ToString()))
                                    {
                                        byte[] bytes = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                        ByPosDll.POS_WriteFile(pID, bytes, (UInt32)bytes.Length);
                                    }
                                    Byte[] bytes3 = BuilderBitmapByFile(pc.BitmapFile);
                                    ByPosDll.POS_WriteFile(pID, bytes3, (UInt32)bytes3.Length);
                                    break;
                                case RowFormat.Bitmap:
                                    if (pc.Content != null && !string.IsNullOrEmpty(pc.Content.ToString()))
                                    {
                                        byte[] bytes = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                        ByPosDll.POS_WriteFile(pID, bytes, (UInt32)bytes.Length);
                                    }
                                    Byte[] bytes4 = BuilderBitmapByFile(pc.BitmapFile);
                                    ByPosDll.POS_WriteFile(pID, bytes4, (UInt32)bytes4.Length);
                                    break;
                                default:
                                    byte[] ret = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                    ByPosDll.POS_WriteFile(pID, ret, (UInt32)ret.Length);
                                    break;
                            }
                        }
                        // POS_EndDoc runs only after every row was written. If a write throws, it
                        // is skipped, and the finally block below still closes the port.
                        ByPosDll.POS_EndDoc();
                    }
                }
                else {
                    logger.Error("不满足打印条件!");
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "串口打印异常");
                throw;
            }
            finally
            {
                // POS_Close runs on success and on failure, and PrintContent's finally calls
                // POS_Close again after this method returns.
                ByPosDll.POS_Close();
            }
        }
        /// <summary>
        /// 网口
        /// </summary>
        /// <param name="pobj"></param>
        /// <param name="content"></param>
        private static void OpenNetPort(PrinterObject pobj, List<PrintContent> content)
        {
            // Network sender that opens the configured ip through ByPosDll. It has no try block,
            // so exceptions from ByPosDll or BuilderBitmapByFile go straight to PrintContent,
            // whose finally closes the handle.
            IntPtr pID = IntPtr.Zero;
            string ip = pobj.Data["ip"];
            pID = ByPosDll.POS_Open(ip, 0, 0, 0, 0, 21);
            //打开是否成功
            if (pID.ToInt32() == -1) {
                // One retry after 100 ms gives a printer that is off or not yet connected a second
                // chance. When the second attempt also returns -1, the job is dropped with a log
                // entry and no exception, so PrintContent reports success.
                logger.Error("网口打开失败!重试一次！");
                //未连接或未开启打印机
                System.Threading.Thread.Sleep(100);
                pID = ByPosDll.POS_Open(ip, 0, 0, 0, 0, 21);
                if (pID.ToInt32() == -1)
                {
                    logger.Error("重试网口依然打开失败!放弃打印！");
                }
            }

            // Same gate as the serial senders: a valid handle and at least one row.
            if (pID.ToInt32() != -1 && content != null && content.Count > 0)
            {
                if (ByPosDll.POS_StartDoc())
                {
                    foreach (PrintContent pc in content)
                    {
                        switch (pc.Format)
                        {
                            case RowFormat.Barcode:
                                if (pc.Content != null && !string.IsNullOrEmpty(pc.Content.ToString()))
                                {
                                    byte[] bytes = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                    ByPosDll.POS_WriteFile(pID, bytes, (UInt32)bytes.Length);
                                }
                                // BuilderBitmapByFile builds the whole raster in memory, 3 bytes
                                // per pixel column for each 24-pixel band, and it is sent in a
                                // single POS_WriteFile call.
                                Byte[] bytes2 = BuilderBitmapByFile(pc.BitmapFile);
                                ByPosDll.POS_WriteFile(pID, bytes2, (UInt32)bytes2.Length);
                                break;
                            case RowFormat.QRCode:
                                if (pc.Content != null && !string.IsNullOrEmpty(pc.Content.ToString()))
                                {
                                    byte[] bytes = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                    ByPosDll.POS_WriteFile(pID, bytes, (UInt32)bytes.Length);
                                }
                                Byte[] bytes3 = BuilderBitmapByFile(pc.BitmapFile);
                                ByPosDll.POS_WriteFile(pID, bytes3, (UInt32)bytes3.Length);
                                break;
                            case RowFormat.Bitmap:
                                if (pc.Content != null && !string.IsNullOrEmpty(pc.Content.ToString()))
                                {
                                    byte[] bytes = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                    ByPosDll.POS_WriteFile(pID, bytes, (UInt32)bytes.Length);
                                }
                                Byte[] bytes4 = BuilderBitmapByFile(pc.BitmapFile);
                                ByPosDll.POS_WriteFile(pID, bytes4, (UInt32)bytes4.Length);
                                break;
                            default:
                                byte[] ret = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                ByPosDll.POS_WriteFile(pID, ret, (UInt32)ret.Length);
                                break;
                        }
                    }
                    ByPosDll.POS_EndDoc();
                }
            }
        }
        /// <summary>
        /// 并口
        /// </summary>
        /// <param name="pobj"></param>
        /// <param name="content"></param>
        private static void OpenParallelPort(PrinterObject pobj, List<PrintContent> content)
        {
            IntPtr pID = IntPtr.Zero;
            // Parallel sender: the port name comes from Data["lpt"]. A failed open is logged once
            // with no retry, and the method returns normally.
            pID = ByPosDll.POS_Open(pobj.Data["lpt"], 0, 0, 0, 0, 18);

            //打开是否成功
            if (pID.ToInt32() == -1) {
                logger.Error("并口打开失败!");
            }

            if (pID.ToInt32() != -1 && content != null && content.Count > 0)
            {
                // Writes follow the same order as the other ByPosDll senders: StartDoc, then the
                // rows, then EndDoc.
                if (ByPosDll.POS_StartDoc())
                {
                    foreach (PrintContent pc in content)
                    {
                        switch (pc.Format)
                        {
                            case RowFormat.Barcode:
                                if (pc.Content != null && !string.IsNullOrEmpty(pc.Content.ToString()))
                                {
                                    byte[] bytes = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                    ByPosDll.POS_WriteFile(pID, bytes, (UInt32)bytes.Length);
                                }
                                Byte[] bytes2 = BuilderBitmapByFile(pc.BitmapFile);
                                ByPosDll.POS_WriteFile(pID, bytes2, (UInt32)bytes2.Length);
                                break;
                            case RowFormat.QRCode:
                                if (pc.Content != null && !string.IsNullOrEmpty(pc.Content.ToString()))
                                {
                                    byte[] bytes = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                    ByPosDll.POS_WriteFile(pID, bytes, (UInt32)bytes.Length);
                                }
                                Byte[] bytes3 = BuilderBitmapByFile(pc.BitmapFile);
                                ByPosDll.POS_WriteFile(pID, bytes3, (UInt32)bytes3.Length);
                                break;
                            case RowFormat.Bitmap:
                                if (pc.Content != null && !string.IsNullOrEmpty(pc.Content.ToString()))
                                {
                                    byte[] bytes = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                    ByPosDll.POS_WriteFile(pID, bytes, (UInt32)bytes.Length);
                                }
                                Byte[] bytes4 = BuilderBitmapByFile(pc.BitmapFile);
                                ByPosDll.POS_WriteFile(pID, bytes4, (UInt32)bytes4.Length);
                                break;
                            default:
                                byte[] ret = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                ByPosDll.POS_WriteFile(pID, ret, (UInt32)ret.Length);
                                break;
                        }
                    }
                    ByPosDll.POS_EndDoc();
                }
            }
        }
        /// <summary>
        /// 驱动
        /// </summary>
        /// <param name="pobj"></param>
        /// <param name="content"></param>
        public static void OpenDrivePort(PrinterObject pobj, List<PrintContent> content)
        {
            IntPtr pID = IntPtr.Zero;
            // Driver sender, opened with the name in Data["drive"]; a failure is logged once,
            // without retry. Unlike the serial, network and parallel senders it is public, so a
            // direct caller runs without PrintContent's lock and cleanup. Such a caller must close
            // ByPosDll and delete the bitmap files itself.
            pID = ByPosDll.POS_Open(pobj.Data["drive"], 0, 0, 0, 0, 20);

            //打开是否成功
            if (pID.ToInt32() == -1) {
                logger.Error("驱动打开失败!");
            }

            if (pID.ToInt32() != -1 && content != null && content.Count > 0)
            {
                if (ByPosDll.POS_StartDoc())
                {
                    foreach (PrintContent pc in content)
                    {
                        switch (pc.Format)
                        {
                            case RowFormat.Barcode:
                                if (pc.Content != null && !string.IsNullOrEmpty(pc.Content.ToString()))
                                {
                                    byte[] bytes = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                    ByPosDll.POS_WriteFile(pID, bytes, (UInt32)bytes.Length);
                                }
                                Byte[] bytes2 = BuilderBitmapByFile(pc.BitmapFile);
                                ByPosDll.POS_WriteFile(pID, bytes2, (UInt32)bytes2.Length);
                                break;
                            case RowFormat.QRCode:
                                if (pc.Content != null && !string.IsNullOrEmpty(pc.Content.ToString()))
                                {
                                    byte[] bytes = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                    ByPosDll.POS_WriteFile(pID, bytes, (UInt32)bytes.Length);
                                }
                                Byte[] bytes3 = BuilderBitmapByFile(pc.BitmapFile);
                                ByPosDll.POS_WriteFile(pID, bytes3, (UInt32)bytes3.Length);
                                break;
                            case RowFormat.Bitmap:
                                if (pc.Content != null && !string.IsNullOrEmpty(pc.Content.ToString()))
                                {
                                    byte[] bytes = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                    ByPosDll.POS_WriteFile(pID, bytes, (UInt32)bytes.Length);
                                }
                                Byte[] bytes4 = BuilderBitmapByFile(pc.BitmapFile);
                                ByPosDll.POS_WriteFile(pID, bytes4, (UInt32)bytes4.Length);
                                break;
                            default:
                                byte[] ret = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                ByPosDll.POS_WriteFile(pID, ret, (UInt32)ret.Length);
                                break;
                        }
                    }
                    ByPosDll.POS_EndDoc();
                }
            }
        }
        /// <summary>
        /// 北洋打印机专用USB端口
        /// </summary>
        /// <param name="pobj"></param>
        /// <param name="content"></param>
        public static void OpenBeiyangUsbPort(PrinterObject pobj, List<PrintContent> content)
        {
            IntPtr pID = IntPtr.Zero;
            // USB sender chosen by DynamicLibrary. The device name is fixed, so Data is not read.
            // Like OpenDrivePort it is public, and closing is left to the caller.
            pID = ByPosDll.POS_Open("BYUSB-0", 0, 0, 0, 0, 19);

            // The POS_Open result is not compared with -1 here. Rows are written whenever content
            // is non-empty and POS_StartDoc succeeds.
            if (content != null && content.Count > 0)
            {
                if (ByPosDll.POS_StartDoc())
                {
                    foreach (PrintContent pc in content)
                    {
                        switch (pc.Format)
                        {
                            case RowFormat.Barcode:
                                if (pc.Content != null && !string.IsNullOrEmpty(pc.Content.ToString()))
                                {
                                    byte[] bytes = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                    ByPosDll.POS_WriteFile(pID, bytes, (UInt32)bytes.Length);
                                }
                                Byte[] bytes2 = BuilderBitmapByFile(pc.BitmapFile);
                                ByPosDll.POS_WriteFile(pID, bytes2, (UInt32)bytes2.Length);
                                break;
                            case RowFormat.QRCode:
                                if (pc.Content != null && !string.IsNullOrEmpty(pc.Content.ToString()))
                                {
                                    byte[] bytes = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                    ByPosDll.POS_WriteFile(pID, bytes, (UInt32)bytes.Length);
                                }
                                Byte[] bytes3 = BuilderBitmapByFile(pc.BitmapFile);
                                ByPosDll.POS_WriteFile(pID, bytes3, (UInt32)bytes3.Length);
                                break;
                            case RowFormat.Bitmap:
                                if (pc.Content != null && !string.IsNullOrEmpty(pc.Content.ToString()))
                                {
                                    byte[] bytes = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                    ByPosDll.POS_WriteFile(pID, bytes, (UInt32)bytes.Length);
                                }
                                Byte[] bytes4 = BuilderBitmapByFile(pc.BitmapFile);
                                ByPosDll.POS_WriteFile(pID, bytes4, (UInt32)bytes4.Length);
                                break;
                            default:
                                byte[] ret = System.Text.Encoding.Default.GetBytes(pc.Content.ToString());
                                ByPosDll.POS_WriteFile(pID, ret, (UInt32)ret.Length);
                                break;
                        }
                    }
                    ByPosDll.POS_EndDoc();
                }
            }
        }

        private static void OpenYankeUsbPort(PrinterObject pobj, List<PrintContent> content)
        {
            // Default USB sender, which uses YkPosDll instead of ByPosDll. The rows below are sent
            // whatever YkOpenDevice returns; CheckPrinterStatus treats 0 from the same call as
            // success. The device is closed by YkCloseDevice in PrintContent's finally block.
            YkPosDll.YkOpenDevice(13, 0);
            // There is no document start or end call, and no raster conversion in this class. Each
            // row goes straight to YkPrintStr or YkDownloadBitmapAndPrint.
            foreach (PrintContent pc in content)
            {
                switch (pc.Format)
                {
                    case RowFormat.Barcode:
                        if (pc.Content != null && !string.IsNullOrEmpty(pc.Content.ToString()))
                        {
                            YkPosDll.YkPrintStr(pc.Content);
                        }
                        // The file is read by YkPosDll and deleted by PrintContent afterwards, so
                        // it has to stay in place until this call returns.
                        YkPosDll.YkDownloadBitmapAndPrint(pc.BitmapFile,0);
                        break;
                    case RowFormat.QRCode:
                        if (pc.Content != null && !string.IsNullOrEmpty(pc.Content.ToString()))
                        {
                            YkPosDll.YkPrintStr(pc.Content);
                        }
                        YkPosDll.YkDownloadBitmapAndPrint(pc.BitmapFile, 0);
                        break;
                    case RowFormat.Bitmap:
                        if (pc.Content != null && !string.IsNullOrEmpty(pc.Content.ToString()))
                        {
                            YkPosDll.YkPrintStr(pc.Content);
                        }
                        YkPosDll.YkDownloadBitmapAndPrint(pc.BitmapFile,0);
                        break;
                    default:
                        // Non-image rows pass Content directly, as the captions above do, so
                        // Encoding.Default is not applied on this path.
                        YkPosDll.YkPrintStr(pc.Content);
                        break;
                }
            }
        }

        /// <summary>
        /// 打印内容
        /// </summary>
        /// <param name="content"></param>
        public static Tuple<bool, string> PrintContent(PrinterObject pobj, List<PrintContent> content)
        {
            // The lock is held for the whole print, cleanup included, so file deletion and device
            // closing finish before the next caller opens a port.
            lock (_lock)
            {
                Tuple<bool, string> ret = null;
                try
                {
                    IntPtr pID = IntPtr.Zero;
                    // Read before the switch, but only the USB case uses it.
                    DynamicLibrary dynamicLibrary = pobj.DynamicLibrary;
                    // A PortType that matches none of these cases prints nothing and still returns
                    // the success tuple.
                    switch (pobj.PortType)
                    {
                        case PortType.串口:
                            // An exact, case-sensitive match on BrandName selects the
                            // SerialPortExtension sender. Every other serial brand goes through
                            // ByPosDll.
                            if (pobj.BrandName == "耐克斯ADSP")
                            {
                                OpenSerialPort2(pobj, content);
                            }
                            else
                            {
                                OpenSerialPort(pobj, content);
                            }
                            break;
                        case PortType.网口:
                            OpenNetPort(pobj, content);
                            break;
                        case PortType.并口:
                            OpenParallelPort(pobj, content);
                            break;
                        case PortType.驱动:
                            OpenDrivePort(pobj, content);
                            break;
                        case PortType.USB:
                            // Any DynamicLibrary other than the value tested here, 0 included,
                            // falls through to OpenYankeUsbPort.
                            if (dynamicLibrary != 0 && dynamicLibrary == DynamicLibrary.北洋打印机专用)
                            {
                                OpenBeiyangUsbPort(pobj, content);
                            }
                            else
                            {
                                OpenYankeUsbPort(pobj, content);
                            }
                            break;
                    }
                    // Reached whenever the sender returned without throwing, which includes an
                    // open that failed without an exception.
                    ret = new Tuple<bool, string>(true, "打印成功");
                }
                catch (Exception)
                {
                    // The exception is discarded here. Only the two serial senders have logged
                    // theirs before rethrowing.
                    ret = new Tuple<bool, string>(false, "打印出现错误，请检查配置");
                }
                finally
                {
                    // Both libraries are closed whichever sender ran, with 10 ms pauses between
                    // the calls. This is also what closes the handle for the senders that have no
                    // finally of their own.
                    ByPosDll.POS_Close();
                    System.Threading.Thread.Sleep(10);
                    YkPosDll.YkCloseDevice();
                    System.Threading.Thread.Sleep(10);
                    // Temporary images are removed after every attempt, successful or not, so a
                    // retry needs BitmapFile created again.
                    foreach (PrintContent pc in content)
                    {
                        switch (pc.Format)
                        {
                            case RowFormat.Barcode:
                            case RowFormat.QRCode:
                            case RowFormat.Bitmap:
                                //打印完毕之后，将临时的图片删除
                                if (pc.BitmapFile != null && File.Exists(pc.BitmapFile))
                                {
                                    FileHelper.KillFile(pc.BitmapFile, 2, true, false);
                                }
                                break;
                        }
                        // The 10 ms pause runs once per row, text rows included, so a 20-row job
                        // adds 200 ms while the lock is held.
                        System.Threading.Thread.Sleep(10);
                    }
                }
                // Once the finally block completes, ret holds one of the two tuples set above.
                return ret;
            }
        }

        /// <summary>  
        /// Create Bitmap from file then use Used BinaryWriter to write the command  
        /// </summary>  
        /// <param name="filename"></param>  
        /// <returns></returns>  
        private static byte[] BuilderBitmapByFile(String filename)
        {
            // Converts an image file into ESC/POS bit-image commands: a line-spacing reset, then
            // for each 24-pixel band an ESC * header, three bytes per pixel column and a line
            // feed. For a 300x50 image: nL = 300 % 256 = 44, nH = 300 / 256 = 1, bands = 50 / 24 +
            // 1 = 3. The result is 3 + 3 × (5 + 900 + 1) = 2721 bytes.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // Both usings dispose the writer and stream. The Bitmap is released by the
                // explicit Dispose call before the return, not by a using block.
                using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
                {
                    /* Set the line space as 0  
                     * ESC 3 n */
                    byte[] lineZero = { 0x1B, 0x33, 0x00 };
                    // Zero line spacing makes consecutive 24-dot bands touch, so the printed image
                    // shows no gap between bands.
                    binaryWriter.Write(lineZero);
                    /* Print use - ESC * m nL nH d1...dk, 
                     * m = 33: 24 dots per column, 3 bytes per column */
                    byte[] model = { 0x00, 0x00, 0x00 };
                    /* Read the pixel */
                    Color pixel;
                    /* Create Bitmap Object from the filename */
                    Bitmap bmp = new Bitmap(filename, true);
                    /* Define the Title of the bmpInfo */
                    byte[] bmpInfo ={ 0x1B, 0x2A, 0x00, 0x00, 0x00};
                    /* ESC * m nL nH, "nL nH" is the dots */
                    bmpInfo[2] = 0x21;
                    /* Convert to byte[] */
                    bmpInfo[3] = (Byte)(bmp.Width % 256);
                    /* Convert to byte[] */
                    bmpInfo[4] = (Byte)(bmp.Width / 256);

                    /* Create bmpLine, one Line is 24 dots high */
                    for (int k = 0; k < bmp.Height / 24 + 1; k++)
                    {
                        /* Write the Command Title */
                        binaryWriter.Write(bmpInfo);
                        /* Create one column per pixel of width */
                        for (int i = 0; i < bmp.Width; i++)
                        {
                            /* Create 24 dots, 3 bytes */
                            for (int j = 0; j < 24; j++)
                            {
                                /* Judge it is still not longer than the bmp.Height */
                                if (k * 24 + j < bmp.Height)
                                {
                                    /* Get pixel from the bimap */
                                    pixel = bmp.GetPixel(i, k * 24 + j);
                                    /* Black dot when red channel is 0 */
                                    if (pixel.R == 0)
                                    {
                                        /* Update byte[] */
                                        model[j / 8] += (Byte)(128 >> (j % 8));
                                    }
                                }
                            }
                            /* Write data to memory Stream */
                            binaryWriter.Write(model);
                            /* Reset the model */
                            model[0] = 0x00;
                            // The reset matters because bits are added with +=. Each of the 24
                            // rows sets one bit, most significant first, with the top row as the
                            // high bit of model[0]; row j = 10 adds 128 >> 2 = 32 to model[1].
                            // Without the reset that value would carry into the next column.
                            model[1] = 0x00;
                            model[2] = 0x00;
                        }
                        /*LF*/
                        byte[] ret = { 0x0A };
                        // The band loop runs Height / 24 + 1 times, so a height that is an exact
                        // multiple of 24 still gets one extra band. For example, 48 rows give 3
                        // bands, and in the last one the k * 24 + j < Height test skips every
                        // pixel, leaving no dots set.
                        binaryWriter.Write(ret);
                    }
                    /* Write data to stream */
                    binaryWriter.Flush();
                    // MemoryStream.ToArray returns a copy of the buffer, so the array stays valid
                    // after the using blocks close the stream.
                    bmp.Dispose();
                    return memoryStream.ToArray();
                }
            }
        }
        /// <summary>
        /// 检查打印机状态
        /// </summary>
        /// <param name="pobj"></param>
        /// <returns></returns>
        public static Tuple<bool, string> CheckPrinterStatus(PrinterObject pobj)
        {
            // Probes the configured port without printing and returns true or false with a
            // message. ret stays null when PortType matches none of the cases below. The finally
            // block closes both native libraries and any telnet connection, even when only one of
            // them was used.
            Tuple<bool, string> ret = null;
            // Declared outside the try so the finally block can still disconnect it after a socket
            // or timeout exception.
            TelnetConnection tc = null;
            IntPtr pID = IntPtr.Zero;
            try
            {
                switch (pobj.PortType)
                {
                    case PortType.串口:
                        {
                            string port = pobj.Data["port"];
                            string baud = pobj.Data["baud"];

                            Regex r = new Regex("COM", RegexOptions.IgnoreCase);
                            int portNum = 0;
                            int.TryParse(r.Replace(port, ""), out portNum);
                            uint baudNum = 0;
                            uint.TryParse(baud, out baudNum);
                            // Only a -1 handle counts as failure, and nothing is sent to the port.
                            pID = ByPosDll.POS_Open(port, baudNum, 8, 0, 0, 3);
                            if (pID.ToInt32() != -1)
                            {
                                ret = new Tuple<bool, string>(true, "打印机串口检测正常");
                            }
                            else
                            {
                                ret = new Tuple<bool, string>(false, "打印机串口打开失败,请检测配置");
                            }
                        }
                        break;
                    case PortType.并口:
                        pID = ByPosDll.POS_Open(pobj.Data["lpt"], 0, 0, 0, 0, 18);
                        if (pID.ToInt32() != -1)
                        {
                            ret = new Tuple<bool, string>(true, "打印机并口检测正常");
                        }
                        else
                        {
                            ret = new Tuple<bool, string>(false, "打印机并口检测错误");
                        }
                        break;
                    case PortType.网口:
                        {
                            // This probe does not use ByPosDll. It opens a connection to port 9100
                            // at Data["ip"] through TelnetConnection, while printing opens the
                            // same ip with POS_Open. SocketException and TimeoutException from it
                            // get their own messages in the catch blocks below.
                            tc = new TelnetConnection(pobj.Data["ip"], 9100, 1000);
                            if (tc.IsConnected)
                            {
                                ret = new Tuple<bool, string>(true, "网路打印机连接正常");
                            }
                            else
                            {
                                ret = new Tuple<bool, string>(false, "网路打印机连接超时，请检测网络配置");
                            }
                        }
                        break;
                    case PortType.USB:
                        if (pobj.DynamicLibrary == DynamicLibrary.北洋打印机专用)
                        {
                            // Same fixed device name as OpenBeiyangUsbPort, but here a -1 handle
                            // is reported as failure.
                            pID = ByPosDll.POS_Open("BYUSB-0", 0, 0, 0, 0, 19);
                            if (pID.ToInt32() != -1)
                            {
                                ret = new Tuple<bool, string>(true, "北洋打印机USB口检测正常");
                            }
                            else
                            {
                                ret = new Tuple<bool, string>(false, "北洋打印机USB口检测错误");
                            }
                        }
                        else
                        {
                            // A return of 0 from YkOpenDevice counts as success; any other value
                            // is reported as failure.
                            if (YkPosDll.YkOpenDevice(13, 0) == 0)
                            {
                                ret = new Tuple<bool, string>(true, "打印机USB口工作正常");
                            }
                            else
                            {
                                ret = new Tuple<bool, string>(false, "打印机USB口不能正常工作,请检测配置");
                            }
                        }
                        break;
                    case PortType.驱动:
                        // Opens Data["drive"] with the same arguments as OpenDrivePort.
                        pID = ByPosDll.POS_Open(pobj.Data["drive"], 0, 0, 0, 0, 20);
                        if (pID.ToInt32() != -1)
                        {
                            ret = new Tuple<bool, string>(true, "打印机驱动检测正常");
                        }
                        else
                        {
                            ret = new Tuple<bool, string>(false, "打印机驱动检测错误");
                        }
                        break;
                }
            }
            catch (SocketException)
            {
                ret = new Tuple<bool, string>(false, "连接网络打印机异常，请检查配置");
            }
            catch (TimeoutException)
            {
                ret = new Tuple<bool, string>(false, "连接网络打印机超时，请检查配置");
            }
            catch (Exception)
            {
                // Any other exception, for example from a native library call, gets this generic
                // message.
                ret = new Tuple<bool, string>(false, "打印测试出现异常，请检查配置");
            }
            finally
            {
                // Cleanup covers every port type: YkCloseDevice and POS_Close are called even when
                // the probe used only one of them or neither.
                if (tc != null)
                {
                    tc.DisConnect();
                }
                // 关闭USB端口
                YkPosDll.YkCloseDevice();

                //关闭串口，并口，等端口
                ByPosDll.POS_Close();
            }
            return ret;
        }
    }
}
