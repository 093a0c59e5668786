namespace EPOS.Common
{
    /// <summary>
    /// 本地缓存的数据种类(DataCacheManager.GetCacheList)
    /// </summary>
    public enum DataCacheEnum
    {
        /// <summary>
        /// 促销方案(PromotionEntity)
        /// </summary>
        PROMOTION,
        /// <summary>
        /// 商品类别(ProductCategory)
        /// </summary>
        ProductCategory,
        /// <summary>
        /// 门店(StoreInfo)
        /// </summary>
        StoreInfo
    }
}
