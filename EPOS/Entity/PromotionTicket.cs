using NPoco;

namespace EPOS.Entity
{
    /// <summary>
    /// 促销方案(单据头)
    /// </summary>
    [TableName("pos_promotion_ticket")]
    [PrimaryKey("id", AutoIncrement = false)]
    public class PromotionTicket
    {
        public string Id { get; set; }
        /// <summary>
        /// 方案编号
        /// </summary>
        public string Sn { get; set; }
        /// <summary>
        /// 促销类型，如 p_d_s_zjzk、p_t_s_zjtj
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 0：不限；1：仅会员
        /// </summary>
        public int OnlyMemberFlag { get; set; }
        /// <summary>
        /// yyyy-MM-dd
        /// </summary>
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        /// <summary>
        /// HH:mm[:ss]
        /// </summary>
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        /// <summary>
        /// M：每月；W：每周；N：不限
        /// </summary>
        public string DayType { get; set; }
        /// <summary>
        /// 每月的日(逗号分隔)
        /// </summary>
        public string ValidMonth { get; set; }
        /// <summary>
        /// 每周的日，1-7(逗号分隔)
        /// </summary>
        public string ValidWeek { get; set; }
        /// <summary>
        /// 档期编号
        /// </summary>
        public string ScheduleSn { get; set; }

        /// <summary>
        /// 有效期说明：开始日期~结束日期
        /// </summary>
        [Ignore]
        public string ValidDateDesc
        {
            get { return string.Format("{0}~{1}", StartDate, EndDate); }
        }
    }
}
