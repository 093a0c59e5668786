/*
 * Lists the promotion schemes held locally for one store and, for a picked scheme, the store goods
 * that scheme covers, each with its promotion price worked out. The picker base class drives it:
 * QueryTickets fills the scheme grid one page at a time, and QueryDetails is called again and
 * again for one scheme with page numbers 1, 2, 3 and so on. The first of those calls builds the
 * whole detail list from the store goods and the cached promotion and keeps it in products. Later
 * pages are cut from that kept list. TicketProducts and PromotionPrice turn one promotion plus the
 * store goods into those detail rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EPOS.Common;
using EPOS.Common.Transport;
using EPOS.Common.Utils;
using EPOS.Entity;
using EPOS.Entity.Cache;
using LabelPrinterV3.Utils;

namespace LabelPrinterV3.Forms
{
    /// <summary>
    /// 选择促销单(本地已下载的促销方案)：明细为方案所含的门店商品，特价按方案算好；
    /// 确定时交回 Tuple&lt;PromotionTicket, List&lt;ProductExt&gt;&gt;
    /// </summary>
    public class SelectPromotionTicket : TicketPickerForm<PromotionTicket, ProductExt>
    {
        /// <summary>
        /// Store whose schemes and goods are read; it is set once in the constructor and never
        /// changes.
        /// </summary>
        private readonly string storeId;

        /// <summary>
        /// The scheme that products was built for. A request for any other scheme rebuilds
        /// products; a request for this one reuses it.
        /// </summary>
        private PromotionTicket productsTicket;
        private List<ProductExt> products;

        /// <summary>
        /// Each column is a (property name, header) pair. No status options are passed, so the
        /// status filter stays hidden and the base class sends status 0.
        /// </summary>
        public SelectPromotionTicket(string storeId, Action<TransparentEventArgs> action)
            : base("选择促销单", action,
                  new[] { new[] { "Sn", "方案编号" }, new[] { "Type", "促销类型" }, new[] { "ValidDateDesc", "有效期" }, new[] { "ScheduleSn", "档期" } },
                  new[] { new[] { "BarCode", "条码" }, new[] { "Name", "商品名称" }, new[] { "SalePrice", "零售价" }, new[] { "SpecialPrice", "促销价" } })
        {
            this.storeId = storeId;
        }

        /// <summary>
        /// 本地查询全部方案后在本地分页；不按日期时取全部有效期
        /// </summary>
        protected override Tuple<bool, string, BasePagerResponseData<PromotionTicket>> QueryTickets(string ticketNo, int status, DateTime? start, DateTime? end, int pageNumber, int pageSize)
        {
            // With no date filter the range runs from 0000-01-01 to 9999-12-31, so no validity
            // period falls outside it. Dates are passed as yyyy-MM-dd text.
            var res = PromotionUtils.TicketList(storeId, ticketNo, null, status, pageNumber, pageSize,
                start.HasValue ? start.Value.ToString("yyyy-MM-dd") : "0000-01-01",
                end.HasValue ? end.Value.ToString("yyyy-MM-dd") : "9999-12-31");
            if (!res.Item1)
            {
                return Tuple.Create(false, res.Item2, (BasePagerResponseData<PromotionTicket>)null);
            }
            // The page handed back to the form is cut by Slice from the list in res.Item3, using
            // the same page number and size.
            return Tuple.Create(true, res.Item2, Slice(res.Item3, pageNumber, pageSize));
        }

        protected override Tuple<bool, string, BasePagerResponseData<ProductExt>> QueryDetails(PromotionTicket ticket, int pageNumber, int pageSize)
        {
            // The base class pages through one scheme at 100 rows a call. With 250 covered goods
            // that is three calls but only one store-goods load.
            if (ticket != productsTicket)
            {
                var res = StoreProductUtils.Instance.GetStoreProductList(storeId);
                // On failure, products and productsTicket keep their old values, so the next call
                // for this scheme tries the load again.
                if (!res.Item1)
                {
                    return Tuple.Create(false, "获取商品失败", (BasePagerResponseData<ProductExt>)null);
                }
                // A scheme missing from the promotion cache gives an empty list, and the picker
                // then refuses to accept it.
                var promotion = DataCacheManager.GetCacheList<PromotionEntity>(DataCacheEnum.PROMOTION, true).FirstOrDefault(x => x.Ticket.Id == ticket.Id);
                products = promotion == null ? new List<ProductExt>() : TicketProducts(promotion, res.Item3);
                productsTicket = ticket;
            }
            return Tuple.Create(true, "", Slice(products, pageNumber, pageSize));
        }

        /// <summary>
        /// 方案所含的商品(去掉黑名单)，各复制一份并填上促销价(不低于保底价)和有效期说明
        /// </summary>
        private static List<ProductExt> TicketProducts(PromotionEntity promotion, List<ProductExt> storeProducts)
        {
            var ticket = promotion.Ticket;
            // A null blacklist counts as empty. Blacklisted goods are matched by SpecId, and a
            // SpecId listed twice makes no difference.
            var blacks = new HashSet<string>((promotion.ProductBlacks ?? new List<PromotionProductBlack>()).Select(x => x.SpecId));
            var list = new List<ProductExt>();
            foreach (var product in storeProducts)
            {
                if (blacks.Contains(product.SpecId))
                {
                    continue;
                }
                var price = PromotionPrice(promotion, product);
                // A null price means the scheme does not cover this product, so it is left out of
                // the details.
                if (price == null)
                {
                    continue;
                }
                // The promotion fields are written to the object ObjectUtils.Copy returns, not to
                // the item in storeProducts.
                var copy = ObjectUtils.Copy(product);
                // The price never drops below MinPrice. For example, a computed 8.50 with a
                // MinPrice of 9.00 shows 9.00.
                copy.SpecialPrice = Math.Max(price.Value, product.MinPrice);
                copy.SpecialPriceLimitDateDesc = ticket.ValidDateDesc;
                list.Add(copy);
            }
            return list;
        }

        /// <summary>
        /// 商品在方案中的促销价，不在方案中时为null(折扣为千分比)
        /// </summary>
        private static decimal? PromotionPrice(PromotionEntity promotion, ProductExt product)
        {
            // Discount is counted in thousandths of SalePrice. For example, 850 on a SalePrice of
            // 10.00 gives 850 / 1000 × 10.00 = 8.50.
            Func<decimal, decimal> discount = x => x / 1000.0M * product.SalePrice;
            switch (promotion.Ticket.Type)
            {
                case "p_d_s_zjzk":// 单个商品折扣
                    var byDiscount = promotion.Products?.FirstOrDefault(x => x.SpecId == product.SpecId);
                    return byDiscount == null ? (decimal?)null : discount(byDiscount.Discount);
                case "p_t_s_zjtj":// 单品特价
                    var bySpecial = promotion.Products?.FirstOrDefault(x => x.SpecId == product.SpecId);
                    return bySpecial == null ? (decimal?)null : bySpecial.SpecialPrice;
                case "b_d_s_zjzk":// 品牌折扣
                    var brand = promotion.Brands?.FirstOrDefault(x => x.BrandId == product.BrandId);
                    return brand == null ? (decimal?)null : discount(brand.Discount);
                case "c_d_s_zjzk":// 类别折扣
                    var category = promotion.Categorys?.FirstOrDefault(x => x.CategoryId == product.CategoryId);
                    return category == null ? (decimal?)null : discount(category.Discount);
                case "a_d_s_zjzk":// 全场折扣
                    // Only the first mix rule's discount is used, and it applies to every product.
                    // With no rules, no product is covered.
                    return promotion.MixRules == null || promotion.MixRules.Count == 0 ? (decimal?)null : discount(promotion.MixRules[0].Discount);
                case "cab_d_m_zjzk":// 类别下的品牌折扣
                    // The product's category must be listed, and there must also be a brand entry
                    // that matches both its category and its brand.
                    if (promotion.Categorys == null || !promotion.Categorys.Exists(x => x.CategoryId == product.CategoryId))
                    {
                        return null;
                    }
                    var categoryBrand = promotion.Brands?.FirstOrDefault(x => x.CategoryId == product.CategoryId && x.BrandId == product.BrandId);
                    return categoryBrand == null ? (decimal?)null : discount(categoryBrand.Discount);
            }
            // Any scheme type not listed above prices nothing, so such a scheme yields no detail
            // rows.
            return null;
        }
    }
}
