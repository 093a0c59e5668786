/*
 * Keeps one in-memory list per DataCacheEnum kind, loaded from the local SQLite database on first
 * request or when a reload is asked for, and passes system setting lookups through to Global. All
 * list access goes through a single lock, so a load in progress blocks readers of every kind.
 * Promotion lists are built from a ticket table plus five detail tables, joined in memory by
 * ticket id.
 */
using System.Collections.Generic;
using System.Linq;
using EPOS.Entity;
using EPOS.Entity.Cache;

namespace EPOS.Common
{
    /// <summary>
    /// 本地数据缓存：门店、商品类别、促销方案(读自本地数据库)和系统参数
    /// </summary>
    public static partial class DataCacheManager
    {
        private static readonly object cacheListLock = new object();

        /// <summary>
        /// Values are the List&lt;T&gt; objects returned by the loaders, stored as object; the
        /// element type depends on the key.
        /// </summary>
        private static readonly Dictionary<DataCacheEnum, object> cacheLists = new Dictionary<DataCacheEnum, object>();

        /// <summary>
        /// 取缓存的数据列表。第一次读取或 reload 为 true 时从本地数据库加载；
        /// T 须与 cacheType 对应(PROMOTION: PromotionEntity, ProductCategory, StoreInfo)
        /// </summary>
        public static List<T> GetCacheList<T>(DataCacheEnum cacheType, bool reload)
        {
            lock (cacheListLock)
            {
                object list;
                if (reload || !cacheLists.TryGetValue(cacheType, out list))
                {
                    // Loading runs while the lock is held. A reload stores a new list instead of
                    // changing the old one, so callers still holding the previous list object see
                    // it unchanged.
                    list = LoadCacheList(cacheType);
                    cacheLists[cacheType] = list;
                }
                // If T does not match the loader type for the key, this cast throws
                // InvalidCastException.
                return (List<T>)list;
            }
        }

        /// <summary>
        /// 读取系统参数(Global.ReloadConfig 载入的 pos_config group/keys)，没有时返回null
        /// </summary>
        public static string GetLineSystemSet(string group, string key)
        {
            return Global.Instance.GetConfigValue(group, key);
        }

        private static object LoadCacheList(DataCacheEnum cacheType)
        {
            using (var db = Global.Instance.OpenDataBase)
            {
                switch (cacheType)
                {
                    case DataCacheEnum.StoreInfo:
                        return db.Fetch<StoreInfo>("order by [no]");
                    case DataCacheEnum.ProductCategory:
                        return db.Fetch<ProductCategory>("where deleteFlag = 0 order by orderNo");
                    default:
                        // PROMOTION, and any other value not named above, falls through to the
                        // promotion loader.
                        return LoadPromotions(db);
                }
            }
        }

        /// <summary>
        /// 全部促销方案及其明细，明细按 ticketId 归入各方案
        /// </summary>
        private static List<PromotionEntity> LoadPromotions(NPoco.Database db)
        {
            var tickets = db.Fetch<PromotionTicket>();
            // A lookup returns an empty sequence for a missing key. A ticket with no rows in a
            // detail table therefore gets an empty list, and detail rows whose ticket id matches
            // no ticket are dropped.
            var products = db.Fetch<PromotionProduct>().ToLookup(x => x.TicketId);
            var categorys = db.Fetch<PromotionCategory>().ToLookup(x => x.TicketId);
            var brands = db.Fetch<PromotionBrand>().ToLookup(x => x.TicketId);
            var mixRules = db.Fetch<PromotionMixRule>().ToLookup(x => x.TicketId);
            var productBlacks = db.Fetch<PromotionProductBlack>().ToLookup(x => x.TicketId);
            return tickets.Select(ticket => new PromotionEntity
            {
                Ticket = ticket,
                Products = products[ticket.Id].ToList(),
                Categorys = categorys[ticket.Id].ToList(),
                Brands = brands[ticket.Id].ToList(),
                MixRules = mixRules[ticket.Id].ToList(),
                ProductBlacks = productBlacks[ticket.Id].ToList()
            }).ToList();
        }
    }
}
