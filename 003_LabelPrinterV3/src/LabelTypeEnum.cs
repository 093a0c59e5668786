/*
 * Label purposes, with price label 0 and barcode label 1.
 */
namespace LabelPrinterV3
{
    /// <summary>
    /// 标签用途：价格标签用"标签默认模板.tem"，其余用"条码标签默认模板.tem"
    /// </summary>
    public enum LabelTypeEnum
    {
        价格标签 = 0,
        条码标签 = 1
    }
}
