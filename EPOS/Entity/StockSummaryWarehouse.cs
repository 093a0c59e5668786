namespace EPOS.Entity
{
    /// <summary>
    /// 仓库库存汇总(stock.summary.warehouse.extend 的返回行)
    /// </summary>
    public class StockSummaryWarehouse
    {
        public string SpecId { get; set; }
        /// <summary>
        /// 库存合计
        /// </summary>
        public decimal TotalQuantity { get; set; }
    }
}
