/*
 * Declares static P/Invoke entry points into the native YkPosdll.dll for opening and closing the
 * device, status queries, printing text and bitmaps, feeding and cutting paper, and setting cash
 * box drive mode. Each method returns the native int result unchanged. The DLL is loaded on the
 * first call, which throws DllNotFoundException if it cannot be found.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace LabelPrinterV3
{
    public class YkPosDll
    {
        /// <summary>
        /// Takes the port and baud values as plain ints and passes them to the native call
        /// unchanged.
        /// </summary>
        [DllImport("YkPosdll.dll", EntryPoint = "YkOpenDevice")]
        public static extern int YkOpenDevice(int iport, int baud);

        [DllImport("YkPosdll.dll", EntryPoint = "YkCloseDevice")]
        public static extern int YkCloseDevice();

        [DllImport("YkPosdll.dll", EntryPoint = "YkGetDeviceHandle")]
        public static extern int YkGetDeviceHandle();
        
        [DllImport("YkPosdll.dll", EntryPoint = "YkIsConnected")]
        public static extern int YkIsConnected();

        [DllImport("YkPosdll.dll", EntryPoint = "YkInitPrinter")]
        public static extern int YkInitPrinter();
        
        /// <summary>
        /// The StringBuilder is marshalled as an ANSI LPStr, so text is converted to the system
        /// ANSI code page and characters outside it cannot pass through unchanged.
        /// </summary>
        [DllImport("YkPosdll.dll", EntryPoint = "YkPrintStr", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int YkPrintStr([MarshalAs(UnmanagedType.LPStr)]StringBuilder pstr);
        
        /// <summary>
        /// The bitmap file path is passed as an ANSI string.
        /// </summary>
        [DllImport("YkPosdll.dll", EntryPoint = "YkPrintRasterBmp", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int YkPrintRasterBmp(string bmpfile);

        [DllImport("YkPosdll.dll", EntryPoint = "YkDownloadBitmapAndPrint", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int YkDownloadBitmapAndPrint(string bmpfile,int m);

        [DllImport("YkPosdll.dll", EntryPoint = "YkFeedPaper")]
        public static extern int YkFeedPaper();

        /// <summary>
        /// Both status queries take a single byte selector n and return the native int result as
        /// is.
        /// </summary>
        [DllImport("YkPosdll.dll", EntryPoint = "YkGetStatus")]
        public static extern int YkGetStatus(byte n);

        [DllImport("YkPosdll.dll", EntryPoint = "YkGetPrinterStatus")]
        public static extern int YkGetPrinterStatus(byte n);

        [DllImport("YkPosdll.dll", EntryPoint = "YkCutPaper")]
        public static extern int YkCutPaper(int m, int n);

        [DllImport("YkPosdll.dll", EntryPoint = "YkSetCashBoxDriveMode")]
        public static extern int YkSetCashBoxDriveMode(int m, int t1, int t2);
    }
}
