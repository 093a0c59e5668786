namespace LabelPrinterV3.Common
{
    /// <summary>
    /// Comm_OpenPort 的端口类型（同 BPLADLL.PORT_*）
    /// </summary>
    public enum PrintPortType
    {
        COM = 1,
        LPT = 2,
        USB = 3,
        NET = 4,
        DRIVE = 5
    }
}
