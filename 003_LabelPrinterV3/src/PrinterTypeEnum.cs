/*
 * Three printer kinds with explicit values 0 to 2.
 */
namespace LabelPrinterV3
{
    /// <summary>
    /// 打印机类型
    /// </summary>
    public enum PrinterTypeEnum
    {
        普通打印机 = 0,
        标签机 = 1,
        驱动 = 2
    }
}
