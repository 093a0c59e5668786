/*
 * Tests the SQLite data layer and the maintenance routines on a new database per test, built in
 * the constructor together with the loaded authorization. Exec runs raw SQL on one connection to
 * set up rows, and Scalar reads single values back. Schema snapshots the table definitions so a
 * test can prove nothing was altered. CallProgram reaches the program's non-public static startup
 * helpers by reflection. The last test builds its database under the application folder instead
 * and deletes it itself.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using BarcodeScale.Core.Utils;
using EPOS.Common;
using EPOS.Common.Utils;
using EPOS.Entity;
using NLog;
using NLog.Targets;
using Xunit;
using static BarcodeScale.Tests.TestEnvironment;

namespace BarcodeScale.Tests
{
    // The local data layer and 002's jobs, each on a new data folder.
    public class DataLayerTests : IDisposable
    {
        private readonly string dir = TempDir("data");

        public DataLayerTests()
        {
            NewDatabase(dir);
            Global.Instance.InitAuthc();
        }

        public void Dispose()
        {
            LeaveDataDir(dir);
        }

        private static void Exec(params string[] sqls)
        {
            // All statements share one connection, opened on the current DataDir and disposed
            // after the last statement has run.
            using (var db = Global.Instance.OpenDataBase)
            {
                foreach (var sql in sqls) db.Execute(sql);
            }
        }

        private static object CallProgram(string name, params object[] args)
        {
            // Program is looked up in the assembly that holds RegisterForm. Its helpers are
            // private static, hence the binding flags.
            var program = typeof(RegisterForm).Assembly.GetType("BarcodeScale.Program");
            var method = program.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                return method.Invoke(null, args);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the method's own exception, so Assert.ThrowsAny and failure messages
                // see it rather than the reflection wrapper.
                throw ex.InnerException;
            }
        }

        private static string Schema()
        {
            // Ordered by name so two snapshots of an unchanged database compare equal as strings.
            return string.Join("\n", SqliteUtils.Query("select sql from sqlite_master order by name", "sqlite_master")
                .Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()));
        }

        [Fact]
        public void InitDataBaseKeepsDataAndOneVersionRowPerType()
        {
            Assert.True(File.Exists(Path.Combine(dir, "estore.s3db")));
            // The download's own statement: replace into needs dataType to be unique.
            var replace = "replace into pos_data_version(`id`, `tenantId`, `dataType`, `version`, `createUser`, `createDate`) values('{0}', '', 'ProductDownload', '{1}', 'sync', '2024-01-01 00:00:00');";
            // These are two rows with different ids but the same dataType. Only one survives if
            // replace into meets a unique dataType, and that one is the later v2.
            Exec(string.Format(replace, "1", "v1"), string.Format(replace, "2", "v2"));
            // Program runs InitDataBase on every start; an existing database keeps its rows.
            InitData.InitDataBase();
            using (var db = Global.Instance.OpenDataBase)
            {
                var versions = db.Fetch<DataVersion>();
                Assert.Single(versions);
                Assert.Equal("v2", versions[0].Version);
            }
        }

        [Fact]
        public void InitClearsDataOnlyWhenTenantOrStoreChanged()
        {
            Exec("insert into pos_order(id, uploadStatus) values('o1', 0)",
                "insert into pos_apis(id, tenantId) values('a1', 'T1')",
                "insert into pos_payment_parameter(id) values('p1')",
                "insert into pos_config(id, tenantId, [group], [keys], [values]) values('c1', 'T1', 'business', 'trade_no', '0042')");
            // Init with T1, S1 and both flags false keeps the pending order.
            Assert.True(InitUtils.Instance.Init("T1", "S1", false, false));
            Assert.Equal(1, Scalar<int>("select count(*) from pos_order"));

            // Switching the tenant to T2, with the third argument true, empties orders and payment
            // parameters. It also rewrites tenantId in pos_apis and pos_config and resets trade_no
            // from 0042 to 0001.
            Assert.True(InitUtils.Instance.Init("T2", "S1", true, false));
            Assert.Equal(0, Scalar<int>("select count(*) from pos_order"));
            Assert.Equal(0, Scalar<int>("select count(*) from pos_payment_parameter"));
            Assert.Equal("T2", Scalar<string>("select tenantId from pos_apis"));
            Assert.Equal("0001", Scalar<string>("select [values] from pos_config where [keys] = 'trade_no'"));
            Assert.Equal("T2", Scalar<string>("select tenantId from pos_config"));
        }

        [Fact]
        public void ClearBusinessDataKeepsTheRegisteredTenant()
        {
            Exec("insert into pos_authc(id, tenantId, storeId) values('x', 'T9', 'S9')",
                "insert into pos_order(id) values('o1')", "insert into pos_order_item(id, orderId) values('i1', 'o1')",
                "insert into pos_data_version(id, dataType, version) values('d1', 'ProductDownload', '1')",
                "insert into pos_product(id, name) values('p1', 'apple')",
                "insert into pos_config(id, tenantId, [group], [keys], [values]) values('c1', '', 'business', 'pay_no', '0077')");
            // Reloaded after the insert so that Global holds tenant T9 from the new authc row.
            Global.Instance.InitAuthc();
            Assert.True(InitUtils.Instance.ClearBusinessData());
            Assert.Equal(0, Scalar<int>("select count(*) from pos_order") + Scalar<int>("select count(*) from pos_order_item") + Scalar<int>("select count(*) from pos_data_version"));
            Assert.Equal(1, Scalar<int>("select count(*) from pos_product"));
            // The config row's empty tenant is rewritten to the registered T9, and pay_no is reset
            // from 0077 to 0001.
            Assert.Equal("T9|0001", Scalar<string>("select tenantId || '|' || [values] from pos_config"));
        }

        [Fact]
        public void CleanHistoryDataDeletesOnlyOldUploadedRows()
        {
            // now uses the same format as finishDate, so it compares as recent.
            var now = DateTimeUtils.GetNowFormat();
            Exec("insert into pos_order(id, uploadStatus, finishDate) values('old', 1, '2000-01-01 10:00:00')",
                "insert into pos_order(id, uploadStatus, finishDate) values('notUploaded', 0, '2000-01-01 10:00:00')",
                $"insert into pos_order(id, uploadStatus, finishDate) values('new', 1, '{now}')",
                "insert into pos_order_pay(id, orderId) values('p1', 'old')", "insert into pos_order_pay(id, orderId) values('p2', 'new')",
                "insert into pos_shiftover_ticket(id, uploadStatus, datetimeShift) values('s1', 1, '2000-01-01 10:00:00')",
                "insert into pos_shiftover_ticket_cash(id, shiftId) values('c1', 's1')");
            Assert.True(InitUtils.Instance.CleanHistoryData());
            // Only 'old' is removed, being uploaded and dated 2000. notUploaded is old but unsent,
            // and new is recent. group_concat over the ordered subquery gives the stable text
            // "new,notUploaded".
            Assert.Equal("new,notUploaded", Scalar<string>("select group_concat(id) from (select id from pos_order order by id)"));
            // The pay row of the deleted order goes with it, and the other pay row stays.
            Assert.Equal("p2", Scalar<string>("select group_concat(id) from pos_order_pay"));
            // The cash row goes along with its old, uploaded shift ticket s1.
            Assert.Equal(0, Scalar<int>("select count(*) from pos_shiftover_ticket_cash"));
        }

        [Fact]
        public void DBHealthCheckPassesAndFailsWithoutDatabaseFolder()
        {
            Assert.True(InitUtils.Instance.DBHealthCheck());
            // Pointing DataDir at a folder that does not exist makes the check fail.
            Global.DataDir = Path.Combine(dir, "missing");
            Assert.False(InitUtils.Instance.DBHealthCheck());
        }

        [Fact]
        public void SaveConfigIsSeenAfterReloadAndUpdatesTheSameRow()
        {
            Assert.True(ConfigUtils.SaveConfig("business", "trade_no", "0005"));
            Assert.Equal("0005", Global.Instance.GetConfigValue("business", "trade_no"));
            // A second save of the same group and key updates the row instead of adding one, as
            // the count below shows.
            Assert.True(ConfigUtils.SaveConfig("business", "trade_no", "0006"));
            Assert.Equal("0006", Global.Instance.GetConfigValue("business", "trade_no"));
            Assert.Equal(1, Scalar<int>("select count(*) from pos_config"));
        }

        [Fact]
        public void ExecuteTransactionRollsBackOnABadStatement()
        {
            var queue = new ConcurrentQueue<string>();
            queue.Enqueue("insert into pos_order(id) values('o1');");
            queue.Enqueue("insert into pos_no_such_table(id) values('x');");
            // The first insert runs but the second names no table. The whole queue is rolled back,
            // and the exception reaches the caller.
            Assert.ThrowsAny<Exception>(() => SqliteUtils.ExecuteTransaction(queue));
            Assert.Equal(0, Scalar<int>("select count(*) from pos_order"));
        }

        [Fact]
        public void JobUtilsStartupRunsNormalJob()
        {
            var target = new MemoryTarget { Layout = "${message}" };
            // Routes Info and above into an in-memory target so the job's log line can be awaited.
            LogManager.Setup().LoadConfiguration(b => b.ForLogger().FilterMinLevel(LogLevel.Info).WriteTo(target));
            try
            {
                JobUtils.Startup();
                // Polls up to 100 times at 50 ms each, about 5 seconds, for the job's completion
                // message.
                for (var i = 0; i < 100 && !target.Logs.Contains("特价商品缓存更新完成..."); i++) Thread.Sleep(50);
                Assert.Contains("特价商品缓存更新完成...", target.Logs);
            }
            finally
            {
                // Stops the scheduled jobs and drops the NLog configuration so neither carries
                // over into other tests.
                JobUtils.Stop();
                LogManager.Configuration = null;
            }
        }

        [Fact]
        public void CreateTableFieldAddsOnlyAMissingColumn()
        {
            var before = Schema();
            // limitPayAmount already exists in this table, so the schema text stays the same.
            CallProgram("CreateTableField", "pos_member_card_type", "limitPayAmount", "0.00", "DECIMAL(24,4)");
            Assert.Equal(before, Schema());
            // memo is missing from pos_order and is added with the given type.
            CallProgram("CreateTableField", "pos_order", "memo", "''", "VARCHAR(64)");
            Assert.Contains("memo VARCHAR(64)", Schema());
            // An unknown table ends in an exception, which CallProgram unwraps.
            Assert.ThrowsAny<Exception>(() => CallProgram("CreateTableField", "pos_no_such_table", "memo", "''", "VARCHAR(64)"));
        }

        [Fact]
        public void ParseDbMigrateReadsGlobalAll()
        {
            // The result is a success flag plus a queue of the statements under global.all, kept
            // in their order.
            var map = (Tuple<bool, ConcurrentQueue<string>>)CallProgram("ParseDbMigrate", "{\"global\":{\"all\":[\"sql1\",\"sql2\"]}}");
            Assert.True(map.Item1);
            Assert.Equal(new[] { "sql1", "sql2" }, map.Item2.ToArray());
            // JSON without a global key yields an empty queue, and text that is not JSON gives a
            // false flag.
            Assert.Empty(((Tuple<bool, ConcurrentQueue<string>>)CallProgram("ParseDbMigrate", "{\"other\":1}")).Item2);
            Assert.False(((Tuple<bool, ConcurrentQueue<string>>)CallProgram("ParseDbMigrate", "not json")).Item1);
        }

        [Fact]
        public void AutoUpdateDatabaseSavesTheVersionAndUpgradesOnlyWhenNewer()
        {
            // AutoUpdateDatabase works in <base>/assistant_data, as the program does.
            var dataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "assistant_data");
            // Starts from no folder at all, so the run sees a brand-new database.
            if (Directory.Exists(dataDir)) Directory.Delete(dataDir, true);
            Global.DataDir = "assistant_data";
            InitData.InitDataBase();
            var schema = Schema();
            var backup = Path.Combine(dataDir, "backup", "estore.s3db");

            // On this first run the call returns false, yet it records the versions and leaves a
            // backup.
            Assert.False((bool)CallProgram("AutoUpdateDatabase"));
            // major*100 + minor, the third part as a fraction: 2.5.3 -> 205.3
            // (Application.ProductVersion read from inside the program: its assembly's version)
            var productVersion = typeof(RegisterForm).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
            var parts = productVersion.Split('.');
            // For example, an informational version of 1.12 gives 112 with no fraction.
            var expected = (int.Parse(parts[0]) * 100 + int.Parse(parts[1])).ToString() + (parts.Length >= 3 ? "." + parts[2] : "");
            using (var db = Global.Instance.OpenDataBase)
            {
                var version = db.Fetch<ApplicationVersion>().Single();
                Assert.Equal(expected, version.DbVersion);
                Assert.Equal(productVersion, version.AppVersion);
            }
            Assert.True(File.Exists(backup));
            // Every compatibility column is already in the schema, so nothing was altered.
            Assert.Equal(schema, Schema());

            // Same version again: no upgrade step, so no new backup; still one version row.
            File.Delete(backup);
            Assert.False((bool)CallProgram("AutoUpdateDatabase"));
            Assert.False(File.Exists(backup));
            Assert.Equal(1, Scalar<int>("select count(*) from pos_application_version"));
            // This folder lies outside dir, so the test removes it here.
            Directory.Delete(dataDir, true);
        }
    }
}
