/*
 * Data holder for one received line of a purchase receipt; ReceiveQuantity is decimal, so
 * fractional quantities are kept exactly.
 */
namespace EPOS.Entity.AdjustPrice
{
    /// <summary>
    /// 采购收货单明细(purchase.receive.detail 的返回行)
    /// </summary>
    public class PurchaseReceiptTicketDetailResponse
    {
        public string SpecId { get; set; }
        public string ProductNo { get; set; }
        public string ProductName { get; set; }
        /// <summary>
        /// 收货数量
        /// </summary>
        public decimal ReceiveQuantity { get; set; }
    }
}
