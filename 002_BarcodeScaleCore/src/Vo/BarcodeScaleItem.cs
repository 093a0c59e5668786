using NPoco;

namespace BarcodeScale.Core.Vo
{
    /// <summary>
    /// 条码秤(pos_barcode_scale_item)，列为启动时兼容升级所补的列
    /// </summary>
    [TableName("pos_barcode_scale_item")]
    [PrimaryKey("id", AutoIncrement = false)]
    public class BarcodeScaleItem
    {
        public string Id { get; set; }
        public string TenantId { get; set; }
        public string Name { get; set; }
        public string GroupName { get; set; }
        public int EnableScale { get; set; }
        public int EnableFillScaleCode { get; set; }
        public int EnableDownloadPromotionPrice { get; set; }
        public int EnabledAutoTransfer { get; set; }
        public int AutoTransferTime { get; set; }
        public string AutoTransferMd5 { get; set; }
    }
}
