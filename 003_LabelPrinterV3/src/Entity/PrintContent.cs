using System.Text;

namespace LabelPrinterV3.Entity
{
    /// <summary>
    /// 发往打印机的一段内容：指令文本，或按 Format 附带的条码/位图
    /// </summary>
    public class PrintContent
    {
        /// <summary>
        /// 指令文本
        /// </summary>
        public StringBuilder Content { get; set; }

        public RowFormat Format { get; set; }

        /// <summary>
        /// 位图文件路径(Format 为 Barcode/QRCode/Bitmap 时)，打印后删除
        /// </summary>
        public string BitmapFile { get; set; }
    }
}
