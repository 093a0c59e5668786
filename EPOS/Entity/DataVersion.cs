/*
 * NPoco row of pos_data_version; DataType, Version and CreateDate are plain text, so this class
 * enforces no format or ordering.
 */
using NPoco;

namespace EPOS.Entity
{
    /// <summary>
    /// 本地已同步的数据版本
    /// </summary>
    [TableName("pos_data_version")]
    [PrimaryKey("id", AutoIncrement = false)]
    public class DataVersion
    {
        public string Id { get; set; }
        public string TenantId { get; set; }
        public string DataType { get; set; }
        public string Version { get; set; }
        public string CreateDate { get; set; }
    }
}
