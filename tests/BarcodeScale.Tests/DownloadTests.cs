/*
 * Each test builds a database registered to the sample store, then serves the sample cloud data
 * plus 4100 extra products from a server it starts itself. StartCloud writes the current data
 * object to a file and restarts the server. A test can therefore edit data and call StartCloud
 * again to change what the cloud answers. The download windows run through FullDownload and
 * DownloadForm with RunCancellingDialogs. Dispose stops whichever server is still running.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CloudApi;
using EPOS.Common;
using LabelPrinterV3;
using Newtonsoft.Json.Linq;
using Xunit;
using static BarcodeScale.Tests.TestEnvironment;

namespace BarcodeScale.Tests
{
    // The data download (DownloadControl over DownloadApi) from the cloud stand-in into a fresh
    // database: the stand-in's sample data plus 4100 more products, so products come in 3 pages of 2000.
    public class DownloadTests : IDisposable
    {
        private readonly string dir = TempDir("download");
        private readonly JObject data;
        private CloudServer server;

        public DownloadTests()
        {
            // The database is registered to the sample store S01 before the cloud data is read.
            RegisteredToSampleStore(dir);

            data = JObject.Parse(File.ReadAllText(SampleData));
            var products = (JArray)data["apis"]["product.lists"];
            for (int i = 1; i <= 4100; i++)
            {
                // Adds 4100 minimal products in category C02 to the sample's own products.
                products.Add(new JObject { { "id", "X" + i }, { "categoryId", "C02" }, { "categoryPath", "C02" }, { "name", "商品" + i }, { "deleteFlag", 0 } });
            }
        }

        public void Dispose()
        {
            if (server != null) server.Stop();
            LeaveDataDir(dir);
        }

        private void StartCloud()
        {
            // Any previous server is stopped first, so the new one starts on the updated file.
            if (server != null) server.Stop();
            var file = Path.Combine(dir, "cloud.json");
            File.WriteAllText(file, data.ToString());
            server = TestEnvironment.StartCloud(file);
        }

        [Fact]
        public void FullDownloadFillsTheDatabase()
        {
            StartCloud();

            var result = FullDownload(out _);

            Assert.True(result.Item1, result.Item2);
            // The 4100 added products plus the sample's 4 make 4104, taken in pages of 2000, 2000
            // and 104.
            Assert.Equal(4104L, Scalar<long>("select count(*) from pos_product"));
            Assert.Equal(4L, Scalar<long>("select count(*) from pos_store_product where storeId = 'S01'"));
            // Store prices of other stores are left out.
            Assert.Equal(0L, Scalar<long>("select count(*) from pos_store_product where storeId <> 'S01'"));
            Assert.Equal(12.8m, Scalar<decimal>("select salePrice from pos_store_product where specId = 'SP01'"));
            Assert.Equal("2024-03-15", Scalar<string>("select startDate from pos_promotion_ticket where id = 'PT02'"));
            Assert.Equal(1L, Scalar<long>("select count(*) from pos_promotion_brand where ticketId = 'PT02'"));
            Assert.Equal(2L, Scalar<long>("select products from pos_product_category where id = 'C01'"));
            Assert.Equal("总部门店", Global.Instance.Store.Name);
            // One version row is kept per data type listed in the sample data.
            Assert.Equal(((JObject)data["dataTypes"]).Count, Scalar<long>("select count(*) from pos_data_version"));
        }

        [Fact]
        public void IncrementalDownloadTakesOnlyChangedTypes()
        {
            StartCloud();
            Assert.True(FullDownload(out _).Item1);
            using (var db = Global.Instance.OpenDataBase)
            {
                // P01 is removed locally only, to show whether a later pass fetches products
                // again.
                db.Execute("delete from pos_product where id = 'P01'");
            }

            // Same versions: nothing is fetched, so the deleted product stays away.
            using (var form = new DownloadForm())
            {
                RunCancellingDialogs(form);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal(0L, Scalar<long>("select count(*) from pos_product where id = 'P01'"));

            // One brand renamed on the cloud: only the brands come again.
            var oldVersion = Scalar<string>("select version from pos_data_version where dataType = 'ProductBrandDownload'");
            data["apis"]["product.brand.lists"][0]["name"] = "果园鲜";
            StartCloud();
            using (var form = new DownloadForm())
            {
                RunCancellingDialogs(form);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal("果园鲜", Scalar<string>("select name from pos_product_brand where id = 'B01'"));
            // The brand type gets a new version. Products were not fetched, so P01 is still
            // missing.
            Assert.NotEqual(oldVersion, Scalar<string>("select version from pos_data_version where dataType = 'ProductBrandDownload'"));
            Assert.Equal(0L, Scalar<long>("select count(*) from pos_product where id = 'P01'"));

            // Local versions that can't be read fail the pass instead of finding nothing to update.
            using (var db = Global.Instance.OpenDataBase)
            {
                // With the versions table dropped, the pass ends in Cancel after one dialog.
                db.Execute("drop table pos_data_version");
            }
            using (var form = new DownloadForm())
            {
                Assert.Equal(1, RunCancellingDialogs(form));
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
            }
        }

        [Fact]
        public void TickDuringAPassStartsNoOther()
        {
            var control = new DownloadControl();
            // Marks a pass as already running, as a timer tick would find it mid-download.
            typeof(DownloadControl).GetField("isDownloading", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(control, true);
            Call(control, "StartDownload");
            // No error was recorded, so StartDownload returned without starting a second pass.
            Assert.Null(Field<object>(control, "downloadError"));
        }

        [Fact]
        public void FailingTypeIsRetriedThenReportedWithNothingWritten()
        {
            // The units' api answers an error; the store list before it downloads fine.
            ((JObject)data["apis"]).Remove("product.unit.lists");
            StartCloud();

            var result = FullDownload(out var dialogs);

            Assert.False(result.Item1);
            Assert.Equal(1, dialogs);
            // The message tells of the third retry and of the final failure.
            Assert.Contains("第3次尝试重新下载", result.Item2);
            Assert.Contains("多次尝试，仍然下载失败", result.Item2);
            // Store info that downloaded before the failure is not kept, no versions are saved,
            // and no store is loaded into Global.
            Assert.Equal(0L, Scalar<long>("select count(*) from pos_store_info"));
            Assert.Equal(0L, Scalar<long>("select count(*) from pos_data_version"));
            Assert.Null(Global.Instance.Store);
        }
    }
}
