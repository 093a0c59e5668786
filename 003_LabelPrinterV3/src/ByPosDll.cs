using System;
using System.Runtime.InteropServices;

namespace LabelPrinterV3
{
    /// <summary>
    /// 北洋 POS 打印动态库 POSDLL.dll。POS_Open 的打开方式：3 串口（无握手）、0x12 并口、0x13 北洋USB、0x14 驱动、0x15 网口；返回 -1 为失败
    /// </summary>
    public class ByPosDll
    {
        [DllImport("POSDLL.dll", EntryPoint = "POS_Open", CharSet = CharSet.Ansi)]
        public static extern IntPtr POS_Open(string lpName, uint nComBaudrate, int nComDataBits, int nComStopBits, int nComParity, int nParam);

        [DllImport("POSDLL.dll", EntryPoint = "POS_Close")]
        public static extern int POS_Close();

        [DllImport("POSDLL.dll", EntryPoint = "POS_StartDoc")]
        public static extern bool POS_StartDoc();

        [DllImport("POSDLL.dll", EntryPoint = "POS_EndDoc")]
        public static extern bool POS_EndDoc();

        [DllImport("POSDLL.dll", EntryPoint = "POS_WriteFile")]
        public static extern int POS_WriteFile(IntPtr hPort, byte[] pszData, uint nBytesToWrite);
    }
}
