/*
 * NPoco row of pos_promotion_category tied to its ticket by TicketId; a per-mille Discount of 1000
 * leaves the price unchanged.
 */
using NPoco;

namespace EPOS.Entity
{
    /// <summary>
    /// 促销方案的类别折扣
    /// </summary>
    [TableName("pos_promotion_category")]
    [PrimaryKey("id", AutoIncrement = false)]
    public class PromotionCategory
    {
        public string Id { get; set; }
        public string TicketId { get; set; }
        public string CategoryId { get; set; }
        /// <summary>
        /// 折扣(千分比)
        /// </summary>
        public decimal Discount { get; set; }
    }
}
