namespace LabelPrinterV3.Entity
{
    /// <summary>
    /// PrintContent 的内容格式
    /// </summary>
    public enum RowFormat
    {
        /// <summary>
        /// 纯指令文本
        /// </summary>
        None = 0,
        Barcode = 1,
        QRCode = 2,
        Bitmap = 3
    }
}
