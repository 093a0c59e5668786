using System.Runtime.InteropServices;

namespace LabelPrinterV3.Api
{
    /// <summary>
    /// 新北洋标签打印机 bpladll.dll 的 BPLA_* 接口（另需 ByUSBInt.dll、LabelUSBPrintDll.dll）：返回 1000 为成功
    /// </summary>
    public class PrinterDll
    {
        [DllImport("bpladll.dll")]
        public static extern int BPLA_OpenUsb();

        [DllImport("bpladll.dll")]
        public static extern int BPLA_OpenComEx(string com, int baudrate, int handshake, int timeout);

        [DllImport("bpladll.dll")]
        public static extern int BPLA_OpenLptByAPI(string lpt);

        [DllImport("bpladll.dll")]
        public static extern int BPLA_OpenNetPort(string ip, int port);

        [DllImport("bpladll.dll")]
        public static extern int BPLA_OpenPrinterDriver(string drivername);

        [DllImport("bpladll.dll")]
        public static extern int BPLA_SetTimeOutEx(int readTimeout, int writeTimeout);

        [DllImport("bpladll.dll")]
        public static extern int BPLA_StartDoc();

        [DllImport("bpladll.dll")]
        public static extern int BPLA_EndDoc();

        [DllImport("bpladll.dll")]
        public static extern int BPLA_Set(int outmode, int papermode, int printmode);

        [DllImport("bpladll.dll")]
        public static extern int BPLA_SetSensor(int sensor);

        [DllImport("bpladll.dll")]
        public static extern int BPLA_SetEnd(int endposition);

        [DllImport("bpladll.dll")]
        public static extern int BPLA_StartArea(int pagemode, int pagelength, int pagewidth, int offset, int density, int speed, int copies, int reserved);

        [DllImport("bpladll.dll")]
        public static extern int BPLA_PrintBox(int x, int y, int width, int height, int hwidth, int vwidth, int rotate);

        [DllImport("bpladll.dll")]
        public static extern int BPLA_PrintQR(string data, int x, int y, int weight, int symboltype, int language, int reserved);

        [DllImport("bpladll.dll")]
        public static extern int BPLA_PrintBarcodeEx(string data, int length, int x, int y, int rotate, int codetype, int height, int narrow, int wide, string numbertype, int numberbase, int reserved);

        [DllImport("bpladll.dll")]
        public static extern int BPLA_PrintTruetype(string data, int x, int y, string fontname, int fontheight, int fontwidth);

        [DllImport("bpladll.dll")]
        public static extern int BPLA_Print(int copies, int labels, int interval);

        [DllImport("bpladll.dll")]
        public static extern int BPLA_CloseCom();

        [DllImport("bpladll.dll")]
        public static extern int BPLA_CloseLptByAPI();

        [DllImport("bpladll.dll")]
        public static extern int BPLA_CloseUsb();

        [DllImport("bpladll.dll")]
        public static extern int BPLA_ClosePrinterDriver();

        [DllImport("bpladll.dll")]
        public static extern int BPLA_CloseNetPort();
    }
}
