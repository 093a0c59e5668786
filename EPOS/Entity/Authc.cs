/*
 * Maps the registration record onto pos_authc through NPoco; since AutoIncrement is off, Id must
 * be set before an insert.
 */
using NPoco;

namespace EPOS.Entity
{
    /// <summary>
    /// 注册信息
    /// </summary>
    [TableName("pos_authc")]
    [PrimaryKey("id", AutoIncrement = false)]
    public class Authc
    {
        public string Id { get; set; }
        public string TenantId { get; set; }
        public string StoreId { get; set; }
        public string StoreName { get; set; }
        public string StoreNo { get; set; }
        public string PosId { get; set; }
        public string PosNo { get; set; }
        public string DiskSerialNumber { get; set; }
        public string CpuSerialNumber { get; set; }
        /// <summary>
        /// Spelled CompterName; renaming the property changes which column NPoco maps it to.
        /// </summary>
        public string CompterName { get; set; }
        public string MacAddress { get; set; }
    }
}
