/*
 * NPoco row of pos_promotion_mix_rule tied by TicketId; a Discount of 800 per mille means paying
 * 80% of the price.
 */
using NPoco;

namespace EPOS.Entity
{
    /// <summary>
    /// 促销方案的全场折扣规则
    /// </summary>
    [TableName("pos_promotion_mix_rule")]
    [PrimaryKey("id", AutoIncrement = false)]
    public class PromotionMixRule
    {
        public string Id { get; set; }
        public string TicketId { get; set; }
        /// <summary>
        /// 折扣(千分比)
        /// </summary>
        public decimal Discount { get; set; }
    }
}
