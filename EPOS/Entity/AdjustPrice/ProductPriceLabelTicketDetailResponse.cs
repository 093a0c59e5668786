/*
 * Data holder for one line of a price-label ticket: which spec and product, and how many labels it
 * needs.
 */
namespace EPOS.Entity.AdjustPrice
{
    /// <summary>
    /// 价签单明细(product.price.label.get 的返回行)
    /// </summary>
    public class ProductPriceLabelTicketDetailResponse
    {
        public string SpecId { get; set; }
        public string ProductNo { get; set; }
        public string ProductName { get; set; }
        /// <summary>
        /// 应打印数量
        /// </summary>
        public int Quantity { get; set; }
    }
}
