/*
 * NPoco row of pos_store_info; DisplayName is computed and not stored.
 */
using NPoco;

namespace EPOS.Entity
{
    /// <summary>
    /// 门店
    /// </summary>
    [TableName("pos_store_info")]
    [PrimaryKey("id", AutoIncrement = false)]
    public class StoreInfo
    {
        public string Id { get; set; }
        public string TenantId { get; set; }
        public string No { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// 下拉显示：[编号]名称
        /// </summary>
        [Ignore]
        public string DisplayName
        {
            // For example, No 001 and Name Main give [001]Main; a null part formats as empty text.
            get { return string.Format("[{0}]{1}", No, Name); }
        }
    }
}
