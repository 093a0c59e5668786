using EPOS.Common.Utils;
using NPoco;

namespace EPOS.Entity
{
    /// <summary>
    /// 开放平台接口授权
    /// </summary>
    [TableName("pos_apis")]
    [PrimaryKey("id", AutoIncrement = false)]
    public class Apis
    {
        // Registration saves new rows without setting an id, so each row takes one here.
        public string Id { get; set; } = IdWorkerUtils.Instance.NextId();
        public string TenantId { get; set; }
        public string ApiType { get; set; }
        public string AppKey { get; set; }
        public string AppSecret { get; set; }
        public string Locale { get; set; }
        public string Format { get; set; }
        public string Client { get; set; }
        public string Version { get; set; }
        public int Routing { get; set; }
        public string Memo { get; set; }
    }
}
