/*
 * Header of a price adjustment ticket, with no table mapping; the detail row class holds no ticket
 * id, so nothing in either class links a detail to its header.
 */
namespace EPOS.Entity.AdjustPrice
{
    /// <summary>
    /// 调价单(product.adjustPrice.list 的返回行)
    /// </summary>
    public class AdjustPriceTicketResponse
    {
        public string Id { get; set; }
        public string TicketNo { get; set; }
        public string SetMan { get; set; }
        /// <summary>
        /// 状态：0草稿，1已审核
        /// </summary>
        public int Status { get; set; }
        public string CreateDate { get; set; }
        public string Memo { get; set; }
        /// <summary>
        /// 调整的价格，逗号分隔：salePrice,vipPrice,vipPrice2..4
        /// </summary>
        public string Type { get; set; }
    }
}
