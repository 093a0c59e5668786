/*
 * Rebuilds the map from spec id to special price using promotion tickets valid today, then swaps
 * the whole map in at once. Readers of ProductSpecialPrice see either the previous map or the
 * complete new one, never a partly filled map.
 */
using System.Collections.Concurrent;
using EPOS.Common.Utils;
using NLog;

namespace EPOS.Common
{
    /// <summary>
    /// 本地数据缓存
    /// </summary>
    public static partial class DataCacheManager
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 今日有效的商品特价(规格Id -> 特价)
        /// </summary>
        internal static ConcurrentDictionary<string, decimal> ProductSpecialPrice = new ConcurrentDictionary<string, decimal>();

        /// <summary>
        /// 按今日有效的促销单重建商品特价缓存
        /// </summary>
        public static void UpdateCacheProductSpecialPrice()
        {
            var today = DateTimeUtils.GetNowFormat("yyyy-MM-dd");
            var prices = new ConcurrentDictionary<string, decimal>();
            using (var db = Global.Instance.OpenDataBase)
            {
                // Dates are compared on their first ten characters, so yyyy-MM-dd text order
                // matches date order and both the start day and the end day count. Rows with a
                // zero or negative price are excluded.
                var rows = db.Fetch<SpecialPriceRow>(
                    "select pp.specId, pp.specialPrice from pos_promotion_product pp inner join pos_promotion_ticket t on t.id = pp.ticketId where substr(t.startDate, 1, 10) <= @0 and substr(t.endDate, 1, 10) >= @0 and pp.specialPrice > 0",
                    today);
                foreach (var row in rows)
                {
                    if (string.IsNullOrEmpty(row.SpecId)) continue;
                    decimal old;
                    // The lowest special price of the day wins when several tickets name a spec.
                    if (!prices.TryGetValue(row.SpecId, out old) || row.SpecialPrice < old)
                    {
                        // For example, prices of 8.50 and 7.00 for one spec leave 7.00.
                        prices[row.SpecId] = row.SpecialPrice;
                    }
                }
            }
            ProductSpecialPrice = prices;
            logger.Info("特价商品<{0}>", prices.Count);
        }

        private class SpecialPriceRow
        {
            public string SpecId { get; set; }
            public decimal SpecialPrice { get; set; }
        }
    }
}
