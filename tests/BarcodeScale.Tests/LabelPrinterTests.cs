/*
 * Shares one prepared database among all label printer tests. LabelPrinterData registers,
 * downloads the sample data once, adds a second spec that shares a barcode, and marks only one
 * product as new. Each test then opens its own MainForm on that database with no saved printer
 * settings. It drives the window mostly by calling its private handlers by name and reads results
 * from the grid, the controls or rendered previews. Dispose closes every open window and deletes
 * the settings file, so the next test starts from defaults.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CloudApi;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using EPOS.Common;
using EPOS.Common.Utils;
using LabelPrinterV3;
using LabelPrinterV3.Utils;
using Xunit;
using static BarcodeScale.Tests.TestEnvironment;

namespace BarcodeScale.Tests
{
    // The database a registration and a data download leave (download from the cloud stand-in's
    // sample data, done once), plus a second spec sharing 纸巾's barcode and 洗洁精 created today.
    public class LabelPrinterData : IDisposable
    {
        /// <summary>
        /// Public so OpenOn can point DataDir back here before each window opens.
        /// </summary>
        public readonly string Dir = TempDir("label");
        private readonly CloudServer server;

        public LabelPrinterData()
        {
            RegisteredToSampleStore(Dir);
            server = StartCloud(SampleData);
            // The result is ignored; the tests rely on the download having filled the tables.
            FullDownload(out _);

            // A second spec of product P04, with its own S01 price of 28, so a scan of P04's
            // barcode matches two goods.
            SqliteUtils.Execute("insert into pos_product_spec (id, tenantId, productId, specification, deleteFlag) values ('SP04B', '1001', 'P04', '20包', 0)");
            SqliteUtils.Execute("insert into pos_store_product (id, tenantId, storeId, productId, specId, status, salePrice, vipPrice) values ('SPR04B', '1001', 'S01', 'P04', 'SP04B', 1, 28, 27)");
            // Every product is dated 2020 except P03, dated today, so with 7 new-product days
            // exactly one product counts as new.
            SqliteUtils.Execute("update pos_product set createDate = '2020-01-01 00:00:00'");
            SqliteUtils.Execute("update pos_product set createDate = '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where id = 'P03'");
            BarcodeScale.Core.Utils.ConfigUtils.SaveConfig("PRODUCT", "product_newProductDay", "7");
        }

        public void Dispose()
        {
            server.Stop();
            LeaveDataDir(Dir);
        }
    }

    // The label printer window (LabelPrinterV3.MainForm) on that database, shown under Xvfb.
    public class LabelPrinterTests : IClassFixture<LabelPrinterData>, IDisposable
    {
        /// <summary>
        /// The settings file sits under the application folder and every window reads it, so it is
        /// deleted around each test.
        /// </summary>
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
            // DataDir, the authorization and the caches are reset to the fixture's database before
            // each window, so every test starts from the same state.
            Global.DataDir = data.Dir;
            Global.Instance.InitAuthc();
            ReloadCaches();
            if (File.Exists(ConfigFile)) File.Delete(ConfigFile);
            return Open();
        }

        public void Dispose()
        {
            CloseAll();
        }

        internal static void CloseAll()
        {
            CloseOpenForms();
            if (File.Exists(ConfigFile)) File.Delete(ConfigFile);
        }

        private static MainForm Open()
        {
            var f = new MainForm();
            f.Show();
            Application.DoEvents();
            return f;
        }

        private GridPanel Grid
        {
            get { return Field<SuperGridControl>(form, "gridProduct").PrimaryGrid; }
        }

        // The filled rows as "name/salePrice/unit".
        private string[] Rows()
        {
            // Rows without a Tag, such as one left by a refused scan, are skipped.
            return Grid.Rows.Cast<GridRow>().Where(r => r.Tag != null)
                .Select(r => r.Cells["Name"].Value + "/" + Convert.ToDecimal(r.Cells["SalePrice"].Value).ToString("0.00") + "/" + r.Cells["UnitName"].Value).ToArray();
        }

        // Types a barcode into the active row's barcode cell and leaves it.
        private GridRow Scan(string barcode)
        {
            // AddGoods makes a new active row. The barcode is then set, and CloseEdit is called as
            // the grid would on leaving the cell, which starts the lookup.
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
            // Goods come in the order of S01's list, not the order of the names given.
            foreach (var p in StoreProductUtils.Instance.GetStoreProductList("S01").Item3.Where(p => names.Contains(p.Name)))
                Call(form, "AddProduct2Grid", ObjectUtils.Copy(p), 1);
        }

        [Fact]
        public void StartUpBindsStoresAndRestoresSettingsAndLastTemplate()
        {
            var stores = Field<ComboBoxEx>(form, "cbxStore");
            // Both stores of the sample data are listed, with the registered S01 selected.
            Assert.Equal(2, stores.Items.Count);
            Assert.Equal("S01", stores.SelectedValue);

            // each printer setting change is saved at once; the last template is remembered
            Field<ComboBoxEx>(form, "printerDpiCom").SelectedIndex = 1;
            Field<CheckBoxX>(form, "cbxWeightJinPrice").Checked = true;
            Field<Control>(form, "itemBarCodeCom").Location = new Point(33, 44);
            var tem = Path.Combine(data.Dir, "my.tem");
            Assert.True((bool)Call(form, "SaveTem", tem));
            // Spaces are stripped so the check does not depend on JSON layout; DPI index 1 is
            // stored as 300.
            Assert.Contains("\"dpi\":300", File.ReadAllText(ConfigFile).Replace(" ", ""));
            form.Close();

            // A new window reads the saved file, and the DPI, the per-jin box and the moved
            // barcode all come back.
            var again = Open();
            Assert.Equal("300", Field<ComboBoxEx>(again, "printerDpiCom").SelectedValue);
            Assert.True(Field<CheckBoxX>(again, "cbxWeightJinPrice").Checked);
            Assert.Equal(new Point(33, 44), Field<Control>(again, "itemBarCodeCom").Location);
            Assert.Equal("CODE_128", Field<ComboBoxEx>(again, "cbxBarcodeFormat").SelectedValue);
        }

        [Fact]
        public void FirstStartInA4ModeShowsTheDriverPortAndThePrinterList()
        {
            Assert.True(Field<CheckBoxX>(form, "cbxPrinterTypeBlank").Checked);
            // With no saved settings, the window starts in A4 mode on the driver port.
            Assert.Equal("驱动", Field<ComboBoxEx>(form, "printerPortCom").SelectedValue);
            Field<SuperTabControl>(form, "superTabControl1").SelectedTabIndex = 1;
            // On the second tab the printer list is shown and the COM port choice is hidden.
            Assert.True(Field<Control>(form, "printerDriverCom").Visible);
            Assert.False(Field<Control>(form, "cbxComPort").Visible);
        }

        [Fact]
        public void ScanFillsOneHitClearsNoHitRefusesRepeatAndPicksAmongSeveral()
        {
            var row = Scan("6901234567892");
            // 6901234567892 matches only 洗洁精, which is filled with its S01 price.
            Assert.Equal("洗洁精", row.Cells["Name"].Value);
            Assert.Equal(9.9m, row.Cells["SalePrice"].Value);

            var repeat = Scan("6901234567892");
            // A barcode already in the grid is refused: the new row stays unfilled and only one
            // filled row exists.
            Assert.Null(repeat.Tag);
            Assert.Single(Rows());

            var none = Scan("0000000");
            Assert.Null(none.Tag);
            // A barcode with no match clears the typed text.
            Assert.Equal(string.Empty, none.Cells["BarCode"].Value);

            Field<SuperGridControl>(form, "gridProduct").Focus();
            Application.DoEvents();
            // This barcode matches both specs of P04, so a picker opens listing the two.
            Scan("6901234567915");
            var picker = Application.OpenForms.OfType<SelectGoodsForm>().Single();
            Assert.Equal(2, Field<DataGridView>(picker, "gridView").Rows.Count);
        }

        [Fact]
        public void PickerAddsTheChosenGoods()
        {
            Call(form, "selectGoodsCom_Click", null, EventArgs.Empty);
            var picker = Application.OpenForms.OfType<SelectGoodsForm>().Single();
            var grid = Field<DataGridView>(picker, "gridView");
            // S01's five goods are the sample's four products plus the added spec.
            Assert.Equal(5, grid.Rows.Count);
            grid.Rows[0].Selected = true;
            grid.Rows[2].Selected = true;
            Call(picker, "submitCom_Click", null, EventArgs.Empty);

            Assert.Equal(2, Rows().Length);
            // Submitting adds the two selected goods and hides the picker.
            Assert.False(picker.Visible);
        }

        [Fact]
        public void NewProductsAreThoseCreatedWithinTheSetDays()
        {
            Call(form, "BtnAddNewProduct_Click", null, EventArgs.Empty);
            // Only P03 was created within the 7 days.
            Assert.Equal(new[] { "洗洁精/9.90/瓶" }, Rows());
        }

        [Fact]
        public void SpecialPriceGoodsComeFromTheStorePromotions()
        {
            Call(form, "BtnPromotion_Click", null, EventArgs.Empty);
            var banana = Grid.Rows.Cast<GridRow>().Single(r => "香蕉".Equals(r.Cells["Name"].Value));
            // The banana's special price comes from the S01 promotions.
            Assert.Equal(4.99m, banana.Cells["SpecialPrice"].Value);
        }

        [Fact]
        public void DeleteSelectedThenAll()
        {
            AddProducts("洗洁精", "香蕉");
            // Row 0 holds 香蕉 here, so deleting the active row leaves 洗洁精.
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
            // 2024-01-01 plus 10 valid days gives 2024-01-11.
            Assert.Equal("2024-01-11", row.Cells["ValidDate"].Value);

            row.Cells["ValidDate"].Value = "2024-02-01";
            Call(form, "gridProduct_EndEdit", null, new GridEditEventArgs(row.Cells["ValidDate"]));
            // Editing the valid date moves the produce date back by the 10 valid days: 2024-02-01
            // minus 10 is 2024-01-22.
            Assert.Equal("2024-01-22", row.Cells["ProduceDate"].Value);
        }

        [Fact]
        public void PerJinPriceHalvesWeighedGoods()
        {
            AddProducts("香蕉", "洗洁精");
            Field<CheckBoxX>(form, "cbxWeightJinPrice").Checked = true;
            // Goods sold by the kilogram show half the price per 市斤, so 6.50 becomes 3.25. Goods
            // sold by the bottle keep their price, and unticking the box restores the kilogram
            // price.
            Assert.Equal(new[] { "香蕉/3.25/市斤", "洗洁精/9.90/瓶" }, Rows());
            Field<CheckBoxX>(form, "cbxWeightJinPrice").Checked = false;
            Assert.Equal(new[] { "香蕉/6.50/千克", "洗洁精/9.90/瓶" }, Rows());
        }

        [Fact]
        public void ChangeStoreTakesItsPricesAndDropsGoodsItDoesNotSell()
        {
            AddProducts("红富士苹果", "香蕉", "洗洁精");
            Field<ComboBoxEx>(form, "cbxStore").SelectedValue = "S02";
            Application.DoEvents();
            // S02's prices replace S01's, and 香蕉, which S02 does not sell, is dropped.
            Assert.Equal(new[] { "红富士苹果/13.50/千克", "洗洁精/10.50/瓶" }, Rows());
        }

        [Fact]
        public void LabelTypeLoadsItsDefaultTemplate()
        {
            var barcode = Field<Control>(form, "itemBarCodeCom");
            var shipped = barcode.Location;
            barcode.Location = new Point(1, 1);
            Field<ComboBoxEx>(form, "cbxLabelType").SelectedIndex = 1;
            // Choosing a label type reloads its default template, which puts the moved barcode
            // back.
            Assert.Equal(shipped, barcode.Location);
        }

        [Fact]
        public void DesignDragsElementsSetsPageSizeAndPreviewsTheActiveRow()
        {
            var barcode = Field<Control>(form, "itemBarCodeCom");
            var start = barcode.Location;
            Call(form, "itemBarCodeCom_MouseDown", barcode, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Call(form, "itemBarCodeCom_MouseMove", barcode, new MouseEventArgs(MouseButtons.Left, 0, 25, 15, 0));
            Call(form, "itemBarCodeCom_MouseUp", barcode, new MouseEventArgs(MouseButtons.Left, 1, 25, 15, 0));
            // A press at (5, 5) and a move to (25, 15) shift the element by (20, 10).
            Assert.Equal(new Point(start.X + 20, start.Y + 10), barcode.Location);

            var pageSize = Field<ComboBoxEx>(form, "designPageSizeCom");
            pageSize.Text = "40*30";
            Call(form, "DesignPageSizeCom_SelectedValueChanged", pageSize, EventArgs.Empty);
            // Choosing 40*30 sets the label width to 40.
            Assert.Equal(40m, Field<NumericUpDown>(form, "labelWidthCom").Value);

            Scan("6901234567892");
            Grid.SetActiveRow((GridRow)Grid.Rows[0]);
            using (var bmp = Preview())
            {
                int dark = 0;
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                        if (bmp.GetPixel(x, y).GetBrightness() < 0.2f) dark++;
                // More than 200 near-black pixels show that the label was drawn with the row's
                // data.
                Assert.True(dark > 200, "dark pixels: " + dark);
            }

            // a text holding two placeholders previews as their two values
            var name = Field<Control>(form, "textBoxExt1");
            // The placeholders take 洗洁精 and 9.9 and match the typed text pixel for pixel, so the
            // price renders as 9.9, not 9.90.
            name.Text = "#品名# #零售价#";
            using (var filled = Preview())
            {
                name.Text = "洗洁精 9.9";
                using (var typed = Preview())
                    Assert.Equal(0, Differences(filled, 0, typed, 0, filled.Width, filled.Height));
            }
        }

        private Bitmap Preview()
        {
            var preview = Field<Control>(form, "previewPanel");
            // The caller disposes the bitmap. Painting goes through the form's own Paint handler
            // onto a white background.
            var bmp = new Bitmap(preview.Width, preview.Height);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                Call(form, "previewPanel_Paint", preview, new PaintEventArgs(g, preview.ClientRectangle));
            }
            return bmp;
        }

        // The pixels that differ between a's width x height area at (ax, 0) and b's at (bx, 0).
        internal static int Differences(Bitmap a, int ax, Bitmap b, int bx, int width, int height)
        {
            int differ = 0;
            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                    if (a.GetPixel(ax + x, y) != b.GetPixel(bx + x, y)) differ++;
            return differ;
        }

        [Fact]
        public void TemplateSavedAndReopenedIsEqual()
        {
            Field<Control>(form, "itemBarCodeCom").Location = new Point(21, 12);
            var tem = Path.Combine(data.Dir, "equal.tem");
            Assert.True((bool)Call(form, "SaveTem", tem));
            var saved = File.ReadAllText(tem);

            var other = Open();
            // The second window draws the saved text and serializes its template back; the two
            // strings are equal only if every field survives the round trip.
            Call(other, "DrawTemplate", saved);
            Assert.Equal(saved, JsonUtils.Serialize(Call(other, "GetPrinterTemplate", false)));
        }
    }
}
