/*
 * Lists the data kinds fetched by incremental download and holds the logged-in store. The store is
 * read lazily from the local database using the store id in Authc. ClearMemory resets the download
 * cache and rereads the store after a download.
 */
using System.Collections.Generic;
using EPOS.Common.HttpApi;
using EPOS.Entity;

namespace EPOS.Common
{
    public partial class Global
    {
        /// <summary>
        /// 增量下载的数据类型(DownloadCacheName 的名称)：标签打印用到的商品、类别、单位、品牌、供应商、促销和门店
        /// </summary>
        public List<string> DownloadDataType { get; } = new List<string>
        {
            DownloadCacheName.ProductDownload.ToString(),
            DownloadCacheName.ProductCategoryDownload.ToString(),
            DownloadCacheName.ProductUnitDownload.ToString(),
            DownloadCacheName.ProductBrandDownload.ToString(),
            DownloadCacheName.SupplierDownload.ToString(),
            DownloadCacheName.PromotionTicketDownload.ToString(),
            DownloadCacheName.StoreInfoDownload.ToString()
        };

        private StoreInfo _store;

        private bool _storeInstalled;

        /// <summary>
        /// 登录门店(pos_store_info 中注册门店的行)，第一次读取时从本地库加载；还没有下载过门店数据时为空
        /// </summary>
        public StoreInfo Store
        {
            get
            {
                // The flag, not a null check, records that the load happened, so a missing store
                // row stays null without querying again. A failed query leaves the flag unset, and
                // the next read retries.
                if (!_storeInstalled)
                {
                    InstallStoreInfo();
                }
                return _store;
            }
        }

        /// <summary>
        /// 从本地库读取登录门店
        /// </summary>
        public void InstallStoreInfo()
        {
            using (var db = OpenDataBase)
            {
                _store = db.FirstOrDefault<StoreInfo>("where id = @0", Authc.StoreId);
            }
            _storeInstalled = true;
        }

        /// <summary>
        /// 下载结束后释放下载缓存，并重新读取登录门店
        /// </summary>
        public void ClearMemory()
        {
            DownloadApi.Instance.InitCache();
            try
            {
                InstallStoreInfo();
            }
            catch (System.Exception ex)
            {
                // A failed reread is only logged, and the previous store stays in place.
                logger.Error(ex, "读取登录门店异常");
            }
        }
    }
}
