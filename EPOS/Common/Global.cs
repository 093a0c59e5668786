/*
 * Holds the process-wide context for the EPOS code through a single Global instance: the path to
 * the local SQLite file, a factory for connections, the registration record, and a two-level cache
 * of configuration values. Registration is loaded on first read. Configuration is loaded only when
 * ReloadConfig runs, so GetConfigValue returns null until then. The other partial parts of Global
 * build on OpenDataBase and Authc.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EPOS.Entity;
using Mono.Data.Sqlite;
using NLog;
using NPoco;

namespace EPOS.Common
{
    /// <summary>
    /// 全局上下文：本地数据库、注册信息、配置缓存
    /// </summary>
    public partial class Global
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        private static readonly Global _instance = new Global();

        public static Global Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 数据目录，相对程序目录(也可为绝对路径)
        /// </summary>
        public static string DataDir { get; set; } = "assistant_data";

        /// <summary>
        /// 本地数据库文件 estore.s3db 的完整路径
        /// </summary>
        public static string DataBaseFile
        {
            // The path is computed on each read, so a change to DataDir affects later connections.
            // An absolute DataDir replaces the program directory in Path.Combine.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DataDir, "estore.s3db"); }
        }

        /// <summary>
        /// 数据库写操作的全局锁
        /// </summary>
        public object SyncLock { get; } = new object();

        public bool Online { get; set; }

        public bool Restart { get; set; }

        public string Theme { get; set; } = "default";

        public Worker Worker { get; set; } = new Worker();

        /// <summary>
        /// 每次读取都打开一个新的数据库连接，由调用方释放
        /// </summary>
        public Database OpenDataBase
        {
            get
            {
                // Each read builds and opens a new connection, so the caller must dispose it, as
                // the using blocks in this code do.
                var connectionString = string.Format("Data Source={0};Version=3;", DataBaseFile);
                var db = new Database(connectionString, DatabaseType.SQLite, SqliteFactory.Instance);
                db.OpenSharedConnection();
                return db;
            }
        }

        private Authc _authc;

        /// <summary>
        /// 注册信息(pos_authc)，未注册时为空对象
        /// </summary>
        public Authc Authc
        {
            get
            {
                if (_authc == null)
                {
                    InitAuthc();
                }
                return _authc;
            }
        }

        public void InitAuthc()
        {
            using (var db = OpenDataBase)
            {
                // An empty registration table yields a blank Authc, so the getter does not query
                // again. Call InitAuthc to reload.
                _authc = db.Query<Authc>().FirstOrDefault() ?? new Authc();
            }
        }

        /// <summary>
        /// Maps config group to key to value. Access is guarded by locking on the dictionary
        /// itself.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> _configs = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// 读取缓存的配置值，没有时返回null
        /// </summary>
        public string GetConfigValue(string group, string keys)
        {
            lock (_configs)
            {
                Dictionary<string, string> items;
                string value;
                if (_configs.TryGetValue(group, out items) && items.TryGetValue(keys, out value))
                {
                    return value;
                }
            }
            return null;
        }

        /// <summary>
        /// 重新加载全部配置(pos_config)
        /// </summary>
        public void ReloadConfig()
        {
            ReloadConfig(null);
        }

        /// <summary>
        /// 重新加载一个分组的配置，group为空时加载全部
        /// </summary>
        public void ReloadConfig(string group)
        {
            List<Config> list;
            using (var db = OpenDataBase)
            {
                // Rows are read before the lock is taken, so lookups are not blocked during the
                // database query.
                list = string.IsNullOrEmpty(group)
                    ? db.Fetch<Config>()
                    : db.Fetch<Config>("where [group] = @0", group);
            }
            lock (_configs)
            {
                if (string.IsNullOrEmpty(group))
                {
                    _configs.Clear();
                }
                else
                {
                    // Only the named group is dropped. If that group has no rows now, its lookups
                    // return null afterwards.
                    _configs.Remove(group);
                }
                foreach (var config in list)
                {
                    // A null group or key is stored under the empty string. A repeated key keeps
                    // the later row's value: width 40 then width 50 in one group leaves 50.
                    var key = config.Group ?? string.Empty;
                    Dictionary<string, string> items;
                    if (!_configs.TryGetValue(key, out items))
                    {
                        items = new Dictionary<string, string>();
                        _configs[key] = items;
                    }
                    items[config.Keys ?? string.Empty] = config.Values;
                }
            }
        }

        /// <summary>
        /// 记录异常报告(写日志)
        /// </summary>
        public void BugReport(Exception ex, string tag)
        {
            logger.Error(ex, "BugReport<{0}>", tag);
        }
    }
}
