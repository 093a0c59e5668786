namespace EPOS.Entity.AdjustPrice
{
    /// <summary>
    /// 采购收货单(purchase.receive.list 的返回行)
    /// </summary>
    public class PurchaseReceiptTicketResponse
    {
    }
}
