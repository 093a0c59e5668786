using NPoco;

namespace EPOS.Entity
{
    /// <summary>
    /// 促销方案的商品(折扣或特价)
    /// </summary>
    [TableName("pos_promotion_product")]
    [PrimaryKey("id", AutoIncrement = false)]
    public class PromotionProduct
    {
        public string Id { get; set; }
        public string TicketId { get; set; }
        public string SpecId { get; set; }
        /// <summary>
        /// 折扣(千分比，850 即 85 折)
        /// </summary>
        public decimal Discount { get; set; }
        /// <summary>
        /// 特价
        /// </summary>
        public decimal SpecialPrice { get; set; }
    }
}
