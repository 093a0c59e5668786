namespace LabelPrinterV3
{
    /// <summary>
    /// 标签上的条码种类，以 "barcodeType" 保存在打印机配置中
    /// </summary>
    public enum BarcodeTypeEnum
    {
        条形码 = 0,
        二维码 = 1
    }
}
