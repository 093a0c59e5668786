/*
 * NPoco row of pos_worker mapping only the id and the worker's No.
 */
using NPoco;

namespace EPOS.Entity
{
    /// <summary>
    /// 员工
    /// </summary>
    [TableName("pos_worker")]
    [PrimaryKey("id", AutoIncrement = false)]
    public class Worker
    {
        public string Id { get; set; }
        public string No { get; set; }
    }
}
