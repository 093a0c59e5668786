/*
 * Runs every queued download statement with its parameters on one connection inside one
 * transaction, letting any exception propagate. Enumerating a ConcurrentQueue dequeues nothing, so
 * the caller's queue still holds the statements afterwards.
 */
using System.Collections.Concurrent;
using EPOS.Common.HttpApi;

namespace EPOS.Common.Utils
{
    public static partial class SqliteUtils
    {
        /// <summary>
        /// 在一个事务中执行下载缓存的全部SQL(带参数)，任一条失败则回滚并抛出异常
        /// </summary>
        public static bool ExecuteTransaction(ConcurrentQueue<DownloadSqlCache> sqls)
        {
            using (var db = Global.Instance.OpenDataBase)
            using (var transaction = db.GetTransaction())
            {
                foreach (var cache in sqls)
                {
                    db.Execute(cache.Sql, cache.Parameters);
                }
                transaction.Complete();
            }
            return true;
        }
    }
}
