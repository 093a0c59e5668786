/*
 * Kinds of download that tag every DownloadNotify through Operate; several interfaces share one
 * kind. Values are implicit, counting from 0 in declaration order, and DownloadNotify.CacheName is
 * the member's name, so renaming a member changes the text that callers receive.
 */
namespace EPOS.Common.HttpApi
{
    /// <summary>
    /// 下载数据类型。成员名与服务端数据版本的 dataType 相同(DownloadControl 用 Enum.TryParse 对应)
    /// </summary>
    public enum DownloadCacheName
    {
        None,
        /// <summary>
        /// 下载时发生异常
        /// </summary>
        Crash,
        /// <summary>
        /// 其他门店的关联商品(标签打印按门店取价)
        /// </summary>
        DownloadStoreProduct,
        ProductBrandDownload,
        ProductCategoryDownload,
        ProductUnitDownload,
        ProductDownload,
        WorkerDownload,
        SupplierDownload,
        PaymodeDownload,
        StoreInfoDownload,
        WarehouseDownload,
        MemberSettingDownload,
        MemberLevelDownload,
        MemberTypeDownload,
        MemberTagDownload,
        MemberPointRuleDownload,
        MemberCardTypeDownload,
        PromotionTicketDownload,
        TimesCountProjectDownload,
        PaymentParameterDownload,
        SalesSettingDownload,
        ViceScreenDownload,
        ElemeProductMappingDownload,
        PlateformDownload,
        KitPlanDownload,
        BaseparameterDownload
    }
}
