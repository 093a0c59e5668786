/*
 * Plain data holder for a price-label ticket header, with no table mapping.
 */
namespace EPOS.Entity.AdjustPrice
{
    /// <summary>
    /// 价签单(product.price.label.list 的返回行)
    /// </summary>
    public class ProductPriceLabelTicketResponse
    {
        /// <summary>
        /// Id is a long, matching ProductExt.ProductPriceLabelTicket, while the other ticket
        /// headers use string ids.
        /// </summary>
        public long Id { get; set; }
        public string TicketNo { get; set; }
        public int Status { get; set; }
        /// <summary>
        /// 已打印次数
        /// </summary>
        public int PrintCount { get; set; }
        public string Memo { get; set; }
        public string CreateDate { get; set; }
    }
}
