/*
 * Data holder for one detail row of a price adjustment: the spec and product it concerns, its new
 * sale price and NewVipPrice through NewVipPrice4, all decimal.
 */
namespace EPOS.Entity.AdjustPrice
{
    /// <summary>
    /// 调价单明细(product.adjustPrice.detail 的返回行)
    /// </summary>
    public class AdjustPriceTicketDetailResponse
    {
        public string SpecId { get; set; }
        public string ProductNo { get; set; }
        public string ProductName { get; set; }
        public decimal NewSalePrice { get; set; }
        public decimal NewVipPrice { get; set; }
        public decimal NewVipPrice2 { get; set; }
        public decimal NewVipPrice3 { get; set; }
        public decimal NewVipPrice4 { get; set; }
    }
}
