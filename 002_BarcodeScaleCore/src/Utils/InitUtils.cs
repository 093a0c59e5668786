/*
 * Maintains the local SQLite database: an integrity check with REINDEX when it fails, a reset when
 * the tenant or store changes, a clear of business data, and a purge of old records. Each
 * operation builds a queue of SQL statements and hands it to SqliteUtils.ExecuteTransaction in one
 * call. Each operation also logs its elapsed time and returns false instead of throwing on error.
 * The class is used through its lazily created Instance. Init and ClearBusinessData share
 * InstallCommonClearData for the statements they have in common.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using EPOS.Common;
using EPOS.Common.Utils;
using EPOS.Entity;
using NLog;

namespace BarcodeScale.Core.Utils
{
    /// <summary>
    /// 初始化工具类
    /// </summary>
    public class InitUtils
    {
        //日志
        private static Logger logger = LogManager.GetCurrentClassLogger();
        //单例锁
        private static object _lock = new object();

        private static InitUtils _instance;
        /// <summary>
        /// Lazy singleton; the null check is repeated inside the lock, so two first callers get
        /// the same instance.
        /// </summary>
        public static InitUtils Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lock)
                    {
                        if (_instance == null)
                            _instance = new InitUtils();
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 数据库健康检查
        /// </summary>
        /// <returns></returns>
        public bool DBHealthCheck()
        {
            var result = true;
            var sw = new Stopwatch();
            sw.Start();
            logger.Info("开始数据库健康检查...");
            try
            {
                // Held so that other code taking SyncLock does not use the database during the
                // check and the possible REINDEX.
                lock (Global.Instance.SyncLock)
                {
                    using (var db = Global.Instance.OpenDataBase)
                    {
                        var integritySql = "PRAGMA integrity_check";
                        // SQLite's integrity_check yields the single value "ok" when nothing is
                        // wrong; otherwise the first row describes a problem.
                        var integrityScalar = db.ExecuteScalar<string>(integritySql);
                        //说明出问题了
                        if (!"ok".Equals(integrityScalar))
                        {
                            // Any other value, null included, is treated as damage: it is reported
                            // through BugReport, and REINDEX then rebuilds the indexes.
                            Global.Instance.BugReport(new Exception("数据索引校验异常,等待修复"), "数据库损坏");
                            logger.Info("数据索引校验异常,等待修复");
                            var reindex = "REINDEX";
                            // The check is not run again after REINDEX, so the method returns true
                            // as long as REINDEX does not throw.
                            db.Execute(reindex);
                        }
                        else
                        {
                            logger.Info("数据索引校验OK");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only an exception makes the result false; a failed integrity check that REINDEX
                // handled still counts as success.
                result = false;
                logger.Error(ex, "数据库健康监测异常");
            }
            finally
            {
                sw.Stop();
                logger.Info("数据库健康检查耗时,耗时<{0}>", sw.ElapsedMilliseconds);
            }
            return result;
        }

        /// <summary>
        /// 系统初始化
        /// </summary>
        /// <param name="tenantId">租户Id</param>
        /// <param name="storeId">门店Id</param>
        /// <param name="tenantChanged">机构是否变化</param>
        /// <param name="storeChanged">门店是否变化</param>
        /// <returns></returns>
        public bool Init(string tenantId, string storeId, bool tenantChanged, bool storeChanged)
        {
            var result = false;
            var sw = Stopwatch.StartNew();
            logger.Info("系统初始化，开始清理数据...");
            try
            {
                // The queue keeps statements in the order they are added; it starts empty and only
                // gets statements when a flag is set.
                var list = new ConcurrentQueue<string>();

                // With neither flag set, nothing is enqueued, no SQL runs, and Init returns true.
                if (tenantChanged || storeChanged)
                {
                    // The new tenant Id is stamped on the API, URL and module tables; EscapeSql
                    // doubles any single quote so the value stays inside its SQL literal.
                    list.Enqueue(string.Format("update [pos_apis] set [tenantId] = '{0}';", EscapeSql(tenantId)));
                    list.Enqueue(string.Format("update [pos_urls] set [tenantId] = '{0}';", EscapeSql(tenantId)));
                    list.Enqueue(string.Format("update [pos_module] set [tenantId] = '{0}';", EscapeSql(tenantId)));
                    //支付参数
                    list.Enqueue(string.Format("delete from [pos_payment_parameter];"));
                    //广告配置
                    list.Enqueue(string.Format("delete from [pos_advert_media];"));
                    // Payment parameters, advert media and pictures, scale item products and kit
                    // plans are emptied outright, not rewritten, when the tenant or store changes.
                    list.Enqueue(string.Format("delete from [pos_advert_picture];"));

                    // 商品（后续进来会立即同步）
                    list.Enqueue(string.Format("delete from [pos_barcode_scale_item_product];"));

                    //促销
                    list.Enqueue(string.Format("delete from [pos_kit_plan];"));

                    //通用清理动作
                    InstallCommonClearData(list, tenantId);
                }

                // ExecuteTransaction is only called when at least one statement was queued.
                if (list.Count > 0)
                {
                    SqliteUtils.ExecuteTransaction(list);
                }
                // Reached only if ExecuteTransaction returned without throwing.
                result = true;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "数据库初始化异常");
                result = false;
            }
            finally
            {
                sw.Stop();
                logger.Info("系统初始化，清理数据耗时<{0}>", sw.ElapsedMilliseconds);
            }
            return result;
        }

        /// <summary>
        /// 清理业务数据
        /// </summary>
        /// <returns></returns>
        public bool ClearBusinessData()
        {
            var result = false;
            var sw = Stopwatch.StartNew();
            logger.Info("清理业务数据，开始清理数据...");
            try
            {
                // Takes the tenant from the current login, so the pos_config rows are re-stamped
                // with the tenant already in use.
                var tenatId = Global.Instance.Authc.TenantId;
                var list = new ConcurrentQueue<string>();

                //清理方式和第一个初始化基本一样
                InstallCommonClearData(list, tenatId);
                if (list.Count > 0)
                {
                    SqliteUtils.ExecuteTransaction(list);
                }
                result = true;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "数据库清理业务数据异常");
                result = false;
            }
            finally
            {
                sw.Stop();
                logger.Info("清理业务数据，清理数据耗时<{0}>", sw.ElapsedMilliseconds);
            }
            return result;
        }

        /// <summary>
        /// Null becomes an empty string and each ' becomes '', as SQL string literals require; for
        /// example a'b becomes a''b.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Appends the statements shared by Init and ClearBusinessData. It stamps tenantId on every
        /// pos_config row, sets seven business numbering keys to "0001", and empties the order,
        /// log, shift, temporary order, online payment, data version, card recharge, deposit and
        /// hot-selling tables. pos_config rows are updated, not deleted, so other settings survive.
        /// </summary>
        private void InstallCommonClearData(ConcurrentQueue<string> list, string tenantId)
        {
            // 配置
            list.Enqueue(string.Format("update [pos_config] set [tenantId] = '{0}';", EscapeSql(tenantId)));

            // Each of these updates only changes an existing row; a key with no row in group
            // business is not created by them.
            list.Enqueue(string.Format("update [pos_config] set [values] = '{0}' where [group] = '{1}' and [keys] = '{2}';", "0001", "business", "trade_no"));
            
            list.Enqueue(string.Format("update [pos_config] set [values] = '{0}' where [group] = '{1}' and [keys] = '{2}';", "0001", "business", "pay_no"));
            
            list.Enqueue(string.Format("update [pos_config] set [values] = '{0}' where [group] = '{1}' and [keys] = '{2}';", "0001", "business", "batch_no"));
            
            list.Enqueue(string.Format("update [pos_config] set [values] = '{0}' where [group] = '{1}' and [keys] = '{2}';", "0001", "business", "shift_no"));
            
            list.Enqueue(string.Format("update [pos_config] set [values] = '{0}' where [group] = '{1}' and [keys] = '{2}';", "0001", "business", "recharge_no"));
            
            list.Enqueue(string.Format("update [pos_config] set [values] = '{0}' where [group] = '{1}' and [keys] = '{2}';", "0001", "business", "deposit_no"));
            list.Enqueue(string.Format("update [pos_config] set [values] = '{0}' where [group] = '{1}' and [keys] = '{2}';", "0001", "business", "deposit_batch_no"));

            // 订单
            list.Enqueue("delete from [pos_order];");
            list.Enqueue("delete from [pos_order_item];");
            list.Enqueue("delete from [pos_order_item_make];");
            list.Enqueue("delete from [pos_order_item_promotion];");
            list.Enqueue("delete from [pos_order_promotion];");
            list.Enqueue("delete from [pos_order_pay];");

            //日志
            list.Enqueue("delete from [pos_log];");
            list.Enqueue("delete from [pos_shift_log];");

            //交班
            list.Enqueue("delete from [pos_shiftover_ticket];");
            list.Enqueue("delete from [pos_shiftover_ticket_cash];");
            list.Enqueue("delete from [pos_shiftover_ticket_pay];");

            //订单申请
            list.Enqueue("delete from [pos_order_temp];");

            //第三方支付记录
            list.Enqueue("delete from [pos_online_pay_log];");

            //数据同步
            list.Enqueue("delete from [pos_data_version];");

            // 卡务（充值、优惠卡余额）
            list.Enqueue("delete from [pos_card_recharge_order];");
            list.Enqueue("delete from [pos_card_recharge_order_pay];");
            list.Enqueue("delete from [pos_member_times_recharge_order];");
            list.Enqueue("delete from [pos_member_times_recharge_order_pay];");

            // 押金
            list.Enqueue("delete from [pos_deposit_order];");
            // 热卖商品
            list.Enqueue("delete from [pos_product_hotselling];");
        }

        /// <summary>
        /// 清理历史数据，仅保留最近3月销售，最近12月交班，最近1月日志，最近12月卡务数据
        /// </summary>
        /// <returns></returns>
        public bool CleanHistoryData()
        {
            var result = false;
            // Each cutoff is today shifted back by whole months, with AddMonths clamping to the
            // last valid day of a shorter month, and is written as yyyy-MM-dd with the time fixed
            // at 00:00:00. It is then compared as text against the stored date columns.
            var sales = DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd 00:00:00");
            var shiftover = DateTime.Now.AddMonths(-12).ToString("yyyy-MM-dd 00:00:00");
            var loging = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd 00:00:00");
            // The shift and card cutoffs are both twelve months back; the log cutoff is one month
            // and the sales cutoff three.
            var recharge = DateTime.Now.AddMonths(-12).ToString("yyyy-MM-dd 00:00:00");
            var sw = Stopwatch.StartNew();
            logger.Info("开始清理历史数据...");
            try
            {
                var list = new ConcurrentQueue<string>();
                //销售数据
                list.Enqueue(string.Format("delete from [pos_order_item] where orderId in (select id from [pos_order] where uploadStatus = 1 and finishDate < '{0}');", sales));
                list.Enqueue(string.Format("delete from [pos_order_item_make] where orderId in (select id from [pos_order] where uploadStatus = 1 and finishDate < '{0}');", sales));
                list.Enqueue(string.Format("delete from [pos_order_item_promotion] where orderId in (select id from [pos_order] where uploadStatus = 1 and finishDate < '{0}');", sales));
                list.Enqueue(string.Format("delete from [pos_order_pay] where orderId in (select id from [pos_order] where uploadStatus = 1 and finishDate < '{0}');", sales));
                list.Enqueue(string.Format("delete from [pos_order_promotion] where orderId in (select id from [pos_order] where uploadStatus = 1 and finishDate < '{0}');", sales));
                // pos_order is deleted after its child tables because those deletes find their
                // rows through pos_order ids; removing the parent first would make their
                // subqueries match nothing. Only orders with uploadStatus 1 are removed.
                list.Enqueue(string.Format("delete from [pos_order] where uploadStatus = 1 and finishDate < '{0}';", sales));
                //第三方支付记录
                list.Enqueue(string.Format("delete from [pos_online_pay_log] where createDate < '{0}';", sales));


                //日志数据
                list.Enqueue(string.Format("delete from [pos_log] where uploadStatus = 1 and createDate < '{0}';", loging));

                //日志
                list.Enqueue(string.Format("delete from [pos_shift_log] where status = 1 and shiftTime < '{0}';", shiftover));

                //交班数据
                list.Enqueue(string.Format("delete from [pos_shiftover_ticket_cash] where shiftId in (select id from [pos_shiftover_ticket] where uploadStatus = 1 and datetimeShift < '{0}');", shiftover));
                list.Enqueue(string.Format("delete from [pos_shiftover_ticket_pay] where shiftId in (select id from [pos_shiftover_ticket] where uploadStatus = 1 and datetimeShift < '{0}');", shiftover));
                // Same parent-last order as the sales data: cash and pay rows are found through
                // pos_shiftover_ticket ids before the tickets themselves are deleted.
                list.Enqueue(string.Format("delete from [pos_shiftover_ticket] where uploadStatus = 1 and datetimeShift < '{0}';", shiftover));

                //卡务数据
                list.Enqueue(string.Format("delete from [pos_card_recharge_order] where finishDate < '{0}';", recharge));
                // Card recharge orders and their pay rows are each cut on their own finishDate
                // only, with no uploadStatus condition, unlike orders, logs, shifts and deposits.
                list.Enqueue(string.Format("delete from [pos_card_recharge_order_pay] where finishDate < '{0}';", recharge));
                list.Enqueue(string.Format("delete from [pos_member_times_recharge_order] where finishDate < '{0}';", recharge));
                list.Enqueue(string.Format("delete from [pos_member_times_recharge_order_pay] where finishDate < '{0}';", recharge));

                //押金
                list.Enqueue(string.Format("delete from [pos_deposit_order] where uploadStatus = 1 and createDate < '{0}';", recharge));

                // Unlike Init and ClearBusinessData, this batch runs under SyncLock, so other code
                // holding that lock waits until the purge and the short pause after it finish.
                lock (Global.Instance.SyncLock)
                {
                    SqliteUtils.ExecuteTransaction(list);
                    Thread.Sleep(50);
                }
                result = true;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "清理历史数据发生异常");
                // Failures here are also reported through BugReport, not only logged.
                Global.Instance.BugReport(ex, "清理历史数据异常");
                result = false;
            }
            finally
            {
                sw.Stop();
                // These lines run in finally, so the four cutoffs are logged even when the purge
                // failed.
                logger.Info("完成清理[{0}]之前的历史销售数据", sales);
                logger.Info("完成清理[{0}]之前的历史交班数据", shiftover);
                logger.Info("完成清理[{0}]之前的历史日志数据", loging);
                logger.Info("完成清理[{0}]之前的历史卡务数据", recharge);
                logger.Info("完成全部清理，耗时[{0}]", sw.ElapsedMilliseconds);
            }
            return result;
        }
    }
}
