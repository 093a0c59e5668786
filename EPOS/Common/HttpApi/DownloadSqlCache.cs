/*
 * Holds one queued statement and its values, set once in the constructor, where Parameters[i]
 * binds placeholder @i.
 */
namespace EPOS.Common.HttpApi
{
    /// <summary>
    /// 下载数据待写入的一条SQL及其参数(@0, @1 ...)
    /// </summary>
    public class DownloadSqlCache
    {
        public DownloadSqlCache(string sql, object[] parameters)
        {
            Sql = sql;
            Parameters = parameters;
        }

        public string Sql { get; private set; }

        public object[] Parameters { get; private set; }
    }
}
