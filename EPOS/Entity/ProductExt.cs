/*
 * Widens Product with spec, display-name and store-price columns in one flat object; [Ignore]
 * members are skipped by NPoco and keep their defaults after a load, and [JsonIgnore] keeps
 * ExtendInfoData out of JSON output.
 */
using System;
using Newtonsoft.Json;
using NPoco;

namespace EPOS.Entity
{
    /// <summary>
    /// 门店商品(商品 + 规格 + 门店价格 + 单位/类别/品牌/供应商名称)，一个规格一条
    /// </summary>
    [Serializable]
    public class ProductExt : Product
    {
        #region 规格
        public string SpecId { get; set; }
        public string SpecName { get; set; }
        public string SpecCode { get; set; }
        #endregion

        #region 名称
        public string UnitName { get; set; }
        public string BrandName { get; set; }
        public string SupplierName { get; set; }
        public string SupplierNo { get; set; }
        #endregion

        #region 门店商品
        /// <summary>
        /// Same ten price names as the StoreProduct columns, in the same order.
        /// </summary>
        public decimal BatchPrice { get; set; }
        public decimal MinPrice { get; set; }
        public decimal OtherPrice { get; set; }
        public decimal PurPrice { get; set; }
        public decimal SalePrice { get; set; }
        public decimal VipPrice { get; set; }
        public decimal VipPrice2 { get; set; }
        public decimal VipPrice3 { get; set; }
        public decimal VipPrice4 { get; set; }
        public decimal VipPrice5 { get; set; }
        #endregion

        #region 计算值(非数据库列)
        /// <summary>
        /// 特价(无促销时等于零售价)
        /// </summary>
        [Ignore]
        public decimal SpecialPrice { get; set; }

        /// <summary>
        /// 特价有效期说明
        /// </summary>
        [Ignore]
        public string SpecialPriceLimitDateDesc { get; set; }

        /// <summary>
        /// 库存数量
        /// </summary>
        [Ignore]
        public decimal StockQuantity { get; set; }

        [Ignore]
        public decimal PlusPrice { get; set; }

        [Ignore]
        public bool PlusFlag { get; set; }

        /// <summary>
        /// 来源价签单ID
        /// </summary>
        [Ignore]
        public long ProductPriceLabelTicket { get; set; }

        /// <summary>
        /// 解析后的扩展信息；ExtendInfo 为空或不是JSON时为null
        /// </summary>
        [Ignore]
        [JsonIgnore]
        public ProductExtendInfo ExtendInfoData
        {
            // Deserializes afresh on each access, so each read costs a parse and returns a
            // separate object; keep it in a local when reading several fields.
            get
            {
                // Null, empty and whitespace-only text all give null without calling Json.NET.
                if (string.IsNullOrWhiteSpace(ExtendInfo))
                {
                    return null;
                }
                try
                {
                    // Json.NET matches keys case-insensitively and ignores unknown ones by
                    // default, so ShellFabric or shellFabric both fill shellFabric.
                    return JsonConvert.DeserializeObject<ProductExtendInfo>(ExtendInfo);
                }
                catch (JsonException)
                {
                    // Malformed text, or valid JSON that is not an object such as an array, raises
                    // a JsonException subclass and ends here as null; other exceptions propagate.
                    return null;
                }
            }
        }
        #endregion
    }
}
