/*
 * Declares P/Invoke entry points into the native TSCLIB.dll so a TSC label printer can be driven
 * through its Windows driver name. Each static method binds one exported function by the same
 * name. String arguments use the default ANSI marshaling, and every function returns an int status
 * that the caller must check.
 */
using System.Runtime.InteropServices;

namespace LabelPrinterV3
{
    /// <summary>
    /// TSC 条码打印机 TSCLIB.dll（按驱动名称打开）
    /// </summary>
    public class TSCLIB_DLL
    {
        /// <summary>
        /// The port is opened by printer driver name rather than by a device path.
        /// </summary>
        [DllImport("TSCLIB.dll", EntryPoint = "openport")]
        public static extern int openport(string printername);

        [DllImport("TSCLIB.dll", EntryPoint = "setup")]
        public static extern int setup(string width, string height, string speed, string density, string sensor, string vertical, string offset);

        [DllImport("TSCLIB.dll", EntryPoint = "clearbuffer")]
        public static extern int clearbuffer();

        [DllImport("TSCLIB.dll", EntryPoint = "barcode")]
        public static extern int barcode(string x, string y, string type, string height, string readable, string rotation, string narrow, string wide, string code);

        [DllImport("TSCLIB.dll", EntryPoint = "windowsfont")]
        public static extern int windowsfont(int x, int y, int fontheight, int rotation, int fontstyle, int fontunderline, string szFaceName, string content);

        /// <summary>
        /// The set count and the copy count are both passed as text, not as numbers.
        /// </summary>
        [DllImport("TSCLIB.dll", EntryPoint = "printlabel")]
        public static extern int printlabel(string set, string copy);

        [DllImport("TSCLIB.dll", EntryPoint = "closeport")]
        public static extern int closeport();
    }
}
