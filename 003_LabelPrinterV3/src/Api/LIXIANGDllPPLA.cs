using System;
using System.Runtime.InteropServices;

namespace LabelPrinterV3.Api
{
    /// <summary>
    /// 立象 PPLA 指令集 Winppla.dll：A_CreatePrn 返回 0 为成功
    /// </summary>
    public class LIXIANGDllPPLA
    {
        [DllImport("Winppla.dll")]
        public static extern IntPtr A_Get_DLL_Version(int nShowMessage);

        [DllImport("Winppla.dll")]
        public static extern int A_CreatePrn(int selection, string filename);

        [DllImport("Winppla.dll")]
        public static extern int A_GetUSBBufferLen();

        [DllImport("Winppla.dll")]
        public static extern int A_EnumUSB(byte[] buf);

        [DllImport("Winppla.dll")]
        public static extern int A_GetUSBDeviceInfo(int nPort, byte[] pDeviceName, out int pDeviceNameLen, byte[] pDevicePath, out int pDevicePathLen);

        [DllImport("Winppla.dll")]
        public static extern int A_CreateUSBPort(int nPort);

        [DllImport("Winppla.dll")]
        public static extern int A_WriteData(int IsImmediate, byte[] pbuf, int length);

        [DllImport("Winppla.dll")]
        public static extern int A_ReadData(byte[] pbuf, int length, int dwTimeoutms);

        [DllImport("Winppla.dll")]
        public static extern int A_Set_DebugDialog(int nEnable);

        [DllImport("Winppla.dll")]
        public static extern int A_Set_Unit(char unit);

        [DllImport("Winppla.dll")]
        public static extern int A_Set_Syssetting(int transfer, int cut_peel, int length, int zero, int pause);

        [DllImport("Winppla.dll")]
        public static extern int A_Set_Darkness(int heat);

        [DllImport("Winppla.dll")]
        public static extern int A_Set_Sensor_Mode(char type, int continuous);

        [DllImport("Winppla.dll")]
        public static extern int A_Set_Gap(int gap);

        [DllImport("Winppla.dll")]
        public static extern int A_Del_Graphic(int mem_mode, string graphic);

        [DllImport("Winppla.dll")]
        public static extern int A_Clear_Memory();

        [DllImport("Winppla.dll")]
        public static extern int A_Draw_Box(char mode, int x, int y, int width, int height, int top, int side);

        [DllImport("Winppla.dll")]
        public static extern int A_Bar2d_QR_A(int x, int y, int ori, char mult, int value, char model, int mask, string data);

        [DllImport("Winppla.dll")]
        public static extern int A_Prn_Barcode(int x, int y, int ori, char type, int narrow, int width, int height, char mode, int numeric, string data);

        [DllImport("Winppla.dll", CharSet = CharSet.Unicode)]
        public static extern int A_Prn_Text_TrueType_W(int x, int y, int FHeight, int FWidth, string FType, int Fspin, int FWeight, int FItalic, int FUnline, int FStrikeOut, string id_name, string data, int mem_mode);

        [DllImport("Winppla.dll")]
        public static extern int A_Print_Out(int width, int height, int copies, int amount);

        [DllImport("Winppla.dll")]
        public static extern void A_ClosePrn();
    }
}
