/*
 * Part of MainForm that fills the label grid from an adjust-price ticket, a purchase-receipt
 * ticket, or the store's current promotions. Each handler loads the store's product list through
 * StoreProductUtils, picks the matching products, gets stock or quantity for them, and runs
 * CalculatePromotionProducts. It then adds rows with AddProduct2Grid and finishes with
 * ResetEmptyRow. CalculatePromotionProducts reads the cached promotions and keeps those that
 * CheckPromotionDate accepts for the date in dateTimeInput1. It writes SpecialPrice and
 * SpecialPriceLimitDateDesc straight onto the product objects it is given, so the callers' later
 * lookups see those values.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using System.Dynamic;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Keyboard;
using DevComponents.Editors.DateTimeAdv;

using EPOS.Common;
using EPOS.Common.DB;
using EPOS.Common.Utils;
using EPOS.Common.XmlTools;
using EPOS.Common.Extension;
using EPOS.Core.Socket;
using EPOS.Common.Sync;
using EPOS.Common.Setting;
using EPOS.Common.Forms;
using EPOS.Core.Task;

using EPOS.Entity;
using EPOS.Entity.BLL;
using EPOS.Entity.Sale;
using EPOS.Entity.Request;
using EPOS.Entity.Query;
using EPOS.Entity.Download;
using EPOS.Entity.AdjustPrice;
using EPOS.Entity.DataProcess;
using EPOS.Entity.Cache;

using LabelPrinterV3.Forms;

using NLog;
using ZXing;
using ZXing.QrCode;

using Newtonsoft.Json;

namespace LabelPrinterV3
{
    public partial class MainForm : BaseForm
    {
        private void BtnAdjustPriceTicket_Click(object sender, EventArgs e)
        {
            // The dialog invokes this callback with its selection, and all grid work happens
            // inside it.
            Action<TransparentEventArgs> unknow = args =>
            {
                // The cast gives null when Data is not this exact tuple type, and the callback
                // then does nothing, with no message.
                var data = args.Data as Tuple<AdjustPriceTicketResponse, List<AdjustPriceTicketDetailResponse>>;
                if (data != null)
                {
                    var ticket = data.Item1;
                    var list = data.Item2;

                    // Item1 reports success and Item3 holds the store's products; Item2 is not
                    // used here.
                    var result = LabelPrinterV3.Utils.StoreProductUtils.Instance.GetStoreProductList(selectedStoreId);
                    if (!result.Item1)
                    {
                        ShowToastNotify(this, "获取商品失败");
                        return;
                    }

                    var products = result.Item3;
                    var newProducts = new List<ProductExt>();
                    foreach (var detail in list)
                    {
                        // Only the first product with the detail's SpecId is taken. Details with
                        // no match are skipped here and reported in the second loop.
                        var product = products.FirstOrDefault(x => x.SpecId == detail.SpecId);
                        if (product != null) newProducts.Add(product);
                    }

                    // GetStockQuantity is given only the matched products, not the whole store
                    // list.
                    GetStockQuantity(newProducts);
                    // The returned list is discarded. Its effect is the SpecialPrice written onto
                    // these same objects, which products also holds, so the second loop finds them
                    // already priced. Blacklisted entries are removed only from newProducts, so
                    // the second loop still adds those products.
                    CalculatePromotionProducts(newProducts, selectedStoreId);

                    // Empty pieces are dropped, so "vipPrice,,vipPrice3" gives two entries.
                    var types = ticket.Type.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    foreach (var detail in list)
                    {
                        var product = products.FirstOrDefault(x => x.SpecId == detail.SpecId);
                        if (product != null)
                        {
                            // New prices go onto the result of ObjectUtils.Copy. The entry in
                            // products keeps its stored prices together with the promotion values
                            // set above.
                            var copy = ObjectUtils.Copy<ProductExt>(product);
                            // SalePrice is tested as a substring of the raw Type string. The VIP
                            // levels are matched as whole entries of types, so an entry
                            // "vipPrice2" does not trigger the VipPrice branch. Example: Type
                            // "vipPrice,vipPrice3" updates VipPrice and VipPrice3 and leaves
                            // SalePrice as stored.
                            if (ticket.Type.Contains("salePrice"))
                            {
                                copy.SalePrice = detail.NewSalePrice;
                            }
                            if (types.Contains("vipPrice"))
                            {
                                copy.VipPrice = detail.NewVipPrice;
                            }
                            if (types.Contains("vipPrice2"))
                            {
                                copy.VipPrice2 = detail.NewVipPrice2;
                            }
                            if (types.Contains("vipPrice3"))
                            {
                                copy.VipPrice3 = detail.NewVipPrice3;
                            }
                            if (types.Contains("vipPrice4"))
                            {
                                copy.VipPrice4 = detail.NewVipPrice4;
                            }
                            // One call is made per detail, so a SpecId that appears twice in the
                            // ticket is added twice.
                            AddProduct2Grid(copy, 1);
                        }
                        else
                        {
                            // The toast names the product by number and name and asks for the
                            // local master data to be updated. The loop then continues with the
                            // next detail.
                            ShowToastNotify(this, string.Format("[{0}]{1}不存在，请更新本地基础档案数据", detail.ProductNo, detail.ProductName));
                        }
                    }
                    // Runs once, after all rows are added, and only when the callback received a
                    // tuple.
                    ResetEmptyRow();
                }
            };

            // The dialog gets the store id and the callback. The using block disposes it once the
            // modal ShowDialog returns.
            using (var frm = new SelectAdjustPriceOrder(selectedStoreId, unknow))
            {
                frm.ShowDialog();
            }
        }

        private void BtnPurchaseReceiptTicket_Click(object sender, EventArgs e)
        {
            // The callback follows the same steps as the adjust-price handler, but takes quantity
            // from the receipt instead of new prices.
            using (var frm = new PurchaseReceiptOrder(args =>
            {
                var data = args.Data as Tuple<PurchaseReceiptTicketResponse, List<PurchaseReceiptTicketDetailResponse>>;
                if (data != null)
                {
                    var ticket = data.Item1;
                    var list = data.Item2;
                    // When loading the store's products fails, the handler shows a toast and adds
                    // nothing.
                    var result = LabelPrinterV3.Utils.StoreProductUtils.Instance.GetStoreProductList(selectedStoreId);
                    if (!result.Item1)
                    {
                        ShowToastNotify(this, "获取商品失败");
                        return;
                    }

                    var products = result.Item3;
                    var newProducts = new List<ProductExt>();
                    foreach (var detail in list)
                    {
                        var product = products.FirstOrDefault(x => x.SpecId == detail.SpecId);
                        // With the checkbox ticked, StockQuantity on the shared product object is
                        // overwritten with the received quantity. When a SpecId repeats, the last
                        // detail's quantity wins, and the product is added to newProducts once per
                        // detail.
                        if (product != null && cbxSelectTicketQuantity.Checked)
                        {
                            product.StockQuantity = detail.ReceiveQuantity;
                        }
                        if (product != null) newProducts.Add(product);
                    }
                    // Stock is only looked up when receipt quantities are not used, so a ticked
                    // box keeps ReceiveQuantity from being replaced.
                    if (!cbxSelectTicketQuantity.Checked)
                    {
                        GetStockQuantity(newProducts);
                    }
                    // Promotion prices are set on the same objects that the second loop copies
                    // from.
                    CalculatePromotionProducts(newProducts, selectedStoreId);
                    foreach (var detail in list)
                    {
                        var product = products.FirstOrDefault(x => x.SpecId == detail.SpecId);
                        if (product != null)
                        {
                            // No price field is changed, so the copy carries the stored prices
                            // plus any SpecialPrice and quantity set above.
                            var copy = ObjectUtils.Copy<ProductExt>(product);
                            AddProduct2Grid(copy, 1);
                        }
                        else
                        {
                            ShowToastNotify(this, string.Format("[{0}]{1}不存在，请更新本地基础档案数据", detail.ProductNo, detail.ProductName));
                        }
                    }
                    // Called once after the loop, as in the adjust-price handler.
                    ResetEmptyRow();
                }
            }))
            {
                // Modal, so the callback's grid changes are done before the dialog is disposed.
                frm.ShowDialog();
            }
        }

        private void BtnPromotion_Click(object sender, EventArgs e)
        {
            // Loads the full product list of the selected store. When that fails, the handler
            // shows a toast and stops.
            var result = LabelPrinterV3.Utils.StoreProductUtils.Instance.GetStoreProductList(selectedStoreId);
            if (!result.Item1)
            {
                ShowToastNotify(this, "获取商品失败");
                return;
            }

            var products = result.Item3;
            // The whole store list is passed, so blacklisted products are removed from it. The
            // result holds only products that received a special price.
            var promotionProducts = CalculatePromotionProducts(products, selectedStoreId);
            // This is also the path when the selected store is not the logged-in store, because
            // CalculatePromotionProducts then returns an empty list.
            if (promotionProducts.Count == 0)
            {
                ShowToastNotify(this, "暂无特价商品");
                return;
            }

            // Stock is looked up only for the promoted products, after pricing.
            GetStockQuantity(promotionProducts);
            foreach (var product in promotionProducts)
            {
                // The product objects themselves go to the grid, not copies as in the ticket
                // handlers.
                AddProduct2Grid(product, 1);
            }
            ResetEmptyRow();
        }

        /// <summary>
        /// Returns the products that got a promotion price and writes that price onto the given
        /// objects. It also removes blacklisted products from productList, so callers must expect
        /// their list to shrink.
        /// </summary>
        private List<ProductExt> CalculatePromotionProducts(List<ProductExt> productList, string storeId)
        {
            // Filled with the same instances as productList, in order of each product's first
            // promotion hit.
            var specialProducts = new List<ProductExt>();
            try
            {
                // Promotions are applied only for the logged-in store. For any other store the
                // list comes back empty and no product is changed.
                if (storeId != Global.Instance.Authc.StoreId)
                {
                    return specialProducts;
                }

                // Promotions come from the local cache, not from a request. A null or empty cache
                // gives an empty result.
                var promotions = DataCacheManager.GetCacheList<PromotionEntity>(DataCacheEnum.PROMOTION, false);
                if (promotions != null && promotions.Count > 0)
                {
                    foreach (var promotionEntity in promotions)
                    {
                        var ticket = promotionEntity.Ticket;
                        // Validity is judged against the date and time chosen in dateTimeInput1,
                        // not the current clock.
                        var activityDate = this.dateTimeInput1.Value;
                        if (CheckPromotionDate(ticket, activityDate))
                        {
                            // 有效期内，处理
                            var productBlacks = promotionEntity.ProductBlacks;
                            // 删除黑名单商品
                            if (productBlacks != null && productBlacks.Count > 0)
                            {
                                // Each blacklisted SpecId removes its first match from the
                                // caller's list. Because the list is shared by every promotion
                                // processed after this one, the product is left out of all later
                                // promotions. A product already put into specialProducts by an
                                // earlier promotion stays there with its price.
                                foreach (var black in productBlacks)
                                {
                                    if (productList.Exists(x => x.SpecId == black.SpecId))
                                    {
                                        productList.Remove(productList.FirstOrDefault(x => x.SpecId == black.SpecId));
                                    }
                                }
                            }

                            var products = promotionEntity.Products;
                            var mixRules = promotionEntity.MixRules;
                            var categorys = promotionEntity.Categorys;
                            var brands = promotionEntity.Brands;
                            // Ticket types not listed leave products untouched. Each branch
                            // computes a price, raises it to MinPrice when lower, and keeps the
                            // lowest price per SpecId.
                            switch (ticket.Type)
                            {
                                case "p_d_s_zjzk":// 单个商品折扣现价，指定专柜
                                    if (products != null && products.Count != 0)
                                    {
                                        foreach (var pro in products)
                                        {
                                            var product = productList.FirstOrDefault(x => x.SpecId == pro.SpecId);
                                            if (product != null)
                                            {
                                                // Discount is in thousandths: Discount 850 on
                                                // SalePrice 20.00 gives 17.000, and 1000 leaves the
                                                // price unchanged. The 1000.0M literal keeps the sum
                                                // in decimal.
                                                var discountPrice = pro.Discount / 1000.0M * product.SalePrice;
                                                // The floor is MinPrice: with MinPrice 18.00, the
                                                // 17.000 above becomes 18.00.
                                                if (discountPrice < product.MinPrice)
                                                {
                                                    discountPrice = product.MinPrice;
                                                }

                                                // Entries of specialProducts are the productList
                                                // objects, so a match here is the product itself,
                                                // already priced by an earlier promotion or entry.
                                                var copy = specialProducts.FirstOrDefault(x => x.SpecId == product.SpecId);
                                                if (copy != null)
                                                {
                                                    // Only a strictly lower price replaces the stored
                                                    // one, along with its ticket's ValidDateDesc. An
                                                    // equal price keeps the earlier ticket's
                                                    // description.
                                                    if (copy.SpecialPrice > discountPrice)
                                                    {
                                                        copy.SpecialPrice = discountPrice;
                                                        copy.SpecialPriceLimitDateDesc = ticket.ValidDateDesc;
                                                    }
                                                }
                                                else
                                                {
                                                    // The first hit writes straight onto the caller's
                                                    // product object, which is how the ticket handlers
                                                    // see the price without using the return value.
                                                    product.SpecialPrice = discountPrice;
                                                    product.SpecialPriceLimitDateDesc = ticket.ValidDateDesc;
                                                    specialProducts.Add(product);
                                                }
                                            }
                                        }
                                    }
                                    break;

                                case "b_d_s_zjzk":// 指定商品指定品牌专柜折扣
                                    if (brands != null && brands.Count != 0)
                                    {
                                        foreach (var bra in brands)
                                        {
                                            // Every remaining product with this BrandId is priced.
                                            // A product hit by several brand entries keeps the
                                            // lowest result.
                                            var filterProductList = productList.FindAll(x => x.BrandId == bra.BrandId);
                                            if (filterProductList != null && filterProductList.Count > 0)
                                            {
                                                foreach (var product in filterProductList)
                                                {
                                                    // 计算折扣后的价格
                                                    var discountPrice = bra.Discount / 1000.0M * product.SalePrice;
                                                    if (discountPrice < product.MinPrice)
                                                    {
                                                        // 少于保底价，取保底价
                                                        discountPrice = product.MinPrice;
                                                    }

                                                    var copy = specialProducts.FirstOrDefault(x => x.SpecId == product.SpecId);
                                                    if (copy != null)
                                                    {
                                                        if (copy.SpecialPrice > discountPrice)
                                                        {
                                                            copy.SpecialPrice = discountPrice;
                                                            copy.SpecialPriceLimitDateDesc = ticket.ValidDateDesc;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        product.SpecialPrice = discountPrice;
                                                        product.SpecialPriceLimitDateDesc = ticket.ValidDateDesc;
                                                        specialProducts.Add(product);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;

                                case "c_d_s_zjzk":// 指定商品大类专柜折扣
                                    if (categorys != null && categorys.Count != 0)
                                    {
                                        foreach (var cate in categorys)
                                        {
                                            // Same as the brand branch, keyed by CategoryId, with
                                            // the discount taken from the category entry.
                                            var filterProductList = productList.FindAll(x => x.CategoryId == cate.CategoryId);
                                            if (filterProductList != null && filterProductList.Count > 0)
                                            {
                                                foreach (var product in filterProductList)
                                                {
                                                    // 计算折扣后的价格
                                                    var discountPrice = cate.Discount / 1000.0M * product.SalePrice;
                                                    if (discountPrice < product.MinPrice)
                                                    {
                                                        // 少于保底价，取保底价
                                                        discountPrice = product.MinPrice;
                                                    }

                                                    var copy = specialProducts.FirstOrDefault(x => x.SpecId == product.SpecId);
                                                    if (copy != null)
                                                    {
                                                        if (copy.SpecialPrice > discountPrice)
                                                        {
                                                            copy.SpecialPrice = discountPrice;
                                                            copy.SpecialPriceLimitDateDesc = ticket.ValidDateDesc;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        product.SpecialPrice = discountPrice;
                                                        product.SpecialPriceLimitDateDesc = ticket.ValidDateDesc;
                                                        specialProducts.Add(product);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;

                                case "a_d_s_zjzk":// 全场商品折扣现价
                                    if (mixRules != null && mixRules.Count != 0)
                                    {
                                        // Only the first mix rule's Discount is read. It applies
                                        // to every product still in productList, so each of them
                                        // becomes a special product unless an earlier promotion
                                        // already gave it a lower price.
                                        var discount = mixRules[0].Discount;
                                        foreach (var product in productList)
                                        {
                                            // 计算折扣后的价格
                                            var discountPrice = discount / 1000.0M * product.SalePrice;
                                            if (discountPrice < product.MinPrice)
                                            {
                                                // 少于保底价，取保底价
                                                discountPrice = product.MinPrice;
                                            }

                                            var copy = specialProducts.FirstOrDefault(x => x.SpecId == product.SpecId);
                                            if (copy != null)
                                            {
                                                if (copy.SpecialPrice > discountPrice)
                                                {
                                                    copy.SpecialPrice = discountPrice;
                                                    copy.SpecialPriceLimitDateDesc = ticket.ValidDateDesc;
                                                }
                                            }
                                            else
                                            {
                                                product.SpecialPrice = discountPrice;
                                                product.SpecialPriceLimitDateDesc = ticket.ValidDateDesc;
                                                specialProducts.Add(product);
                                            }
                                        }
                                    }
                                    break;

                                case "p_t_s_zjtj":// 单品特价
                                    if (products != null && products.Count != 0)
                                    {
                                        foreach (var pro in products)
                                        {
                                            var product = productList.FirstOrDefault(x => x.SpecId == pro.SpecId);
                                            if (product != null)
                                            {
                                                // A fixed price, not a discount, that is still
                                                // raised to MinPrice when lower. Example:
                                                // SpecialPrice 9.90 with MinPrice 10.00 gives 10.00.
                                                var discountPrice = pro.SpecialPrice;
                                                if (discountPrice < product.MinPrice)
                                                {
                                                    discountPrice = product.MinPrice;
                                                }

                                                var copy = specialProducts.FirstOrDefault(x => x.SpecId == product.SpecId);
                                                if (copy != null)
                                                {
                                                    if (copy.SpecialPrice > discountPrice)
                                                    {
                                                        copy.SpecialPrice = discountPrice;
                                                        copy.SpecialPriceLimitDateDesc = ticket.ValidDateDesc;
                                                    }
                                                }
                                                else
                                                {
                                                    product.SpecialPrice = discountPrice;
                                                    product.SpecialPriceLimitDateDesc = ticket.ValidDateDesc;
                                                    specialProducts.Add(product);
                                                }
                                            }
                                        }
                                    }
                                    break;

                                case "cab_d_m_zjzk":// 指定专柜小类折扣
                                    if (categorys != null && categorys.Count != 0)
                                    {
                                        foreach (var cate in categorys)
                                        {
                                            var filterProductList = productList.FindAll(x => x.CategoryId == cate.CategoryId);
                                            // Needs both categories and brands. A category with no
                                            // products in the list, or a promotion without brands,
                                            // prices nothing.
                                            if (filterProductList != null && filterProductList.Count > 0 && brands != null && brands.Count != 0)
                                            {
                                                // Brand entries belong to a category. Only those
                                                // whose CategoryId equals this category are used for
                                                // its products.
                                                var filterBrandList = brands.FindAll(x => x.CategoryId == cate.CategoryId);
                                                foreach (var product in filterProductList)
                                                {
                                                    // A product counts only if its brand has an entry
                                                    // under its own category. Example: entries (A, B1,
                                                    // 900) and (A, B2, 800) price a category A, brand B2
                                                    // product at 0.8 of SalePrice and leave a brand B3
                                                    // product alone.
                                                    var brand = filterBrandList.FirstOrDefault(x => x.BrandId == product.BrandId);
                                                    if (brand != null)
                                                    {
                                                        // 计算折扣后的价格
                                                        var discountPrice = brand.Discount / 1000.0M * product.SalePrice;
                                                        if (discountPrice < product.MinPrice)
                                                        {
                                                            // 少于保底价，取保底价
                                                            discountPrice = product.MinPrice;
                                                        }

                                                        var copy = specialProducts.FirstOrDefault(x => x.SpecId == product.SpecId);
                                                        if (copy != null)
                                                        {
                                                            if (copy.SpecialPrice > discountPrice)
                                                            {
                                                                copy.SpecialPrice = discountPrice;
                                                                copy.SpecialPriceLimitDateDesc = ticket.ValidDateDesc;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            product.SpecialPrice = discountPrice;
                                                            product.SpecialPriceLimitDateDesc = ticket.ValidDateDesc;
                                                            specialProducts.Add(product);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including date strings that Convert.ToDateTime cannot parse in
                // CheckPromotionDate, is logged. The list built so far is returned, and prices
                // already written stay on the products.
                logger.Error(ex, "计算促销特价商品时发生异常");
            }
            // Empty when the store differs, no promotion is valid, or nothing matched.
            return specialProducts;
        }

        /// <summary>
        /// Returns true only when the ticket passes, in order, the member flag, the date range, the
        /// time-of-day window and the day rule. The first failing check returns false.
        /// </summary>
        private static bool CheckPromotionDate(PromotionTicket ticket, DateTime compareTime)
        {
            // 0：不限；1：仅会员
            if (ticket.OnlyMemberFlag == 1)
            {
                // Member-only promotions never count for label prices here.
                return false;
            }

            var activityDate = compareTime;
            // StartTime later than EndTime marks a window that runs past midnight. The range then
            // reaches the day after EndDate at EndTime, so the last night's hours after midnight
            // still count.
            if (ticket.StartTime.CompareTo(ticket.EndTime) > 0)
            {
                // Example: with EndTime 02:00, a moment at 01:30 on the day after EndDate passes
                // this check, and 02:30 that day fails.
                var startDate = Convert.ToDateTime(string.Format("{0} 00:00:00", ticket.StartDate));
                var endDate = Convert.ToDateTime(string.Format("{0} {1}", ticket.EndDate, ticket.EndTime));
                var rangeEndDate = endDate.AddDays(1);
                if (activityDate.CompareTo(startDate) < 0 || activityDate.CompareTo(rangeEndDate) > 0)
                {
                    return false;
                }
            }
            else
            {
                // A same-day window covers StartDate from 00:00:00 through EndDate at 23:59:59,
                // with both ends included.
                var startDate = Convert.ToDateTime(string.Format("{0} 00:00:00", ticket.StartDate));
                var endDate = Convert.ToDateTime(string.Format("{0} 23:59:59", ticket.EndDate));
                if (activityDate.CompareTo(startDate) < 0 || activityDate.CompareTo(endDate) > 0)
                {
                    return false;
                }
            }

            if (ticket.StartTime.CompareTo(ticket.EndTime) > 0)
            {
                // The overnight window is open from StartTime to midnight and from midnight to
                // EndTime on the activity date, so only the gap between EndTime and StartTime
                // fails. Example: with 22:00 to 02:00, both 23:30 and 01:30 pass, 12:00 fails.
                var startDate = Convert.ToDateTime(string.Format("{0} {1}", activityDate.ToString("yyyy-MM-dd"), ticket.StartTime));
                var endDate = Convert.ToDateTime(string.Format("{0} {1}", activityDate.ToString("yyyy-MM-dd"), ticket.EndTime));
                if (activityDate.CompareTo(startDate) < 0 && activityDate.CompareTo(endDate) > 0)
                {
                    return false;
                }
            }
            else
            {
                // Both ends are inclusive. With 09:00 to 21:00, 21:00:00 passes and 21:00:01
                // fails.
                var startDate = Convert.ToDateTime(string.Format("{0} {1}", activityDate.ToString("yyyy-MM-dd"), ticket.StartTime));
                var endDate = Convert.ToDateTime(string.Format("{0} {1}", activityDate.ToString("yyyy-MM-dd"), ticket.EndTime));
                if (activityDate.CompareTo(startDate) < 0 || activityDate.CompareTo(endDate) > 0)
                {
                    return false;
                }
            }

            // DayType limits which days within the range count: "M" for days of the month, "W" for
            // weekdays.
            var dayType = ticket.DayType;
            switch (dayType)
            {
                case "M":
                    var month = ticket.ValidMonth;
                    // A monthly ticket with no day list is logged and treated as invalid, not as
                    // valid every day.
                    if (string.IsNullOrEmpty(month))
                    {
                        logger.Error("促销档期<{0}>方案<{1}>未设置每月值，无效促销", ticket.ScheduleSn, ticket.Sn);
                        return false;
                    }
                    else
                    {
                        // ValidMonth is a comma list of days compared as text with Day, which has
                        // no leading zero. "1,15" passes on the 15th, and an entry "05" never
                        // matches the 5th.
                        var dayInMonth = month.Split(new char[] { ',' });
                        var currentDate = activityDate.Day;
                        if (!dayInMonth.Contains(currentDate.ToString()))
                        {
                            return false;
                        }
                    }
                    break;
                case "W":
                    var week = ticket.ValidWeek;
                    // A weekly ticket with no weekday list is logged and treated as invalid.
                    if (string.IsNullOrEmpty(week))
                    {
                        logger.Error("促销档期<{0}>方案<{1}>未设置每周值，无效促销", ticket.ScheduleSn, ticket.Sn);
                        return false;
                    }
                    else
                    {
                        // The "d" format gives Sunday 0 through Saturday 6. Mapping Sunday to 7
                        // makes ValidWeek use Monday 1 through Sunday 7, so "6,7" means Saturday
                        // and Sunday.
                        var weekday = Convert.ToInt32(activityDate.DayOfWeek.ToString("d"));
                        if (weekday == 0)
                        {
                            weekday = 7;
                        }
                        var dayInWeek = week.Split(new char[] { ',' });
                        if (!dayInWeek.Contains(weekday.ToString()))
                        {
                            return false;
                        }
                    }
                    break;
                // "N" and any unknown DayType add no day limit, so earlier checks alone decide.
                case "N":
                    break;
                default:
                    break;
            }

            // Reached only when every check above passed.
            return true;
        }
    }
}
