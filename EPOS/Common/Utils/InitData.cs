/*
 * Prepares the local database. It makes sure the data file's folder exists, reads the SQL script
 * embedded in this assembly, and runs it through SqliteUtils.Execute while holding
 * Global.Instance.SyncLock.
 */
using System.IO;
using System.Reflection;

namespace EPOS.Common.Utils
{
    /// <summary>
    /// 本地数据库初始化
    /// </summary>
    public static class InitData
    {
        /// <summary>
        /// 创建数据目录和数据库，执行内置的建表脚本(已有的表不变)；失败时抛出异常
        /// </summary>
        public static void InitDataBase()
        {
            var folder = Path.GetDirectoryName(Global.DataBaseFile);
            if (!Directory.Exists(folder)) Directory.CreateDirectory(folder);
            string script;
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("EPOS.Common.Data.estore.sql"))
            using (var reader = new StreamReader(stream))
            {
                script = reader.ReadToEnd();
            }
            // The shared lock keeps the script from running at the same time as other code that
            // takes the same lock.
            lock (Global.Instance.SyncLock)
            {
                SqliteUtils.Execute(script);
            }
        }
    }
}
