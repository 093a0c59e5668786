using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CloudApi;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors.DateTimeAdv;
using EPOS.Common;
using EPOS.Common.Utils;
using EPOS.Entity;
using LabelPrinterV3;
using LabelPrinterV3.Forms;
using LabelPrinterV3.Utils;
using Newtonsoft.Json.Linq;
using Xunit;
using static BarcodeScale.Tests.TestEnvironment;

namespace BarcodeScale.Tests
{
    // The label printer's four ticket buttons: each handler opens its picker, the test picks the
    // first ticket and accepts, and the rows that land in the window's grid are checked. Local data
    // comes from a download of the cloud stand-in's sample data (login store S01).
    public class TicketPickerTests : IDisposable
    {
        private readonly string dir = TempDir("tickets");
        private readonly JObject data;
        private CloudServer server;
        private MainForm window;
        private int messages;

        public TicketPickerTests()
        {
            RegisteredToSampleStore(dir);
            data = JObject.Parse(File.ReadAllText(SampleData));
            // A detail whose product the local data does not hold, first on its ticket.
            ((JArray)data["apis"]["purchase.receive.detail"]).Insert(0, new JObject { { "id", "PRD00" }, { "ticketId", "PR01" }, { "storeId", "S01" }, { "specId", "SPX" }, { "productNo", "9999" }, { "productName", "无档案" }, { "receiveQuantity", 5 } });
            ((JArray)data["apis"]["product.adjustPrice.detail"]).Insert(0, new JObject { { "id", "APD00" }, { "ticketId", "AP01" }, { "storeId", "S01" }, { "specId", "SPX" }, { "productNo", "9999" }, { "productName", "无档案" }, { "newSalePrice", 1 } });
            var file = Path.Combine(dir, "cloud.json");
            File.WriteAllText(file, data.ToString());
            server = StartCloud(file);

            using (var download = new DownloadForm())
            {
                RunCancellingDialogs(download);
                Assert.Equal(DialogResult.OK, download.DialogResult);
            }
            ReloadCaches();
        }

        private void OpenWindow()
        {
            window = new MainForm();
            window.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            if (window != null) window.Dispose();
            server.Stop();
            LeaveDataDir(dir);
        }

        private T Field<T>(string name)
        {
            if (window == null) OpenWindow();
            return TestEnvironment.Field<T>(window, name);
        }

        private object Call(string method, params object[] args)
        {
            if (window == null) OpenWindow();
            return TestEnvironment.Call(window, method, args);
        }

        // Runs a button handler; while its picker is open, accepts the picker's first ticket, and
        // closes any message box (counted in messages).
        private void Import<TPicker>(string handler) where TPicker : Form
        {
            Answering(typeof(TPicker), () => Call(handler, null, EventArgs.Empty));
        }

        private object Answering(Type picker, Func<object> run)
        {
            return TestEnvironment.Answering(form =>
            {
                if (form.GetType() == picker && form.Visible)
                {
                    ((Button)form.Controls.Find("btnOk", true)[0]).PerformClick();
                }
                else if (IsMessageBox(form))
                {
                    messages++;
                    form.Close();
                }
            }, run);
        }

        private List<GridRow> Rows()
        {
            return Field<SuperGridControl>("gridProduct").PrimaryGrid.Rows.Cast<GridRow>().Where(r => r.Tag is ProductExt).ToList();
        }

        private static GridRow Row(List<GridRow> rows, string specId)
        {
            return rows.Single(r => ((ProductExt)r.Tag).SpecId == specId);
        }

        [Fact]
        public void PromotionTicketAddsItsProductsAtThePromotionPrice()
        {
            Field<CheckBoxX>("cbxSelectStockQuantity").Checked = true;
            Field<CheckBoxX>("cbxSelectTicketQuantity").Checked = false;

            Import<SelectPromotionTicket>("BtnImpPromotionTicket_Click");

            // CX20240301: special price 4.99 for 香蕉; print number from the cloud stock (12).
            var row = Rows().Single();
            Assert.Equal("SP02", ((ProductExt)row.Tag).SpecId);
            Assert.Equal(4.99m, Convert.ToDecimal(row.Cells["SpecialPrice"].Value));
            Assert.Equal(12m, Convert.ToDecimal(row.Cells["PrintNum"].Value));
        }

        [Fact]
        public void PriceLabelTicketAddsRowsWithTicketQuantityAndId()
        {
            Field<CheckBoxX>("cbxSelectTicketQuantity").Checked = true;
            Field<CheckBoxX>("cbxSelectStockQuantity").Checked = false;

            Import<SelectProductPriceLabelForm>("BtnLabelTicket_Click");

            var rows = Rows();
            Assert.Equal(2, rows.Count);
            Assert.Equal(2m, Convert.ToDecimal(Row(rows, "SP03").Cells["PrintNum"].Value));
            Assert.Equal(1m, Convert.ToDecimal(Row(rows, "SP04").Cells["PrintNum"].Value));
            Assert.All(rows, r => Assert.Equal(1001L, Convert.ToInt64(r.Cells["ProductPriceLabelTicket"].Value)));
        }

