/*
 * Inserts or updates one configuration row, identified by group and keys, in the local database,
 * then reloads that group's settings through Global. SaveConfig returns false rather than throwing
 * when any step fails, and it logs the exception.
 */
using System;
using System.Linq;
using EPOS.Common;
using EPOS.Common.Utils;
using EPOS.Entity;
using NLog;

namespace BarcodeScale.Core.Utils
{
    public class ConfigUtils
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public static bool SaveConfig(string group, string keys, string values)
        {
            var result = true;
            try
            {
                // Holding SyncLock across both the lookup and the save keeps two calls to this
                // method from both finding no row and each inserting one.
                lock (Global.Instance.SyncLock)
                {
                    Config config = null;
                    using (var db = EPOS.Common.Global.Instance.OpenDataBase)
                    {
                        config = db.Query<Config>()
                            .Where(c => c.Group == group && c.Keys == keys)
                            .FirstOrDefault();
                    }
                    if (config == null)
                    {
                        // No matching row yet: a new one is built with a generated Id and the
                        // tenant of the current login.
                        config = new Config();
                        config.Id = IdWorkerUtils.Instance.NextId();
                        config.Group = group;
                        config.TenantId = Global.Instance.Authc.TenantId;
                        config.Keys = keys;
                        config.Values = values;
                    }
                    else
                    {
                        config.Values = values;
                    }

                    // A second connection is opened for the write; Save inside a completed
                    // transaction commits either the insert or the update.
                    using (var db = Global.Instance.OpenDataBase)
                    {
                        using (var transaction = db.GetTransaction())
                        {
                            db.Save(config);
                            transaction.Complete();
                        }
                    }

                }
                // The reload runs outside the lock and is skipped for a null or empty group,
                // although the row has already been saved.
                if (!string.IsNullOrEmpty(group))
                {
                    Global.Instance.ReloadConfig(group);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "保存设置异常");
                result = false;
            }
            return result;
        }
    }
}
