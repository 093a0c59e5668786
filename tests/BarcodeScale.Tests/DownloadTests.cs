using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using CloudApi;
using EPOS.Common;
using EPOS.Common.Utils;
using EPOS.Component;
using EPOS.Entity;
using LabelPrinterV3;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BarcodeScale.Tests
{
    // The data download (DownloadControl over DownloadApi) from the cloud stand-in into a fresh
    // database: the stand-in's sample data plus 4100 more products, so products come in 3 pages of 2000.
    public class DownloadTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "download-" + Guid.NewGuid().ToString("N"));
        private readonly JObject data;
        private CloudServer server;

        public DownloadTests()
        {
            Global.DataDir = dir;
            InitData.InitDataBase();
            using (var db = Global.Instance.OpenDataBase)
            {
                db.Insert(new Authc { Id = "1", TenantId = "T001", StoreId = "S01", StoreNo = "0000" });
            }
            Global.Instance.InitAuthc();
            Global.Instance.InstallStoreInfo();

            data = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-data.json")));
            var products = (JArray)data["apis"]["product.lists"];
            for (int i = 1; i <= 4100; i++)
            {
                products.Add(new JObject { { "id", "X" + i }, { "categoryId", "C02" }, { "categoryPath", "C02" }, { "name", "商品" + i }, { "deleteFlag", 0 } });
            }
        }

        public void Dispose()
        {
            if (server != null) server.Stop();
            Global.DataDir = "assistant_data";
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        private void StartCloud()
        {
            if (server != null) server.Stop();
            var file = Path.Combine(dir, "cloud.json");
            File.WriteAllText(file, data.ToString());
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server = new CloudServer(port, file);
            server.Start();
            OpenApiUtils.ServerUrl = string.Format("http://127.0.0.1:{0}/openapi", port);
        }

        private static T Scalar<T>(string sql)
        {
            using (var db = Global.Instance.OpenDataBase)
            {
                return db.ExecuteScalar<T>(sql);
            }
        }

        // Shows the window, answers 取消 to any dialog (counted in dialogs), and returns when it closes.
        private static int dialogs;

        private static void Show(Form form)
        {
            dialogs = 0;
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var dialog in Application.OpenForms.OfType<DialogForm>().ToList())
                    {
                        dialogs++;
                        dialog.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
                Application.Run(form);
            }
        }

        // A full download through the control on a plain host window; returns the result and the log.
        private static Tuple<bool, string> FullDownload()
        {
            bool result = false;
            string log = null;
            var form = new Form();
            var control = new DownloadControl();
            form.Controls.Add(control);
            form.Shown += (s, e) => control.TimerStartDownload(true);
            control.Download += (s, e) =>
            {
                result = e.Result;
                form.BeginInvoke(new Action(() => { log = control.Controls["txtInfo"].Text; form.Close(); }));
            };
            Show(form);
            return Tuple.Create(result, log);
        }

        [Fact]
        public void FullDownloadFillsTheDatabase()
        {
            StartCloud();

            var result = FullDownload();

            Assert.True(result.Item1, result.Item2);
            Assert.Equal(4104L, Scalar<long>("select count(*) from pos_product"));
            Assert.Equal(4L, Scalar<long>("select count(*) from pos_store_product where storeId = 'S01'"));
            Assert.Equal(0L, Scalar<long>("select count(*) from pos_store_product where storeId <> 'S01'"));
            Assert.Equal(12.8m, Scalar<decimal>("select salePrice from pos_store_product where specId = 'SP01'"));
            Assert.Equal("2024-03-15", Scalar<string>("select startDate from pos_promotion_ticket where id = 'PT02'"));
            Assert.Equal(1L, Scalar<long>("select count(*) from pos_promotion_brand where ticketId = 'PT02'"));
            Assert.Equal(2L, Scalar<long>("select products from pos_product_category where id = 'C01'"));
            Assert.Equal("总部门店", Global.Instance.Store.Name);
            Assert.Equal(((JObject)data["dataTypes"]).Count, Scalar<long>("select count(*) from pos_data_version"));
        }

        [Fact]
        public void IncrementalDownloadTakesOnlyChangedTypes()
        {
            StartCloud();
            Assert.True(FullDownload().Item1);
            using (var db = Global.Instance.OpenDataBase)
            {
                db.Execute("delete from pos_product where id = 'P01'");
            }

            // Same versions: nothing is fetched, so the deleted product stays away.
            using (var form = new DownloadForm())
            {
                Show(form);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal(0L, Scalar<long>("select count(*) from pos_product where id = 'P01'"));

            // One brand renamed on the cloud: only the brands come again.
            var oldVersion = Scalar<string>("select version from pos_data_version where dataType = 'ProductBrandDownload'");
            data["apis"]["product.brand.lists"][0]["name"] = "果园鲜";
            StartCloud();
            using (var form = new DownloadForm())
            {
                Show(form);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal("果园鲜", Scalar<string>("select name from pos_product_brand where id = 'B01'"));
            Assert.NotEqual(oldVersion, Scalar<string>("select version from pos_data_version where dataType = 'ProductBrandDownload'"));
            Assert.Equal(0L, Scalar<long>("select count(*) from pos_product where id = 'P01'"));
        }

        [Fact]
        public void FailingTypeIsRetriedThenReportedWithNothingWritten()
        {
            // The units' api answers an error; the store list before it downloads fine.
            ((JObject)data["apis"]).Remove("product.unit.lists");
            StartCloud();

            var result = FullDownload();

            Assert.False(result.Item1);
            Assert.Equal(1, dialogs);
            Assert.Contains("第3次尝试重新下载", result.Item2);
            Assert.Contains("多次尝试，仍然下载失败", result.Item2);
            Assert.Equal(0L, Scalar<long>("select count(*) from pos_store_info"));
            Assert.Equal(0L, Scalar<long>("select count(*) from pos_data_version"));
            Assert.Null(Global.Instance.Store);
        }
    }
}
