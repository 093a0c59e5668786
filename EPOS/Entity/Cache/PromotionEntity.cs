/*
 * Bundles one cached promotion: the ticket header with its product, category, brand, mix-rule and
 * blacklist rows; each list stays null until assigned.
 */
using System.Collections.Generic;

namespace EPOS.Entity.Cache
{
    /// <summary>
    /// 缓存的促销方案：单据头及其明细
    /// </summary>
    public class PromotionEntity
    {
        public PromotionTicket Ticket { get; set; }
        public List<PromotionProduct> Products { get; set; }
        public List<PromotionCategory> Categorys { get; set; }
        public List<PromotionBrand> Brands { get; set; }
        public List<PromotionMixRule> MixRules { get; set; }
        public List<PromotionProductBlack> ProductBlacks { get; set; }
    }
}
