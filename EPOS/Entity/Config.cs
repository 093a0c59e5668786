/*
 * NPoco row of pos_config holding one setting as Group, Keys and Values text for a tenant; Id must
 * be supplied before an insert.
 */
using NPoco;

namespace EPOS.Entity
{
    /// <summary>
    /// 本地配置
    /// </summary>
    [TableName("pos_config")]
    [PrimaryKey("id", AutoIncrement = false)]
    public class Config
    {
        public string Id { get; set; }
        public string TenantId { get; set; }
        public string Group { get; set; }
        public string Keys { get; set; }
        public string Values { get; set; }
    }
}
