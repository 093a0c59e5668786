/*
 * Runs EPOS cloud calls against a local server that serves a JSON file written by the constructor:
 * 502 stock-check goods under inventory.goods.lists. Each test instance starts its own server, and
 * Dispose stops it before leaving the temporary folder. The network job test watches the online
 * flag and the system:network messages. The stock tests first build a registered database, so
 * their calls carry store S1 and pos 01.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BarcodeScale.Core.Job;
using BarcodeScale.Core.Utils;
using CloudApi;
using EPOS.Common;
using EPOS.Common.EventsManager;
using EPOS.Entity;
using FluentScheduler;
using Newtonsoft.Json.Linq;
using Xunit;
using static BarcodeScale.Tests.TestEnvironment;

namespace BarcodeScale.Tests
{
    // The EPOS cloud client against the cloud stand-in, started here on a free port.
    public class CloudClientTests : IDisposable
    {
        private readonly string dir = TempDir("cloud");
        private readonly CloudServer server;

        public CloudClientTests()
        {
            Directory.CreateDirectory(dir);
            // 501 goods of one stock check (two pages of 500), one of them with a second barcode,
            // and one good of another check.
            var goods = new JArray();
            for (int i = 1; i <= 501; i++)
            {
                // Good 7 carries two barcodes, P7 and X7, in allCode.
                goods.Add(new JObject { { "storeId", "S1" }, { "checkId", "C1" }, { "productNo", "P" + i }, { "allCode", i == 7 ? "P7,X7" : "P" + i } });
            }
            // This good belongs to check C2, so a query for C1 must leave it out.
            goods.Add(new JObject { { "storeId", "S1" }, { "checkId", "C2" }, { "productNo", "Q1" }, { "allCode", "Q1" } });
            var file = Path.Combine(dir, "data.json");
            File.WriteAllText(file, new JObject { { "apis", new JObject { { "inventory.goods.lists", goods } } } }.ToString());

            server = StartCloud(file);
        }

        public void Dispose()
        {
            server.Stop();
            LeaveDataDir(dir);
        }

        [Fact]
        public void NetworkJobFollowsTheCloud()
        {
            var heard = new List<object>();
            Action<object, object> handler = (data, extra) => heard.Add(data);
            // MsgEvent is reached statically, so the subscription outlives the test unless the
            // finally below removes it.
            MsgEvent.Subscribe("system:network", handler);
            try
            {
                IJob job = new NetworkJob();
                job.Execute();
                Assert.True(Global.Instance.Online);

                // With the server stopped, the next Execute can no longer reach the cloud and the
                // flag turns false.
                server.Stop();
                job.Execute();
                Assert.False(Global.Instance.Online);
                // Each Execute published its outcome once: true while the server ran, false after
                // it stopped.
                Assert.Equal(new object[] { true, false }, heard.ToArray());
            }
            finally
            {
                MsgEvent.Unsubscribe("system:network", handler);
            }
        }

        // The rows a granted registration leaves: the store the goods belong to.
        private void Registered()
        {
            NewDatabase(dir);
            // Qualified because this class's own parameterless Registered would otherwise be found
            // first by name.
            TestEnvironment.Registered(new Authc { Id = "1", TenantId = "T1", StoreId = "S1", PosNo = "01" });
        }

        [Fact]
        public void StockCheckGoodsComeFromAllPages()
        {
            Registered();

            var result = StockUtils.Instance.GetAllInventoryGoodsLists("C1");

            Assert.True(result.Item1, result.Item2);
            // There are 501 C1 goods across two pages, and good 7 is split into one row per
            // barcode: 501 + 1 = 502. Q1 of check C2 is excluded.
            Assert.Equal(502, result.Item3.Count);
            // Both rows of the split good keep AllCode "P7,X7", and each takes one of the codes as
            // its ProductNo.
            Assert.Equal(new[] { "P7", "X7" }, result.Item3.Where(x => x.AllCode == "P7,X7").Select(x => x.ProductNo).OrderBy(x => x));
        }

        [Fact]
        public void LargeStockCheckIsAdded()
        {
            Registered();
            // 3000 detail lines go in a single request.
            var details = Enumerable.Range(1, 3000).Select(i => new Dictionary<string, object> { { "productNo", "商品" + i }, { "quantity", i } }).ToList();

            var result = StockUtils.Instance.InventoryCheckAdd(new Dictionary<string, object> { { "storeId", "S1" }, { "details", details } });

            Assert.True(result.Item1, result.Item3);
            // The returned data carries the pos number of the registered Authc, 01, which the
            // request itself never passed.
            Assert.Equal("01", result.Item4["posNo"]);
        }
    }
}