        [Fact]
        public void AdjustPriceTicketAddsNewPricesAndSkipsUnknownProducts()
        {
            Field<CheckBoxX>("cbxSelectStockQuantity").Checked = false;
            Import<SelectAdjustPriceOrder>("BtnAdjustPriceTicket_Click");

            // Type "salePrice,vipPrice": both new prices; the detail without local product is not a row.
            var rows = Rows();
            Assert.Equal(2, rows.Count);
            Assert.Equal(11.80m, Convert.ToDecimal(Row(rows, "SP01").Cells["SalePrice"].Value));
            Assert.Equal(10.80m, Convert.ToDecimal(Row(rows, "SP01").Cells["VipPrice"].Value));
            Assert.Equal(9.50m, Convert.ToDecimal(Row(rows, "SP03").Cells["SalePrice"].Value));
            Assert.Equal(8.80m, Convert.ToDecimal(Row(rows, "SP03").Cells["VipPrice2"].Value));
        }

        [Fact]
        public void PurchaseReceiptAddsReceivedQuantitiesAndKeepsPromotionPrices()
        {
            // A later promotion of 香蕉 at a higher price (5.50) than CX20240301's 4.99.
            SqliteUtils.Execute("insert into pos_promotion_ticket (id, tenantId, sn, type, startDate, endDate, startTime, endTime, onlyMemberFlag, dayType) values ('PT03', '1001', 'CX20240401', 'p_t_s_zjtj', '2024-04-01', '2099-12-31', '00:00', '23:59', 0, 'N')");
            SqliteUtils.Execute("insert into pos_promotion_product (id, tenantId, ticketId, specId, discount, specialPrice) values ('PP03', '1001', 'PT03', 'SP02', 1000, 5.50)");
            ReloadCaches();
            Field<CheckBoxX>("cbxSelectTicketQuantity").Checked = true;
            Field<CheckBoxX>("cbxSelectStockQuantity").Checked = false;

            Import<PurchaseReceiptOrder>("BtnPurchaseReceiptTicket_Click");

            var rows = Rows();
            Assert.Equal(2, rows.Count);
            Assert.Equal(50m, Convert.ToDecimal(Row(rows, "SP01").Cells["PrintNum"].Value));
            Assert.Equal(30m, Convert.ToDecimal(Row(rows, "SP02").Cells["PrintNum"].Value));
            // The unknown detail does not keep the store's promotion (CX20240301) off 香蕉, and the
            // lower of the two promotion prices is kept.
            Assert.Equal(4.99m, Convert.ToDecimal(Row(rows, "SP02").Cells["SpecialPrice"].Value));

            // CX20240301 runs from 22:00 to 02:00; imported again at 01:30 it still prices 香蕉.
            SqliteUtils.Execute("update pos_promotion_ticket set startTime = '22:00', endTime = '02:00' where id = 'PT01'");
            ReloadCaches();
            Call("deleteAllCom_Click", null, EventArgs.Empty);
            Field<DateTimeInput>("dateTimeInput1").Value = DateTime.Today.AddHours(1.5);
            Import<PurchaseReceiptOrder>("BtnPurchaseReceiptTicket_Click");
            Assert.Equal(4.99m, Convert.ToDecimal(Row(Rows(), "SP02").Cells["SpecialPrice"].Value));
        }

        [Fact]
        public void PrintingPriceLabelRowsReportsTheTicketOnceAndAFailedReportPrintsNothing()
        {
            Field<CheckBoxX>("cbxSelectTicketQuantity").Checked = true;
            Field<CheckBoxX>("cbxSelectStockQuantity").Checked = false;
            Import<SelectProductPriceLabelForm>("BtnLabelTicket_Click");

            // 打印 on the A4 driver path (CUPS PDF queue): the ticket is counted once.
            var before = PrintCount();
            Field<CheckBoxX>("cbxPrinterTypeBlank").Checked = true;
            var driver = Field<ComboBoxEx>("printerDriverCom");
            driver.SelectedIndex = driver.FindStringExact("PDF");
            Answering(null, () => Call("OnPrintCom_Click", null, EventArgs.Empty));

            Assert.Equal(0, messages);
            Assert.Equal(before + 1, PrintCount());

            // A ticket the cloud does not know: the report fails and nothing is printed.
            foreach (var row in Rows())
            {
                row.Cells["ProductPriceLabelTicket"].Value = 9999L;
            }
            Assert.Empty((List<Hashtable>)Answering(null, () => Call("InstallPrintProduct", true)));
            Assert.Equal(1, messages);
            Assert.Equal(before + 1, PrintCount());
        }

        private static int PrintCount()
        {
            var res = ProductPriceLabelUtils.TicketList(1, null, null, null, "S01");
            Assert.True(res.Item1, res.Item2);
            return res.Item3.ListData.Single(t => t.Id == 1001).PrintCount;
        }
    }
}
