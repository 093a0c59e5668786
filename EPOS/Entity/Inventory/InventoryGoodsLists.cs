namespace EPOS.Entity.Inventory
{
    /// <summary>
    /// 盘点商品(inventory.goods.lists)
    /// </summary>
    public class InventoryGoodsLists
    {
        /// <summary>
        /// 商品条码
        /// </summary>
        public string ProductNo { get; set; }

        /// <summary>
        /// 全部条码，逗号分隔
        /// </summary>
        public string AllCode { get; set; }
    }
}
