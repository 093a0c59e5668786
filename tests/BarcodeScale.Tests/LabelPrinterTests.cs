using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using CloudApi;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using EPOS.Common;
using EPOS.Common.Utils;
using EPOS.Entity;
using EPOS.Entity.Cache;
using LabelPrinterV3;
using LabelPrinterV3.Utils;
using Xunit;

namespace BarcodeScale.Tests
{
    // The database a registration and a data download leave (download from the cloud stand-in's
    // sample data, done once), plus a second spec sharing 纸巾's barcode and 洗洁精 created today.
    public class LabelPrinterData : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "label-" + Guid.NewGuid().ToString("N"));
        private readonly CloudServer server;

        public LabelPrinterData()
        {
            Global.DataDir = Dir;
            InitData.InitDataBase();
            using (var db = Global.Instance.OpenDataBase)
            {
                db.Insert(new Authc { Id = "1", TenantId = "T001", StoreId = "S01", StoreNo = "0000" });
            }
            Global.Instance.InitAuthc();
            Global.Instance.InstallStoreInfo();

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server = new CloudServer(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-data.json"));
            server.Start();
            OpenApiUtils.ServerUrl = string.Format("http://127.0.0.1:{0}/openapi", port);

            var form = new Form();
            var control = new DownloadControl();
            form.Controls.Add(control);
            form.Shown += (s, e) => control.TimerStartDownload(true);
            control.Download += (s, e) => form.BeginInvoke(new Action(form.Close));
            Application.Run(form);

            SqliteUtils.Execute("insert into pos_product_spec (id, tenantId, productId, specification, deleteFlag) values ('SP04B', 'T001', 'P04', '20包', 0)");
            SqliteUtils.Execute("insert into pos_store_product (id, tenantId, storeId, productId, specId, status, salePrice, vipPrice) values ('SPR04B', 'T001', 'S01', 'P04', 'SP04B', 1, 28, 27)");
            SqliteUtils.Execute("update pos_product set createDate = '2020-01-01 00:00:00'");
            SqliteUtils.Execute("update pos_product set createDate = '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where id = 'P03'");
            BarcodeScale.Core.Utils.ConfigUtils.SaveConfig("PRODUCT", "product_newProductDay", "7");
        }

        public void Dispose()
        {
            server.Stop();
            Global.DataDir = "assistant_data";
            if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
        }
    }

    // The label printer window (LabelPrinterV3.MainForm) on that database, shown under Xvfb.
    public class LabelPrinterTests : IClassFixture<LabelPrinterData>, IDisposable
    {
        private static readonly string ConfigFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "label", "labelPrinter.config");
        private readonly LabelPrinterData data;
        private readonly MainForm form;

        public LabelPrinterTests(LabelPrinterData data)
        {
            this.data = data;
            form = OpenOn(data);
        }

        // A new window on the prepared database, with no saved printer settings.
        internal static MainForm OpenOn(LabelPrinterData data)
        {
            Global.DataDir = data.Dir;
            Global.Instance.InitAuthc();
            // caches of the process: start each window on this database
            typeof(StoreProductUtils).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            DataCacheManager.GetCacheList<StoreInfo>(DataCacheEnum.StoreInfo, true);
            DataCacheManager.GetCacheList<ProductCategory>(DataCacheEnum.ProductCategory, true);
            DataCacheManager.GetCacheList<PromotionEntity>(DataCacheEnum.PROMOTION, true);
            if (File.Exists(ConfigFile)) File.Delete(ConfigFile);
            return Open();
        }

        public void Dispose()
        {
            CloseAll();
        }

        internal static void CloseAll()
        {
            foreach (var f in Application.OpenForms.Cast<Form>().ToList())
                f.Close();
            if (File.Exists(ConfigFile)) File.Delete(ConfigFile);
        }

        private static MainForm Open()
        {
            var f = new MainForm();
            f.Show();
            Application.DoEvents();
            return f;
        }

        internal static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);
        }

        internal static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        private GridPanel Grid
        {
            get { return Get<SuperGridControl>(form, "gridProduct").PrimaryGrid; }
        }

        // The filled rows as "name/salePrice/unit".
        private string[] Rows()
        {
            return Grid.Rows.Cast<GridRow>().Where(r => r.Tag != null)
                .Select(r => r.Cells["Name"].Value + "/" + Convert.ToDecimal(r.Cells["SalePrice"].Value).ToString("0.00") + "/" + r.Cells["UnitName"].Value).ToArray();
        }

        // Types a barcode into the active row's barcode cell and leaves it.
        private GridRow Scan(string barcode)
        {
            Call(form, "AddGoods_Click", null, EventArgs.Empty);
            var row = (GridRow)Grid.ActiveRow;
            row.Cells["BarCode"].Value = barcode;
            Call(form, "GridProduct_CloseEdit", null, new GridCloseEditEventArgs(row.Cells["BarCode"]));
            return row;
        }

        private void AddProducts(params string[] names)
        {
            AddProducts(form, names);
        }

        internal static void AddProducts(MainForm form, params string[] names)
        {
            foreach (var p in StoreProductUtils.Instance.GetStoreProductList("S01").Item3.Where(p => names.Contains(p.Name)))
                Call(form, "AddProduct2Grid", ObjectUtils.Copy(p), 1);
        }

        [Fact]
        public void StartUpBindsStoresAndRestoresSettingsAndLastTemplate()
        {
            var stores = Get<ComboBoxEx>(form, "cbxStore");
            Assert.Equal(2, stores.Items.Count);
            Assert.Equal("S01", stores.SelectedValue);

            // each printer setting change is saved at once; the last template is remembered
            Get<ComboBoxEx>(form, "printerDpiCom").SelectedIndex = 1;
            Get<CheckBoxX>(form, "cbxWeightJinPrice").Checked = true;
            Get<Control>(form, "itemBarCodeCom").Location = new Point(33, 44);
            var tem = Path.Combine(data.Dir, "my.tem");
            Assert.True((bool)Call(form, "SaveTem", tem));
            Assert.Contains("\"dpi\":300", File.ReadAllText(ConfigFile).Replace(" ", ""));
            form.Close();

            var again = Open();
            Assert.Equal("300", Get<ComboBoxEx>(again, "printerDpiCom").SelectedValue);
            Assert.True(Get<CheckBoxX>(again, "cbxWeightJinPrice").Checked);
            Assert.Equal(new Point(33, 44), Get<Control>(again, "itemBarCodeCom").Location);
            Assert.Equal("CODE_128", Get<ComboBoxEx>(again, "cbxBarcodeFormat").SelectedValue);
        }

        [Fact]
        public void ScanFillsOneHitClearsNoHitRefusesRepeatAndPicksAmongSeveral()
        {
            var row = Scan("6901234567892");
            Assert.Equal("洗洁精", row.Cells["Name"].Value);
            Assert.Equal(9.9m, row.Cells["SalePrice"].Value);

            var repeat = Scan("6901234567892");
            Assert.Null(repeat.Tag);
            Assert.Single(Rows());

            var none = Scan("0000000");
            Assert.Null(none.Tag);
            Assert.Equal(string.Empty, none.Cells["BarCode"].Value);

            Get<SuperGridControl>(form, "gridProduct").Focus();
            Application.DoEvents();
            Scan("6901234567915");
            var picker = Application.OpenForms.OfType<SelectGoodsForm>().Single();
            Assert.Equal(2, Get<DataGridView>(picker, "gridView").Rows.Count);
        }

        [Fact]
        public void PickerAddsTheChosenGoods()
        {
            Call(form, "selectGoodsCom_Click", null, EventArgs.Empty);
            var picker = Application.OpenForms.OfType<SelectGoodsForm>().Single();
            var grid = Get<DataGridView>(picker, "gridView");
            Assert.Equal(5, grid.Rows.Count);
            grid.Rows[0].Selected = true;
            grid.Rows[2].Selected = true;
            Call(picker, "submitCom_Click", null, EventArgs.Empty);

            Assert.Equal(2, Rows().Length);
            Assert.False(picker.Visible);
        }

        [Fact]
        public void NewProductsAreThoseCreatedWithinTheSetDays()
        {
            Call(form, "BtnAddNewProduct_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "洗洁精/9.90/瓶" }, Rows());
        }

        [Fact]
        public void SpecialPriceGoodsComeFromTheStorePromotions()
        {
            Call(form, "BtnPromotion_Click", null, EventArgs.Empty);
            var banana = Grid.Rows.Cast<GridRow>().Single(r => "香蕉".Equals(r.Cells["Name"].Value));
            Assert.Equal(4.99m, banana.Cells["SpecialPrice"].Value);
        }

        [Fact]
        public void DeleteSelectedThenAll()
        {
            AddProducts("洗洁精", "香蕉");
            Grid.SetActiveRow((GridRow)Grid.Rows[0]);
            Call(form, "deleteSelectedCom_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "洗洁精/9.90/瓶" }, Rows());
            Call(form, "deleteAllCom_Click", null, EventArgs.Empty);
            Assert.Empty(Rows());
        }

        [Fact]
        public void ProduceDateValidDaysAndValidDateStayInStep()
        {
            var row = Scan("6901234567892");
            Grid.SetActiveRow(row);
            row.Cells["ProduceDate"].Value = "2024-01-01";
            row.Cells["ValidDays"].Value = 10;
            Call(form, "gridProduct_EndEdit", null, new GridEditEventArgs(row.Cells["ValidDays"]));
            Assert.Equal("2024-01-11", row.Cells["ValidDate"].Value);

            row.Cells["ValidDate"].Value = "2024-02-01";
            Call(form, "gridProduct_EndEdit", null, new GridEditEventArgs(row.Cells["ValidDate"]));
            Assert.Equal("2024-01-22", row.Cells["ProduceDate"].Value);
        }

        [Fact]
        public void PerJinPriceHalvesWeighedGoods()
        {
            AddProducts("香蕉", "洗洁精");
            Get<CheckBoxX>(form, "cbxWeightJinPrice").Checked = true;
            Assert.Equal(new[] { "香蕉/3.25/市斤", "洗洁精/9.90/瓶" }, Rows());
            Get<CheckBoxX>(form, "cbxWeightJinPrice").Checked = false;
            Assert.Equal(new[] { "香蕉/6.50/千克", "洗洁精/9.90/瓶" }, Rows());
        }

        [Fact]
        public void ChangeStoreTakesItsPricesAndDropsGoodsItDoesNotSell()
        {
            AddProducts("红富士苹果", "香蕉", "洗洁精");
            Get<ComboBoxEx>(form, "cbxStore").SelectedValue = "S02";
            Application.DoEvents();
            Assert.Equal(new[] { "红富士苹果/13.50/千克", "洗洁精/10.50/瓶" }, Rows());
        }

        [Fact]
        public void LabelTypeLoadsItsDefaultTemplate()
        {
            var barcode = Get<Control>(form, "itemBarCodeCom");
            var shipped = barcode.Location;
            barcode.Location = new Point(1, 1);
            Get<ComboBoxEx>(form, "cbxLabelType").SelectedIndex = 1;
            Assert.Equal(shipped, barcode.Location);
        }

        [Fact]
        public void DesignDragsElementsSetsPageSizeAndPreviewsTheActiveRow()
        {
            var barcode = Get<Control>(form, "itemBarCodeCom");
            var start = barcode.Location;
            Call(form, "itemBarCodeCom_MouseDown", barcode, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Call(form, "itemBarCodeCom_MouseMove", barcode, new MouseEventArgs(MouseButtons.Left, 0, 25, 15, 0));
            Call(form, "itemBarCodeCom_MouseUp", barcode, new MouseEventArgs(MouseButtons.Left, 1, 25, 15, 0));
            Assert.Equal(new Point(start.X + 20, start.Y + 10), barcode.Location);

            var pageSize = Get<ComboBoxEx>(form, "designPageSizeCom");
            pageSize.Text = "40*30";
            Call(form, "DesignPageSizeCom_SelectedValueChanged", pageSize, EventArgs.Empty);
            Assert.Equal(40m, Get<NumericUpDown>(form, "labelWidthCom").Value);

            Scan("6901234567892");
            Grid.SetActiveRow((GridRow)Grid.Rows[0]);
            var preview = Get<Control>(form, "previewPanel");
            using (var bmp = new Bitmap(preview.Width, preview.Height))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    Call(form, "previewPanel_Paint", preview, new PaintEventArgs(g, preview.ClientRectangle));
                }
                int dark = 0;
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                        if (bmp.GetPixel(x, y).GetBrightness() < 0.2f) dark++;
                Assert.True(dark > 200, "dark pixels: " + dark);
            }
        }

        [Fact]
        public void TemplateSavedAndReopenedIsEqual()
        {
            Get<Control>(form, "itemBarCodeCom").Location = new Point(21, 12);
            var tem = Path.Combine(data.Dir, "equal.tem");
            Assert.True((bool)Call(form, "SaveTem", tem));
            var saved = File.ReadAllText(tem);

            var other = Open();
            Call(other, "DrawTemplate", saved);
            Assert.Equal(saved, JsonUtils.Serialize(Call(other, "GetPrinterTemplate", false)));
        }
    }
}
