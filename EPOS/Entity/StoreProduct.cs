/*
 * NPoco row of pos_store_product: one spec's status and prices for one store, keyed by an Id the
 * caller supplies since AutoIncrement is off.
 */
using NPoco;

namespace EPOS.Entity
{
    /// <summary>
    /// 门店商品价格(pos_store_product；也是 store.product.lists 的返回行)
    /// </summary>
    [TableName("pos_store_product")]
    [PrimaryKey("id", AutoIncrement = false)]
    public class StoreProduct
    {
        public string Id { get; set; }
        public string TenantId { get; set; }
        public string StoreId { get; set; }
        public string SpecId { get; set; }
        /// <summary>
        /// Status is a bare int with no values defined here.
        /// </summary>
        public int Status { get; set; }
        public decimal BatchPrice { get; set; }
        public decimal MinPrice { get; set; }
        public decimal OtherPrice { get; set; }
        public decimal PurPrice { get; set; }
        /// <summary>
        /// These ten price columns carry the same names as the ProductExt store-price region.
        /// </summary>
        public decimal SalePrice { get; set; }
        public decimal VipPrice { get; set; }
        public decimal VipPrice2 { get; set; }
        public decimal VipPrice3 { get; set; }
        public decimal VipPrice4 { get; set; }
        public decimal VipPrice5 { get; set; }
    }
}
