namespace LabelPrinterV3.Common
{
    /// <summary>
    /// Prt_LabelPrintSetting 的打印项命令（同 BPLADLL.PRINT_*）
    /// </summary>
    public enum PrintCmd
    {
        BOXPrint = 2,
        QRPrint = 28,
        TRUETYPEPrint = 33
    }
}
