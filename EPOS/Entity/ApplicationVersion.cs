using EPOS.Common.Utils;
using NPoco;

namespace EPOS.Entity
{
    /// <summary>
    /// 程序与数据库版本
    /// </summary>
    [TableName("pos_application_version")]
    [PrimaryKey("id", AutoIncrement = false)]
    public class ApplicationVersion
    {
        public string Id { get; set; }
        public string AppVersion { get; set; }
        public string DbVersion { get; set; }
        // The start-up code never sets it, so a new row is stamped here.
        public string ModifyDate { get; set; } = DateTimeUtils.GetNowFormat();
    }
}
