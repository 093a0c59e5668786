/*
 * Supplies product lists for label printing. For the registered store, it reads once from the
 * local database. For any other store, it downloads that store's product prices page by page and
 * applies them to copies of the local products. A lazily created singleton holds a one-time cache
 * of the local query and a single-entry cache of the last other store's merged list. Downloads
 * fetch page 1, then fetch the remaining pages three at a time on parallel tasks, and stop after
 * any batch where a page failed. A separate call queries warehouse stock for the registered store.
 */
using EPOS.Common;
using EPOS.Common.HttpApi;
using EPOS.Common.Transport;
using EPOS.Common.Utils;
using EPOS.Entity;
using NPoco;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LabelPrinterV3.Utils
{
    /// <summary>
    /// 门店关联商品
    /// </summary>
    public class StoreProductUtils
    {
        /// <summary>
        /// 记录日志
        /// </summary>
        static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// 线程锁，同一时间只有一个线程操作数据
        /// </summary>
        private static object _dataLock = new object();
        /// <summary>
        /// 静态变量用来保存类的实例
        /// </summary>
        static StoreProductUtils _instance = null;

        /// <summary>
        /// Id of the other store whose merged list is held in _lastStoreProductList; it is set only
        /// together with that list, after a successful download.
        /// </summary>
        private string _lastCallStoreId;
        private List<ProductExt> _lastStoreProductList;

        /// <summary>
        /// Result of the local database query. Once loaded, it is reused for the lifetime of the
        /// instance and never reloaded.
        /// </summary>
        private List<ProductExt> _cacheProductExt;
        /// <summary>
        /// 获取类实例对象
        /// </summary>
        public static StoreProductUtils Instance
        {
            get
            {
                // Double-checked creation: the outer test avoids taking the lock once the instance
                // exists, and the inner test stops a second thread that waited on the lock from
                // creating another instance.
                if (_instance == null)
                {
                    // 当第一个线程运行到这里时，此时会对locker对象 "加锁"，
                    // 当第二个线程运行到这里时，不会往下运行
                    lock (_dataLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new StoreProductUtils();
                        }
                    }
                    // 当第一个线程运行完成后，释放对locker对象的锁定
                }
                return _instance;
            }
        }
        /// <summary>
        /// 从本地获取商品信息
        /// </summary>
        /// <returns></returns>
        public List<ProductExt> GetDBProduct()
        {
            #region 从数据库查询出全部的商品信息
            // The database is queried only on the first call; later calls return the same list
            // object, so changes made to it by callers persist for every later caller.
            if (_cacheProductExt == null)
            {
                using (Database db = Global.Instance.OpenDataBase)
                {
                    // Joins each product to its specs and to the store-product rows for those
                    // specs, so one row is produced per spec. Unit, category, brand and supplier
                    // are left joins and give null names when missing. Only store-product status
                    // 1, 2 or 3 and specs with deleteFlag 0 are kept.
                    _cacheProductExt = db.Fetch<ProductExt>(@"select p.`id`, p.`tenantId`, p.`categoryId`, p.`categoryPath`, p.`type`, p.`no`, p.`barCode`, p.`subNo`, p.`otherNo`, p.`name`, p.`english`, p.`rem`, p.`shortName`, p.`unitId`, p.`brandId`, p.`storageType`, p.`storageAddress`, sp.`supplierId`, sp.`managerType`, p.`purchaseControl`, p.`purchaserCycle`, p.`validDays`, p.`productArea`, p.`status`, p.`spNum`, sp.`stockFlag`, p.`quickInventoryFlag`,p.`posSellFlag`, p.`batchStockFlag`, p.`weightFlag`, p.`weightWay`, p.`steelyardCode`, p.`labelPrintFlag`, sp.`foreDiscount`, sp.`foreGift`, p.`promotionFlag`, sp.`branchPrice`, sp.`foreBargain`, p.`returnType`, p.`returnRate`, sp.`pointFlag`, p.`pointValue`, p.`introduction`, p.`purchaseTax`, p.`saleTax`, p.`lyRate`, p.`allCode`, p.`deleteFlag`, p.`allowEditSup`, p.`ext1`, p.`ext2`, p.`ext3`, p.`createUser`, p.`createDate`, p.`modifyUser`, p.`modifyDate`, ps.specification as specName, ps.id as specId,
                                            pc.name as categoryName, pc.code as categoryNo, pu.name as unitName, pb.name as brandName, sp.batchPrice, sp.batchPrice2, sp.batchPrice3, sp.batchPrice4, sp.batchPrice5, sp.batchPrice6, sp.batchPrice7, sp.batchPrice8, sp.minPrice, sp.otherPrice, sp.postPrice, sp.purPrice, sp.salePrice, sp.vipPrice, sp.vipPrice2, sp.vipPrice3, sp.vipPrice4, sp.vipPrice5, sp.mallFlag, ps.isDefault, ps.purchaseSpec,
                                             su.name as supplierName, su.no as supplierNo,ps.specCode,p.extendInfo,colorSizeFlag
                                                     from pos_product p 
                                                     inner join pos_product_spec ps on p.id = ps.productId
                                                     inner join pos_store_product sp on ps.id = sp.specId
                                                     left join pos_product_unit pu on p.unitId = pu.id
                                                     left join pos_product_category pc on p.categoryId = pc.id
                                                     left join pos_product_brand pb on p.brandId = pb.id
                                                     left join pos_supplier su on sp.supplierId = su.id
                                                     where sp.status in (1, 2, 3) and ps.deleteFlag = 0 /*order by p.categoryId, p.barCode*/;");
                }
            }
            #endregion

            // Falls back to an empty list if the fetch left the cache null, so callers never
            // receive null from this method.
            if (_cacheProductExt == null)
            {
                _cacheProductExt = new List<EPOS.Entity.ProductExt>();
            }
            // This runs on every call, not only after loading, so SpecialPrice is reset to
            // SalePrice each time even if something changed it in the cached items.
            _cacheProductExt.ForEach(x =>
            {
                //不支持特价
                x.SpecialPrice = x.SalePrice;
            });
            return _cacheProductExt;
        }

        /// <summary>
        /// 商品是可以在收银端销售的
        /// </summary>
        /// <returns></returns>
        public List<ProductExt> GetCanSaleProduct()
        {
            List<ProductExt> allData = new List<ProductExt>();
            List<ProductExt> tempList = GetDBProduct();
            if (tempList != null && tempList.Count > 0)
            {
                // Status here is the product's own status column from the query, not the
                // store-product status. For example, a row with Status 2 and PosSellFlag 1 is
                // kept, while Status 4 or PosSellFlag 0 drops it. The new list holds the same
                // objects as the cache.
                allData = tempList.FindAll(x => x.Status != 3 && x.Status != 4 && x.PosSellFlag == 1);
            }
            return allData;
        }

        /// <summary>
        /// 获取门店商品
        /// </summary>
        /// <param name="storeId">门店ID</param>
        /// <returns></returns>
        public Tuple<bool, string, List<ProductExt>> GetStoreProductList(string storeId)
        {
            List<ProductExt> storeProductList = null;
            bool isSuccess = true;
            string message = string.Empty;
            try
            {
                #region 未注册时，返回失败
                // Without registration data there is no own store id to compare against, so an
                // empty list is returned with the failure.
                Authc authc = Global.Instance.Authc;
                if (authc == null)
                {
                    return new Tuple<bool, string, List<ProductExt>>(false, "未注册", new List<ProductExt>());
                }
                #endregion

                //在本门店下采购，则取本店全部商品信息
                if (storeId == authc.StoreId)
                {
                    // For the registered store, the local database already holds the store's own
                    // prices, so no download is needed.
                    storeProductList = GetCanSaleProduct();
                }
                else
                {
                    //在缓存中获取
                    if (this._lastCallStoreId != storeId)
                    {
                        #region 下载门店商品数据
                        // A download is made only when storeId differs from the last successful
                        // other-store call. Asking for the same store again reuses the earlier
                        // list, even if prices have since changed on the server.
                        var downRes = DownloadStoreProduct(storeId);
                        //下载成功
                        if (downRes.Item1)
                        {
                            #region 依据下载的门店商品，取本地商品库里面有的商品，再依据门店商品库参数刷新商品参数         
                            // The downloaded rows carry only prices. Product details come from the
                            // locally sellable products matched by SpecId, so downloaded specs
                            // that are not sellable locally are dropped.
                            List<ProductExt> tempList = GetCanSaleProduct();
                            //本地缓存中有数据
                            if (tempList != null)
                            {
                                storeProductList = new List<ProductExt>();
                                downRes.Item2.ForEach(x =>
                                {
                                    // FirstOrDefault takes the first local match. A spec that
                                    // appears twice in the download produces two entries in the
                                    // result.
                                    ProductExt item = tempList.FirstOrDefault(y => y.SpecId == x.SpecId);
                                    if (item != null)
                                    {
                                        // The item is copied before prices are overwritten so that
                                        // the shared local cache keeps its own prices. Example: a
                                        // local item with SalePrice 10 and a download with
                                        // SalePrice 12 gives a copy with SalePrice, SpecialPrice
                                        // and PlusPrice all set to 12, while the cached item stays
                                        // at 10.
                                        ProductExt instance = ObjectUtils.Copy(item);
                                        instance.SalePrice = x.SalePrice;
                                        instance.SpecialPrice = x.SalePrice;
                                        instance.PurPrice = x.PurPrice;
                                        instance.VipPrice = x.VipPrice;
                                        instance.VipPrice2 = x.VipPrice2;
                                        instance.VipPrice3 = x.VipPrice3;
                                        instance.VipPrice4 = x.VipPrice4;
                                        instance.VipPrice5 = x.VipPrice5;

                                        // Special-price text is cleared, and the plus price is set
                                        // to the downloaded sale price with PlusFlag false, so no
                                        // special or member-plus pricing from the local item
                                        // carries over to another store.
                                        instance.SpecialPriceLimitDateDesc = string.Empty;
                                        instance.OtherPrice = x.OtherPrice;
                                        instance.MinPrice = x.MinPrice;
                                        instance.BatchPrice = x.BatchPrice;
                                        instance.PlusPrice = x.SalePrice;
                                        instance.PlusFlag = false;
                                        storeProductList.Add(instance);
                                    }
                                });

                                // The cache is updated only here, after a successful download and
                                // merge, so a failed download leaves the previous store's cache in
                                // place.
                                _lastCallStoreId = storeId;
                                _lastStoreProductList = storeProductList;
                            }
                            else
                            {
                                storeProductList = new List<ProductExt>();
                            }
                            #endregion
                        }
                        else
                        {
                            // Any failed page makes the whole download count as failed, and the
                            // partial rows are discarded.
                            return new Tuple<bool, string, List<ProductExt>>(false, "下载失败", new List<ProductExt>());
                        }                        
                        #endregion
                    }
                    else
                    {
                        // This returns the same list object as the earlier call, not a copy.
                        storeProductList = _lastStoreProductList;
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception, the list returned below is whatever storeProductList held at
                // that point, which may be null.
                logger.Error(ex, "获取门店商品列表异常");
                isSuccess = false;
                message = "获取门店商品列表异常";
            }
            return new Tuple<bool, string, List<ProductExt>>(isSuccess, message, storeProductList);
        }
        /// <summary>
        /// 下载门店商品数据
        /// </summary>
        /// <returns></returns>
        public Tuple<bool, List<StoreProduct>> DownloadStoreProduct(string storeId)
        {
            // This starts true and is cleared by any failed page, by a failed first page, or by an
            // exception.
            bool isAllSuccess = true;
            List<StoreProduct> cache = new List<StoreProduct>();
            try
            {
                // The first page is requested with size 2000. Its response tells whether more
                // pages exist and what page size and page count the server used.
                var downRes = DoDownloadStoreProduct(storeId, 1, 2000);
                if (downRes.Item1.Success)
                {
                    #region 缓存数据
                    // This is the same lock used for the singleton. Here it serializes AddRange
                    // calls, because the parallel tasks below append to the same list.
                    lock (_dataLock)
                    {
                        cache.AddRange(downRes.Item2);
                    }
                    #endregion

                    DownloadNotify notify = null;
                    #region 分页下载
                    if (downRes.Item1.IsPager)
                    {
                        // Later pages use the page size reported by the server, so the page
                        // numbers line up with how the server split the data.
                        int pageSize = downRes.Item1.PageSize;
                        int pageCount = downRes.Item1.PageCount;
                        int pageNumber = downRes.Item1.PageNumber;

                        #region 循环
                        // Each pass takes up to three consecutive pages and advances j inside the
                        // body. With page count 5 and first page 1: the first pass takes pages 2,
                        // 3 and 4, leaving j at 4; the loop moves j to 5, and the next pass takes
                        // page 5 alone, with the other two slots left at zero.
                        for (int j = pageNumber + 1; j < pageCount + 1; j++)
                        {
                            int page1 = 0;
                            int page2 = 0;
                            int page3 = 0;
                            // A slot left at 0 is an unused page. page2 is set only when j+1 is
                            // within the page count. After that increment, page3 is set only when
                            // the new j is still below the page count.
                            if (j < pageCount + 1)
                                page1 = j;
                            if (j + 1 < pageCount + 1)
                                page2 = ++j;
                            if (j + 2 < pageCount + 2)
                                page3 = ++j;
                            TaskFactory taskFactory = new TaskFactory();
                            // The three pages are fetched concurrently, and WaitAll blocks until
                            // all of them finish. Rows are appended in completion order, so the
                            // list is not ordered by page.
                            Task.WaitAll(taskFactory.StartNew(() =>
                            {
                                // An unused slot returns at once, so the last batch can hold fewer
                                // than three pages.
                                if (page1 == 0)
                                {
                                    return;
                                }
                                var radRes = DoDownloadStoreProduct(storeId, page1, pageSize);
                                if (radRes.Item1.Success)
                                {
                                    lock (_dataLock)
                                    {
                                        cache.AddRange(radRes.Item2);
                                    }
                                }
                                else
                                {
                                    // A failure in any of the three tasks marks the whole download
                                    // failed. Rows from pages that did succeed are still appended.
                                    isAllSuccess = false;
                                    notify = radRes.Item1;
                                }
                            }), taskFactory.StartNew(() =>
                            {
                                if (page2 == 0)
                                {
                                    return;
                                }
                                var radRes = DoDownloadStoreProduct(storeId, page2, pageSize);
                                if (radRes.Item1.Success)
                                {
                                    lock (_dataLock)
                                    {
                                        cache.AddRange(radRes.Item2);
                                    }
                                }
                                else
                                {
                                    isAllSuccess = false;
                                    notify = radRes.Item1;
                                }
                            }), taskFactory.StartNew(() =>
                            {
                                if (page3 == 0)
                                {
                                    return;
                                }
                                var radRes = DoDownloadStoreProduct(storeId, page3, pageSize);
                                if (radRes.Item1.Success)
                                {
                                    lock (_dataLock)
                                    {
                                        cache.AddRange(radRes.Item2);
                                    }
                                }
                                else
                                {
                                    isAllSuccess = false;
                                    notify = radRes.Item1;
                                }
                            }));

                            // The check happens after the whole batch completes, so pages of the
                            // failing batch are still fetched, but no later batch starts.
                            if (!isAllSuccess)
                            {
                                break;
                            }
                        }
                        #endregion
                    }

                    #endregion
                }
                else
                {
                    // If the first page fails, no further pages are tried.
                    isAllSuccess = false;
                }

            }
            catch (Exception ex)
            {
                // A crash partway reports failure, so the partial list is not taken as complete.
                logger.Error(ex, "下载门店商品异常");
                isAllSuccess = false;
            }
            // When the first item is false, the list may still hold rows from pages that did
            // succeed; GetStoreProductList ignores them in that case.
            return new Tuple<bool, List<StoreProduct>>(isAllSuccess, cache);
        }
        /// <summary>
        /// 真正执行下载门店数据
        /// </summary>
        /// <param name="storeId">门店ID</param>
        /// <param name="pageNum">第几页</param>
        /// <param name="pageSize">每页大小</param>
        /// <returns></returns>
        static Tuple<DownloadNotify, List<StoreProduct>> DoDownloadStoreProduct(string storeId, int pageNum, int pageSize)
        {
            // Defaults describe a failed single-page result. Only a zero response code overwrites
            // them with the server's paging figures.
            DownloadNotify notify = new DownloadNotify();
            notify.Success = false;
            notify.Operate = DownloadCacheName.DownloadStoreProduct;
            notify.IsPager = false;
            notify.PageCount = 1;
            notify.PageNumber = pageNum;
            string tip = "门店关联商品";
            List<StoreProduct> list = new List<StoreProduct>();
            try
            {
                OpenApi openApi = OpenApiUtils.Instance.NextApi(EPOS.Entity.ApiType.Central);

                SortedList<string, string> req = OpenApiUtils.Instance.NewParameters(openApi);
                req.Add("name", "store.product.lists");
                Dictionary<string, object> data = new Dictionary<string, object>();
                // Dictionary.Add throws on a duplicate key; each key is added once here.
                data.Add("pageNumber", pageNum);
                data.Add("pageSize", pageSize);
                data.Add("storeId", storeId);
                req.Add("data", JsonUtils.Serialize(data));
                req.Add("sign", OpenApiUtils.Instance.Sign(openApi, req));

                string json = HttpClientUtils.PostAsync(openApi, openApi.Url, req, 20);
                BasePagerResponse<StoreProduct> response = JsonUtils.Deserialize<BasePagerResponse<StoreProduct>>(json);
                #region 业务完成
                // If Data is null despite code 0, the member reads below throw
                // NullReferenceException, and the catch marks the page as a crash.
                if (response.Code == 0)
                {
                    list = response.Data.ListData;
                    // IsPager is true only when the server reports more than one page;
                    // DownloadStoreProduct fetches further pages only when it is set.
                    notify.IsPager = response.Data.PageCount > 1;
                    notify.PageNumber = response.Data.PageNumber;
                    notify.PageCount = response.Data.PageCount;
                    notify.PageSize = response.Data.PageSize;
                    notify.Success = true;
                    notify.TotalCount = response.Data.TotalCount;
                    // Multi-page downloads report the row count of this page in the message;
                    // single-page downloads report success without a count.
                    if (response.Data.PageCount > 1)
                    {
                        notify.Message = string.Format("{0}条{1}下载成功......", response.Data.ListData.Count, tip);
                    }
                    else
                    {
                        notify.Message = string.Format("{0}下载成功......", tip);
                    }
                    logger.Info(notify.Message);
                }
                #endregion
                else
                {
                    // A non-zero code sets Operate to None and returns an empty list, so the
                    // caller counts the page as failed.
                    notify.Success = false;
                    notify.Operate = DownloadCacheName.None;
                    notify.Message = string.Format("{0}：<{1}>-<{2}>", tip, response.Code, response.Msg);
                    logger.Error("下载<{0}>第<{1}>下载出错:{2}", tip, pageNum, response.Msg);
                }
            }
            catch (Exception ex)
            {
                notify.Success = false;
                // Exceptions set Operate to Crash, which tells them apart from a server error
                // code; the message names the page that failed.
                notify.Operate = DownloadCacheName.Crash;
                notify.Message = string.Format("下载{0}第<{1}>页时发生异常", tip, pageNum);
                logger.Error(ex, notify.Message);
            }
            return new Tuple<DownloadNotify, List<StoreProduct>>(notify, list);
        }

        /// <summary>
        /// 仓库库存查询
        /// </summary>
        /// <param name="specIds">商品规格IDS,多个逗号分隔</param>
        /// <returns></returns>
        public Tuple<bool, string, BasePagerResponseData<StockSummaryWarehouse>> StockSummaryWarehouseList(string specIds)
        {
            // Queries warehouse stock through the same request-and-sign sequence as the download,
            // but for a single page only.
            string title = "仓库库存查询";
            Tuple<bool, string, BasePagerResponseData<StockSummaryWarehouse>> res = null;
            try
            {
                //准备请求体
                OpenApi openApi = OpenApiUtils.Instance.NextApi(EPOS.Entity.ApiType.Central);
                SortedList<string, string> req = OpenApiUtils.Instance.NewParameters(openApi);
                req.Add("name", "stock.summary.warehouse.extend");//"stock.summary.warehouse.extend"
                Dictionary<string, object> data = new Dictionary<string, object>();
                // The store is always the registered one. If Authc is null, this line throws, and
                // the catch returns the exception result.
                data["storeId"] = Global.Instance.Authc.StoreId;
                if (specIds != null)
                {
                    // specIds is sent only when non-null; when it is omitted, the query is not
                    // limited to particular specs.
                    data["specIds"] = specIds;
                }
                // Only page 1 with up to 2000 rows is requested. If the server reports more pages,
                // they are not fetched, and the caller gets just this page in the returned data.
                data["pageNumber"] = 1;
                data["pageSize"] = 2000;
                req.Add("data", JsonUtils.Serialize(data));
                req.Add("sign", OpenApiUtils.Instance.Sign(openApi, req));

                string json = HttpClientUtils.PostAsync(openApi, openApi.Url, req, 20);
                BasePagerResponse<StockSummaryWarehouse> resp = JsonUtils.Deserialize<BasePagerResponse<StockSummaryWarehouse>>(json);
                // Code 0 returns the page data with Msg; other codes return null data with the
                // server's message.
                if (resp.Code == 0)
                {
                    res = new Tuple<bool, string, BasePagerResponseData<StockSummaryWarehouse>>(true, resp.Msg, resp.Data);
                }
                else
                {
                    res = new Tuple<bool, string, BasePagerResponseData<StockSummaryWarehouse>>(false, resp.Msg, null);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a missing registration, comes back as a failure with a
                // fixed message; the details are only in the log.
                res = new Tuple<bool, string, BasePagerResponseData<StockSummaryWarehouse>>(false, title + "发生异常", null);
                logger.Error(ex, title + "发生异常");
            }
            return res;
        }
    }
}
