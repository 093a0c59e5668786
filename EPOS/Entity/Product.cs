/*
 * NPoco mapping of pos_product, one row per product record; Id must be set before an insert since
 * AutoIncrement is off, and both dates are stored as text.
 */
using EPOS.Common.Emum;
using NPoco;

namespace EPOS.Entity
{
    /// <summary>
    /// 商品档案
    /// </summary>
    [TableName("pos_product")]
    [PrimaryKey("id", AutoIncrement = false)]
    public class Product
    {
        public string Id { get; set; }
        public string TenantId { get; set; }
        /// <summary>
        /// CategoryId names only the direct category; the ids of every level sit in CategoryPath.
        /// </summary>
        public string CategoryId { get; set; }
        /// <summary>
        /// 类别路径(各级类别ID)
        /// </summary>
        public string CategoryPath { get; set; }
        public int Type { get; set; }
        /// <summary>
        /// No, BarCode and SubNo are independent text fields; this class neither checks them for
        /// uniqueness nor keeps them in step.
        /// </summary>
        public string No { get; set; }
        public string BarCode { get; set; }
        public string SubNo { get; set; }
        public string Name { get; set; }
        public string English { get; set; }
        public string ShortName { get; set; }
        public string BrandId { get; set; }
        /// <summary>
        /// 保质期(天)
        /// </summary>
        public int ValidDays { get; set; }
        public string ProductArea { get; set; }
        /// <summary>
        /// 商品状态(3、4不可销售)
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 收银端可售(1)
        /// </summary>
        public int PosSellFlag { get; set; }
        /// <summary>
        /// 称重商品(1)
        /// </summary>
        public int WeightFlag { get; set; }
        /// <summary>
        /// 称重方式(1计重)
        /// </summary>
        public int WeightWay { get; set; }
        /// <summary>
        /// AllCode is one text field; nothing here splits or validates it.
        /// </summary>
        public string AllCode { get; set; }
        /// <summary>
        /// 创建时间 yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string CreateDate { get; set; }
        /// <summary>
        /// Text like CreateDate; in the fixed yyyy-MM-dd HH:mm:ss form, ordinal string order equals
        /// time order.
        /// </summary>
        public string ModifyDate { get; set; }
        /// <summary>
        /// 服装档案标识
        /// </summary>
        public ColorSizeFlag ColorSizeFlag { get; set; }
        /// <summary>
        /// 扩展信息(JSON，见ProductExtendInfo)
        /// </summary>
        public string ExtendInfo { get; set; }
    }
}
