namespace EPOS.Entity.AdjustPrice
{
    /// <summary>
    /// 调价单(product.adjustPrice.list 的返回行)
    /// </summary>
    public class AdjustPriceTicketResponse
    {
        /// <summary>
        /// 调整的价格，逗号分隔：salePrice,vipPrice,vipPrice2..4
        /// </summary>
        public string Type { get; set; }
    }
}
