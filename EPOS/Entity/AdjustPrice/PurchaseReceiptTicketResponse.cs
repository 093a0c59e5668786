/*
 * Data holder for a purchase receipt header: id, ticket number, SetMan, draft-or-approved Status
 * and creation date, all text except Status.
 */
namespace EPOS.Entity.AdjustPrice
{
    /// <summary>
    /// 采购收货单(purchase.receive.list 的返回行)
    /// </summary>
    public class PurchaseReceiptTicketResponse
    {
        public string Id { get; set; }
        public string TicketNo { get; set; }
        public string SetMan { get; set; }
        /// <summary>
        /// 状态：0草稿，1已审核
        /// </summary>
        public int Status { get; set; }
        public string CreateDate { get; set; }
    }
}
