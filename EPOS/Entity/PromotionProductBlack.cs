/*
 * NPoco row of pos_promotion_product_black; TicketId names the promotion and SpecId the spec it
 * leaves out.
 */
using NPoco;

namespace EPOS.Entity
{
    /// <summary>
    /// 促销方案排除的商品(黑名单)
    /// </summary>
    [TableName("pos_promotion_product_black")]
    [PrimaryKey("id", AutoIncrement = false)]
    public class PromotionProductBlack
    {
        public string Id { get; set; }
        public string TicketId { get; set; }
        public string SpecId { get; set; }
    }
}
