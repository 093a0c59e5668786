using System;
using System.Runtime.InteropServices;

namespace LabelPrinterV3.Api
{
    /// <summary>
    /// 立象 PPLB 指令集 Winpplb.dll（另需 WinPort.dll）：B_CreatePrn 返回 0 为成功
    /// </summary>
    public class LIXIANGPPLBDll
    {
        [DllImport("Winpplb.dll")]
        public static extern IntPtr B_Get_DLL_Version(int nShowMessage);

        [DllImport("Winpplb.dll")]
        public static extern int B_CreatePrn(int selection, string filename);

        [DllImport("Winpplb.dll")]
        public static extern int B_GetUSBBufferLen();

        [DllImport("Winpplb.dll")]
        public static extern int B_EnumUSB(byte[] buf);

        [DllImport("Winpplb.dll")]
        public static extern int B_GetUSBDeviceInfo(int nPort, byte[] pDeviceName, out int pDeviceNameLen, byte[] pDevicePath, out int pDevicePathLen);

        [DllImport("Winpplb.dll")]
        public static extern int B_CreateUSBPort(int nPort);

        [DllImport("Winpplb.dll")]
        public static extern int B_WriteData(int IsImmediate, byte[] pbuf, int length);

        [DllImport("Winpplb.dll")]
        public static extern int B_ReadData(byte[] pbuf, int length, int dwTimeoutms);

        [DllImport("Winpplb.dll")]
        public static extern int B_Set_DebugDialog(int nEnable);

        [DllImport("Winpplb.dll")]
        public static extern int B_Set_Originpoint(int hor, int ver);

        [DllImport("Winpplb.dll")]
        public static extern int B_Select_Option(int option);

        [DllImport("Winpplb.dll")]
        public static extern int B_Set_Darkness(int darkness);

        [DllImport("Winpplb.dll")]
        public static extern int B_Set_Labgap(int lablength, int gaplength);

        [DllImport("Winpplb.dll")]
        public static extern int B_Set_Labwidth(int labwidth);

        [DllImport("Winpplb.dll")]
        public static extern int B_Del_Pcx(string pcxname);

        [DllImport("Winpplb.dll")]
        public static extern int B_Draw_Box(int px, int py, int thickness, int sx, int sy);

        [DllImport("Winpplb.dll")]
        public static extern int B_Bar2d_QR(int x, int y, int model, int scl, char error, char dinput, int c, int d, int p, string data);

        [DllImport("Winpplb.dll")]
        public static extern int B_Prn_Barcode(int x, int y, int ori, string type, int narrow, int width, int height, char human, string data);

        [DllImport("Winpplb.dll", CharSet = CharSet.Unicode)]
        public static extern int B_Prn_Text_TrueType_W(int x, int y, int FSize, int FWidth, string FType, int Fspin, int FWeight, int FItalic, int FUnline, int FStrikeOut, string id_name, string data);

        [DllImport("Winpplb.dll")]
        public static extern int B_Print_Out(int labset);

        [DllImport("Winpplb.dll")]
        public static extern void B_ClosePrn();
    }
}
