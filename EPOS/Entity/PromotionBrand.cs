/*
 * NPoco row of pos_promotion_brand for one ticket; Discount is per mille of price, so 900 means
 * paying 900/1000, or 90%.
 */
using NPoco;

namespace EPOS.Entity
{
    /// <summary>
    /// 促销方案的品牌折扣(可限定类别)
    /// </summary>
    [TableName("pos_promotion_brand")]
    [PrimaryKey("id", AutoIncrement = false)]
    public class PromotionBrand
    {
        public string Id { get; set; }
        public string TicketId { get; set; }
        public string BrandId { get; set; }
        public string CategoryId { get; set; }
        /// <summary>
        /// 折扣(千分比)
        /// </summary>
        public decimal Discount { get; set; }
    }
}
