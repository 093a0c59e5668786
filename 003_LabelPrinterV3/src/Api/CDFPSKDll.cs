using System.Runtime.InteropServices;

namespace LabelPrinterV3.Api
{
    /// <summary>
    /// 博思得 CDFPSK.dll（串口、并口、USB、网口）：0 为成功
    /// </summary>
    public class CDFPSKDll
    {
        [DllImport("CDFPSK.dll")]
        public static extern int OpenPort(uint port);

        [DllImport("CDFPSK.dll")]
        public static extern int SetPCComPort(uint baud, bool handShake);

        [DllImport("CDFPSK.dll")]
        public static extern int ClosePort();

        [DllImport("CDFPSK.dll")]
        public static extern int PTK_ClearBuffer();

        [DllImport("CDFPSK.dll")]
        public static extern int PTK_SetPrintSpeed(uint px);

        [DllImport("CDFPSK.dll")]
        public static extern int PTK_SetDarkness(uint id);

        [DllImport("CDFPSK.dll")]
        public static extern int PTK_SetLabelHeight(uint lheight, uint gapH, uint gapOffset, bool bFlag);

        [DllImport("CDFPSK.dll")]
        public static extern int PTK_SetLabelWidth(uint lwidth);

        [DllImport("CDFPSK.dll")]
        public static extern int PTK_DrawRectangle(uint px, uint py, uint thickness, uint pEx, uint pEy);

        [DllImport("CDFPSK.dll")]
        public static extern int PTK_DrawBarcode(uint px, uint py, uint pdirec, string pCode, uint pHorizontal, uint pVertical, uint pbright, char ptext, string pstr);

        [DllImport("CDFPSK.dll", CharSet = CharSet.Unicode)]
        public static extern int PTK_DrawTextTrueTypeW(int x, int y, int FHeight, int FWidth, string FType, int Fspin, int FWeight, bool FItalic, bool FUnline, bool FStrikeOut, string id_name, string data);

        [DllImport("CDFPSK.dll")]
        public static extern int PTK_PrintLabel(uint number, uint cpnumber);
    }
}
