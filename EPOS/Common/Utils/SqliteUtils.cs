/*
 * Static helpers that each open their own connection through Global.Instance.OpenDataBase and
 * dispose it when done. They run a single statement, fill a query into a DataSet, or run a batch
 * in one transaction. No errors are caught, so callers see the exception, and the bool results are
 * true whenever a call returns.
 */
using System.Collections.Concurrent;
using System.Data;
using Mono.Data.Sqlite;

namespace EPOS.Common.Utils
{
    /// <summary>
    /// 本地SQLite数据库的直接SQL操作
    /// </summary>
    public static partial class SqliteUtils
    {
        /// <summary>
        /// 执行一条SQL，出错时抛出异常
        /// </summary>
        public static bool Execute(string sql)
        {
            using (var db = Global.Instance.OpenDataBase)
            {
                db.Execute(sql);
            }
            return true;
        }

        /// <summary>
        /// 查询到DataSet，结果表名为tableName
        /// </summary>
        public static DataSet Query(string sql, string tableName)
        {
            // The adapter runs the command on the database's own connection. Fill opens that
            // connection if needed and names the result table tableName, so callers read
            // ds.Tables[tableName].
            var ds = new DataSet();
            using (var db = Global.Instance.OpenDataBase)
            using (var command = (SqliteCommand)db.Connection.CreateCommand())
            using (var adapter = new SqliteDataAdapter(command))
            {
                command.CommandText = sql;
                adapter.Fill(ds, tableName);
            }
            return ds;
        }

        /// <summary>
        /// 在一个事务中执行全部SQL，任一条失败则回滚并抛出异常
        /// </summary>
        public static bool ExecuteTransaction(ConcurrentQueue<string> sqls)
        {
            using (var db = Global.Instance.OpenDataBase)
            using (var transaction = db.GetTransaction())
            {
                // Statements run in queue order; the first one that throws stops the loop before
                // Complete is reached.
                foreach (var sql in sqls)
                {
                    db.Execute(sql);
                }
                transaction.Complete();
            }
            return true;
        }
    }
}
