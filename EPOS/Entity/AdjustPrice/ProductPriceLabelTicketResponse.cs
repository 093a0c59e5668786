namespace EPOS.Entity.AdjustPrice
{
    /// <summary>
    /// 价签单(product.price.label.list 的返回行)
    /// </summary>
    public class ProductPriceLabelTicketResponse
    {
        public long Id { get; set; }
    }
}
