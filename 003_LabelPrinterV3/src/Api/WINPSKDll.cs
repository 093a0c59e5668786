using System.Runtime.InteropServices;

namespace LabelPrinterV3.Api
{
    /// <summary>
    /// 博思得 WINPSK.dll（驱动端口，按驱动名称打开）
    /// </summary>
    public class WINPSKDll
    {
        [DllImport("WINPSK.dll")]
        public static extern int OpenPort(string printerName);

        [DllImport("WINPSK.dll")]
        public static extern int ClosePort();

        [DllImport("WINPSK.dll")]
        public static extern int PTK_ClearBuffer();

        [DllImport("WINPSK.dll")]
        public static extern int PTK_SetPrintSpeed(uint px);

        [DllImport("WINPSK.dll")]
        public static extern int PTK_SetDarkness(uint id);

        [DllImport("WINPSK.dll")]
        public static extern int PTK_SetLabelHeight(uint lheight, uint gapH, uint gapOffset, bool bFlag);

        [DllImport("WINPSK.dll")]
        public static extern int PTK_SetLabelWidth(uint lwidth);

        [DllImport("WINPSK.dll")]
        public static extern int PTK_DrawRectangle(uint px, uint py, uint thickness, uint pEx, uint pEy);

        [DllImport("WINPSK.dll")]
        public static extern int PTK_DrawBarcode(uint px, uint py, uint pdirec, string pCode, uint pHorizontal, uint pVertical, uint pbright, char ptext, string pstr);

        [DllImport("WINPSK.dll", CharSet = CharSet.Unicode)]
        public static extern int PTK_DrawTextTrueTypeW(int x, int y, int FHeight, int FWidth, string FType, int Fspin, int FWeight, bool FItalic, bool FUnline, bool FStrikeOut, string id_name, string data);

        [DllImport("WINPSK.dll")]
        public static extern int PTK_PrintLabel(uint number, uint cpnumber);
    }
}
