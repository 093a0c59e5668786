/*
 * Starts the barcode-scale desktop client: it sets up global exception handling and culture,
 * creates the local SQLite database, migrates its schema to match the running application version,
 * and then shows a registration dialog before the main window. AutoUpdateDatabase adds known
 * columns through CreateTableField, then replays embedded SQL scripts that ParseDbMigrate reads
 * from JSON, one script per version step. The database version record and Global.Instance.SyncLock
 * are shared between the migration steps and the later save of the new version. Global exception
 * events are routed to three handlers that log and send a bug report.
 */
using BarcodeScale.Core.Utils;
using EPOS.Common;
using EPOS.Common.Utils;
using EPOS.Entity;
using LabelPrinterV3.Utils;
using NPoco.Linq;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace BarcodeScale
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The data directory is set before anything else runs; the database paths below
            // hard-code the same "assistant_data" folder.
            Global.DataDir = "assistant_data";
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += ApplicationThreadException;
            // CatchException sends exceptions from the UI thread to ApplicationThreadException
            // instead of ending the process; this mode must be set before any window is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            TaskScheduler.UnobservedTaskException += TaskSchedulerUnobservedTaskException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
            Application.CurrentCulture = CultureInfo.GetCultureInfo("zh-CN");
            try
            {
                InitData.InitDataBase();
            }
            catch (Exception exception)
            {
                // If initialisation fails, the partly built estore.s3db is deleted so the next
                // launch builds it from scratch, and the application stops.
                var dbFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "assistant_data") + "/estore.s3db";
                if (File.Exists(dbFile)) File.Delete(dbFile);
                LogManager.GetCurrentClassLogger().Info(exception.Message);
                MessageBox.Show("初始化数据库失败,即将退出...");
                return;
            }
            // The logger is configured only after the database exists, so the log call in the
            // catch above runs before this setup.
            NLogUtils.InitLogger();
            try
            {
                // Adds authcKey to pos_authc for every startup, whatever the version;
                // CreateTableField rethrows its errors, so the catch here keeps a failure from
                // stopping startup.
                CreateTableField("pos_authc", "authcKey", "''", "varchar(1024)");
            }
            catch (Exception exception)
            {
                LogManager.GetCurrentClassLogger().Info(exception.Message);
            }
            Startup();
        }

        /// <summary>
        /// 启动
        /// </summary>
        private static void Startup()
        {
            // Online state, device setup and the health check all run before migration, and a true
            // result from AutoUpdateDatabase means the migration failed, so the application exits.
            Global.Instance.Online = HttpClientUtils.IsAvailable("ruok_other");
            DeviceUtils.Instance.Setup();
            InitUtils.Instance.DBHealthCheck();
            if (AutoUpdateDatabase())
            {
                MessageBox.Show("数据更新失败,即将退出...");
                return;
            }
            // The configuration is reloaded after migration, so it reads from the upgraded schema.
            Global.Instance.ReloadConfig();
            JobUtils.Startup();
            var registerForm = new RegisterForm();
            // The main template form runs only when registration returns OK; any other result
            // falls through to the restart check and then exits.
            if (registerForm.ShowDialog() == DialogResult.OK)
            {
                Application.Run(new DefaultTemplate());
            }
            // InitDataForm asks for a restart after clearing data or switching tenant.
            if (Global.Instance.Restart) Application.Restart();
        }

        /// <summary>
        /// 自动更新数据库
        /// </summary>
        private static bool AutoUpdateDatabase()
        {
            // isException is both the return value and the guard in finally that decides whether
            // the new version is saved.
            var isException = false;
            var dbVer = 1M;
            var appVer = 1M;
            ApplicationVersion dbVersion = null;
            try
            {
                var appVers = Application.ProductVersion.Split(Convert.ToChar("."));
                int n1;
                int.TryParse(appVers[0], out n1);
                int n2;
                int.TryParse(appVers[1], out n2);
                // The version is packed into one decimal: major times 100 plus minor, with a third
                // part as the fraction; for example "1.13.5" gives 113 and then 113.5, and "1.13"
                // gives 113.
                appVer = n1 * 100 + n2;
                if (appVers.Length >= 3)
                {
                    appVer = (appVer.ToString() + "." + appVers[2]).ToDecimal();
                }
                using (var db = Global.Instance.OpenDataBase)
                {
                    // The newest record by ModifyDate is the current database version; with no
                    // record, a new one starting at DbVersion "1" is created and inserted later in
                    // finally.
                    dbVersion = db.Query<ApplicationVersion>()
                        .OrderByDescending(x => x.ModifyDate)
                        .FirstOrDefault();
                }
                if (dbVersion == null)
                {
                    dbVersion = new ApplicationVersion
                    {
                        Id = IdWorkerUtils.Instance.NextId(),
                        AppVersion = "0.0.1",
                        DbVersion = "1"
                    };
                }
                dbVer = dbVersion.DbVersion.ToDecimal();

                var dataBasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                    "assistant_data/estore.s3db");
                var dataBaseBackupPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                    "assistant_data/backup/estore.s3db");
                var backupFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                    "assistant_data/backup");
                if (!Directory.Exists(backupFolder)) Directory.CreateDirectory(backupFolder);
                // Work is done only when the application is ahead; equal versions skip both the
                // column additions and the scripts.
                if (appVer > dbVer)
                {
                    #region 兼容1.13旧版本
                    // Each call adds a column only when the table's SQL text does not already
                    // contain the name, so running this block again on every upgrade has no effect
                    // on columns that already exist.
                    CreateTableField("pos_pay_mode", "moneyBoxFlag", "0", "INT");
                    CreateTableField("pos_order", "smallChangeAmount", "0.00", "DECIMAL(24,4)");
                    CreateTableField("pos_promotion_product", "dayNumLimit", "0.00", "DECIMAL(24,4)");
                    CreateTableField("pos_promotion_product", "allNumLimit", "0.00", "DECIMAL(24,4)");
                    CreateTableField("pos_shiftover_ticket_cash", "smallChangeAmount", "0.00", "DECIMAL(24,4)");
                    CreateTableField("pos_member_point_rule", "memberProGoodsFlag", "0", "INT");
                    CreateTableField("pos_barcode_scale_item", "groupName", "''", "VARCHAR(24)");
                    CreateTableField("pos_barcode_scale_item", "enableScale", "0", "INT");
                    CreateTableField("pos_barcode_scale_item", "enableFillScaleCode", "1", "INT");
                    CreateTableField("pos_barcode_scale_item", "enableDownloadPromotionPrice", "1", "INT");
                    CreateTableField("pos_barcode_scale_item", "enabledAutoTransfer", "0", "INT");
                    CreateTableField("pos_barcode_scale_item", "autoTransferTime", "30", "INT");
                    CreateTableField("pos_barcode_scale_item", "autoTransferMd5", "''", "VARCHAR(50)");
                    CreateTableField("pos_promotion_ticket", "multipleFlag", "0", "INT");
                    CreateTableField("pos_online_pay_log", "description", "''", "VARCHAR(64)");
                    CreateTableField("pos_product_spec", "colorId", "''", "VARCHAR(24)");
                    CreateTableField("pos_product_spec", "sizeId", "''", "VARCHAR(24)");
                    CreateTableField("pos_product_spec", "specCode", "''", "VARCHAR(32)");
                    CreateTableField("pos_product", "colorSizeFlag", "0", "INT");
                    CreateTableField("pos_product", "specNoRule", "0", "INT");
                    CreateTableField("pos_product", "colorIds", "''", "VARCHAR(256)");
                    CreateTableField("pos_product", "sizeIds", "''", "VARCHAR(256)");
                    CreateTableField("pos_product", "extendInfo", "''", "text");
                    CreateTableField("pos_product_category", "visiable", "1", "BOOLEAN");
                    CreateTableField("pos_promotion_ticket", "scheduleName", "''", "VARCHAR(256)");
                    CreateTableField("pos_promotion_ticket", "confirmStatus", "''", "INT");
                    CreateTableField("pos_worker", "giftLimit", "1", "INT");
                    CreateTableField("pos_member_card_type", "validType", "1", "INT");
                    CreateTableField("pos_member_card_type", "ValidDays", "0", "INT");
                    CreateTableField("pos_member_card_type", "limitPayAmount", "0.00", "DECIMAL(24,4)");
                    CreateTableField("pos_member_card_type", "enabledLimitPayAmount", "0", "INT");
                    CreateTableField("pos_member_card_type", "limitPayAmountType", "1", "INT");
                    CreateTableField("pos_payment_parameter", "isOem", "0", "INT");
                    CreateTableField("pos_payment_parameter", "deviceSns", "''", "VARCHAR(128)");
                    CreateTableField("pos_payment_parameter", "terminalType", "0", "INT");
                    #endregion

                    // The database file is copied to the backup folder, overwriting any earlier
                    // backup, before any script changes data.
                    File.Copy(dataBasePath, dataBaseBackupPath, true);
                    var action = new Action<int>(ver =>
                    {
                        // Scripts are embedded resources named data.db_{version}.txt under the
                        // declaring namespace; a version without a resource returns early and
                        // counts as done.
                        var fileName = $"data.db_{ver}.txt";
                        var nameSpace = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                        var assembly = Assembly.GetExecutingAssembly();
                        var qualifiedName = nameSpace + "." + fileName;
                        Tuple<bool, ConcurrentQueue<string>> map = null;
                        using (var stream = assembly.GetManifestResourceStream(qualifiedName))
                        {
                            if (stream == null)
                            {
                                return;
                            }
                            LogManager.GetCurrentClassLogger().Info("发布数据库更新<{0}>", fileName);
                            using (var streamReader = new StreamReader(stream))
                            {
                                // The JSON is parsed into a queue of SQL statements; a parse
                                // failure gives a false flag, and no statements run for that
                                // version.
                                map = ParseDbMigrate(streamReader.ReadToEnd());
                            }
                        }
                        if (map != null && map.Item1)
                        {
                            var queue = map.Item2;
                            if (queue != null)
                            {
                                // Each statement runs on its own under the shared lock, and a
                                // failure is logged and skipped, so one bad statement neither
                                // stops the rest nor marks the migration as failed.
                                foreach (var sql in queue)
                                {
                                    try
                                    {
                                        lock (Global.Instance.SyncLock)
                                        {
                                            SqliteUtils.Execute(sql);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        LogManager.GetCurrentClassLogger().Info(sql);
                                        // A duplicate-column error is logged separately because
                                        // the column may already have been added by
                                        // CreateTableField or by an earlier run.
                                        if (ex.Message.Contains("duplicate column name"))
                                        {
                                            LogManager.GetCurrentClassLogger().Error(ex, "列名升级失败,已存在");
                                        }
                                        else
                                        {
                                            LogManager.GetCurrentClassLogger().Error(ex, "数据库升级异常");
                                        }
                                    }
                                }
                            }
                        }
                    });
                    // Scripts run for each whole version above the stored one; for example, stored
                    // 112 and app 113.5 runs script 113 only, since 114 is greater than 113.5.
                    for (var i = (int)dbVer + 1; i <= appVer; ++i)
                    {
                        action(i);
                    }
                    // When only the fraction changed, for example stored 113 and app 113.5, the
                    // loop runs nothing, so the current version's script is replayed here.
                    if ((int)dbVer == (int)appVer)
                    {
                        action((int)appVer);
                    }
                }
            }
            catch (Exception exception)
            {
                isException = true;
                LogManager.GetCurrentClassLogger().Error(exception, "数据库升级异常");
            }
            finally
            {
                // On success the record takes the product version string and the packed version,
                // such as "113.5", so the next start sees the two as equal and skips migration.
                if (!isException)
                {
                    dbVersion.AppVersion = Application.ProductVersion;
                    dbVersion.DbVersion = appVer.ToString();
                    lock (Global.Instance.SyncLock)
                    {
                        using (var db = Global.Instance.OpenDataBase)
                        using (var tran = db.GetTransaction())
                        {
                            db.Save(dbVersion);
                            tran.Complete();
                        }
                    }
                }
                // The refresh runs whether or not the migration succeeded.
                OpenApiUtils.Instance.Refresh();
            }
            return isException;
        }

        /// <summary>
        /// 创建数据库字段
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="defaultValue">默认值</param>
        /// <param name="fieldType">字段类型</param>
        private static void CreateTableField(string tableName, string fieldName, string defaultValue, string fieldType)
        {
            try
            {
                // Presence is a substring test on the table's CREATE statement, so any text
                // containing the field name counts as the column existing.
                var result = SqliteUtils.Query(
                    $"select * from sqlite_master where name = '{tableName}' and sql like '%{fieldName}%';",
                    "sqlite_master");
                // Zero rows means no matching text, and only then is the column added with its
                // default.
                if (result.Tables.Count > 0 && result.Tables[0].Rows.Count == 0)
                {
                    // A false result from Execute is only logged, while an exception is logged and
                    // rethrown to the caller.
                    if (!SqliteUtils.Execute($"ALTER TABLE {tableName} ADD COLUMN {fieldName} {fieldType} DEFAULT {defaultValue};"))
                        LogManager.GetCurrentClassLogger().Error($"新增 {tableName} 表字段 {fieldName} 失败");
                }
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e, $"数据库新增新增 {tableName} 表字段 {fieldName} 失败");
                throw e;
            }
        }

        /// <summary>
        /// 解析数据库升级
        /// </summary>
        private static Tuple<bool, ConcurrentQueue<string>> ParseDbMigrate(string json)
        {
            // The flag tells a readable file apart from an unreadable one; a document without a
            // global.all list still gives true with an empty queue.
            Tuple<bool, ConcurrentQueue<string>> map = null;
            try
            {
                var queue = new ConcurrentQueue<string>();
                var dynamic = DynamicJson.Parse(json);
                if (dynamic != null && dynamic.IsDefined("global") && dynamic["global"].IsDefined("all"))
                {
                    // Each item of global.all becomes one SQL statement, kept in file order by the
                    // queue.
                    foreach (var x in dynamic["global"]["all"])
                    {
                        queue.Enqueue(x);
                    }
                }

                map = Tuple.Create(true, queue);
            }
            catch (Exception exception)
            {
                LogManager.GetCurrentClassLogger().Error(exception, "数据库升级文件格式错误");
                map = Tuple.Create(false, (ConcurrentQueue<string>)null);
            }
            return map;
        }


        /// <summary>
        /// Marking the exception as observed after logging and reporting stops it from being
        /// rethrown when the task is finalised.
        /// </summary>
        private static void TaskSchedulerUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            var ex = e.Exception;
            LogManager.GetCurrentClassLogger().Error(ex, "TaskSchedulerUnobservedTaskException");
            Global.Instance.BugReport(ex, "POS-X86");
            e.SetObserved();
        }

        /// <summary>
        /// Because of CatchException mode, UI-thread exceptions end here and the application keeps
        /// running after the report.
        /// </summary>
        private static void ApplicationThreadException(object sender, ThreadExceptionEventArgs e)
        {
            var ex = e.Exception;
            LogManager.GetCurrentClassLogger().Error(ex, "ApplicationThreadException");
            Global.Instance.BugReport(ex, "POS-X86");
        }

        private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The as-cast yields null when the thrown object is not an Exception, and that null is
            // then passed to the logger and the bug report.
            var ex = e.ExceptionObject as Exception;
            LogManager.GetCurrentClassLogger().Error(ex, "CurrentDomainUnhandledException");
            Global.Instance.BugReport(ex, "POS-X86");
        }
    }
}
