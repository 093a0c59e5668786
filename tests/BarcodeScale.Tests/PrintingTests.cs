using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CloudApi;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using EPOS.Common;
using LabelPrinterV3;
using LabelPrinterV3.Api;
using LabelPrinterV3.Entity;
using LabelPrinterV3.Utils;
using Xunit;
using static BarcodeScale.Tests.TestEnvironment;

namespace BarcodeScale.Tests
{
    // Printing from the label printer window's print button, through each path it offers, with its
    // default price-label template (品名 at 4,4, 零售价 at 3,31, barcode at 3,59 pixels) and two rows.
    // The printer SDK stand-in writes to the capture file; driver printing goes to the CUPS "PDF" queue.
    public class PrintingTests : IClassFixture<LabelPrinterData>, IDisposable
    {
        private readonly string capture = Path.Combine(Path.GetTempPath(), "capture-" + Guid.NewGuid().ToString("N") + ".txt");
        private readonly LabelPrinterData data;
        private readonly MainForm form;
        private readonly List<string> messages = new List<string>();

        public PrintingTests(LabelPrinterData data)
        {
            this.data = data;
            Environment.SetEnvironmentVariable("PRINTER_SDK_CAPTURE", capture);
            form = LabelPrinterTests.OpenOn(data);
            LabelPrinterTests.AddProducts(form, "洗洁精", "香蕉");
        }

        public void Dispose()
        {
            LabelPrinterTests.CloseAll();
            if (File.Exists(capture)) File.Delete(capture);
        }

        private T Get<T>(string name)
        {
            return Field<T>(form, name);
        }

        private void Select(string combo, string text)
        {
            var c = Get<ComboBoxEx>(combo);
            c.SelectedIndex = c.FindStringExact(text);
        }

        // Label printer of a brand on a port.
        private void LabelPrinter(string brand, string port)
        {
            Get<CheckBoxX>("cbxPrinterTypeLabel").Checked = true;
            Select("printerNameCom", brand);
            Select("printerPortCom", port);
        }

        // Runs a handler of the window, closing each message box it shows (their texts in messages),
        // and goes on running the window until done (at most 10 s).
        private void Answering(string handler, Func<bool> done = null)
        {
            TestEnvironment.Answering(box =>
            {
                if (!IsMessageBox(box)) return;
                messages.Add(MessageBoxText(box));
                box.Close();
            }, () =>
            {
                Call(form, handler, null, EventArgs.Empty);
                Application.DoEvents();
                for (int i = 0; i < 100 && done != null && !done(); i++)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                }
                return 0;
            });
        }

        private void Print()
        {
            Answering("OnPrintCom_Click");
        }

        private string Captured()
        {
            return File.Exists(capture) ? File.ReadAllText(capture) : "";
        }

        // The captured calls of one SDK library (its file name).
        private List<string> CapturedBy(string library)
        {
            return Captured().Split('\n').Where(l => l.StartsWith("[" + library + " ")).ToList();
        }

        // Prints the window's rows with its template and printer settings (on the given port)
        // through a brand's class, as BarcodePrinterUtils.DoPrint does; the window itself hands
        // only 新北洋 to it.
        private void PrintThrough(IBarcodePrinter brand, PortType port = PortType.USB)
        {
            var printer = (PrinterObject)Call(form, "GetPrinterObject");
            printer.PortType = port;
            var result = brand.DoPrint((PrinterTemplate)Call(form, "GetPrinterTemplate", true), (List<Hashtable>)Call(form, "InstallPrintProduct", false), printer, Get<Hashtable>("allParamTable"));
            Assert.True(result.Item1, result.Item2);
        }

        // XBYPrinterV3 loads BPLADLL.dll; the build puts the stand-in under that name (bpladll.dll
        // but for case) into the program's folder only, so the test's folder gets a copy here.
        private static XBYPrinterV3 XinBeiyangV3()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            if (!File.Exists(Path.Combine(dir, "BPLADLL.dll"))) File.Copy(Path.Combine(dir, "bpladll.dll"), Path.Combine(dir, "BPLADLL.dll"));
            return new XBYPrinterV3();
        }

        // Prints through the driver to the CUPS PDF queue; returns the new PDF's page images
        // (pdfimages -list: one line per image, "page num type width height ..."). Each label is
        // drawn as a bitmap, so the PDF holds no text.
        private string[][] PrintToPdf()
        {
            var dir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            var start = DateTime.Now.AddSeconds(-1);
            Select("printerDriverCom", "PDF");
            Print();
            for (int i = 0; i < 120; i++)
            {
                var pdf = Directory.Exists(dir) ? new DirectoryInfo(dir).GetFiles("*.pdf").Where(f => f.LastWriteTime >= start).OrderBy(f => f.LastWriteTime).LastOrDefault() : null;
                if (pdf != null && pdf.Length > 0)
                {
                    Thread.Sleep(500);
                    var p = Process.Start(new ProcessStartInfo("pdfimages", "-list \"" + pdf.FullName + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
                    var lines = p.StandardOutput.ReadToEnd().Split('\n').Skip(2).Where(l => l.Trim().Length > 0);
                    p.WaitForExit();
                    return lines.Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ToArray();
                }
                Thread.Sleep(250);
            }
            throw new TimeoutException("no PDF from the CUPS queue");
        }

        // The A4 path's page images (ExportPrintImg) of the rows to print, on the PDF queue's paper.
        private List<Bitmap> Pages()
        {
            var document = new PrintDocument();
            document.PrinterSettings.PrinterName = "PDF";
            return (List<Bitmap>)Call(form, "ExportPrintImg", Call(form, "GetPrinterTemplate", true),
                (List<Hashtable>)Call(form, "InstallPrintProduct", false), document, Call(form, "GetPrinterObject"));
        }

        private void PrintNum(string name, int count)
        {
            foreach (GridRow row in Get<SuperGridControl>("gridProduct").PrimaryGrid.Rows)
                if (name.Equals(row.Cells["Name"].Value)) row.Cells["PrintNum"].Value = count;
        }

        [Fact]
        public void A4PrinterPutsBothLabelsOnOnePage()
        {
            Get<CheckBoxX>("cbxPrinterTypeBlank").Checked = true;
            // a 自编码 barcode on the label, which the goods lack, prints nothing
            Get<Control>("itemSubNoCom").Location = new Point(140, 59);
            var image = Assert.Single(PrintToPdf());
            Assert.Equal("1", image[0]);
        }

        [Fact]
        public void A4PageFillsEachPlaceholderOfAText()
        {
            // one 60*40 mm label of 香蕉 (480*320 dots at 203 dpi) whose 品名 text holds two
            // placeholders prints as the text of their two values
            PrintNum("洗洁精", 0);
            var name = Get<Control>("textBoxExt1");
            name.Text = "#品名# #零售价#";
            using (var filled = Pages().Single())
            {
                name.Text = "香蕉 6.5";
                using (var typed = Pages().Single())
                    Assert.Equal(0, LabelPrinterTests.Differences(filled, 0, typed, 0, 480, 320));
            }
        }

        [Fact]
        public void A4PageOfTurnedLabelsBordersEachLabelWhereItsContentIs()
        {
            // two 60*40 mm labels of 香蕉 in a row, turned 90°, bordered, 10 mm row gap and 2 mm
            // column gap: at 203 dpi the second is the first moved a label height and a column gap
            PrintNum("香蕉", 2);
            PrintNum("洗洁精", 0);
            Get<NumericUpDown>("labelColumnNumCom").Value = 2;
            Get<NumericUpDown>("labelRowLengthCom").Value = 10;
            Get<NumericUpDown>("labelColumnLengthCom").Value = 2;
            Get<CheckBoxX>("cbxPrintBorder").Checked = true;
            Get<CheckBoxX>("cbxXz90r").Checked = true;
            int step = DpiUtils.MillimetersToDots(203, 40) + DpiUtils.MillimetersToDots(203, 2);
            using (var page = Pages().Single())
            {
                // the first label is drawn: its place differs from the blank page on the right
                Assert.NotEqual(0, LabelPrinterTests.Differences(page, 0, page, 1000, step, 480));
                Assert.Equal(0, LabelPrinterTests.Differences(page, 0, page, step, step, 480));
            }
        }

        [Fact]
        public void DriverLabelPrinterPrintsOneLabelPerPage()
        {
            Get<CheckBoxX>("cbxPrinterTypeDriver").Checked = true;
            var images = PrintToPdf();
            Assert.Equal(new[] { "1", "2" }, images.Select(i => i[0]));

            // turned 180 degrees, 品名 moved 40 to the right stays on the label: the page drawn on
            // a bitmap twice the label's width (hundredths of an inch) has nothing right of it
            Get<CheckBoxX>("cbxXz180").Checked = true;
            Get<Control>("textBoxExt1").Location = new Point(40, 4);
            Call(form, "PrintDocument1_BeginPrint2", null, new PrintEventArgs());
            var width = (int)Call(form, "MM2in100", Get<NumericUpDown>("labelWidthCom").Value);
            var height = (int)Call(form, "MM2in100", Get<NumericUpDown>("labelHeightCom").Value);
            using (var bmp = new Bitmap(width * 2, height))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    var page = new PageSettings { PaperSize = new PaperSize("custom", width, height) };
                    Call(form, "PrintDocument1_PrintPage2", null, new PrintPageEventArgs(g, new Rectangle(0, 0, width, height), new Rectangle(0, 0, width, height), page));
                }
                Func<int, int, int> dark = (from, to) => Enumerable.Range(from, to - from).Sum(x => Enumerable.Range(0, height).Count(y => bmp.GetPixel(x, y).GetBrightness() < 0.5f));
                Assert.True(dark(0, width) > 100, "dark pixels on the label: " + dark(0, width));
                Assert.Equal(0, dark(width, width * 2));
            }
        }

        [Fact]
        public void TscOnTheDriverPortPrintsThroughTscLib()
        {
            LabelPrinter("TSC", "驱动");
            Select("printerDriverCom", "PDF");
            // a text holding two placeholders
            Get<Control>("textBoxExt18").Text = "零售价:#零售价#/#单位#";
            Print();
            var text = Captured();
            // positions in dots at 203 dpi: pixels * 203/96 plus the 2 mm paddings (16 dots)
            Assert.Contains("[TSCLIB.dll PDF] openport printer=\"PDF\"", text);
            Assert.Contains("windowsfont x=24 y=24", text);
            Assert.Contains("text=\"品名:洗洁精\"", text);
            Assert.Contains("text=\"零售价:9.9/瓶\"", text);
            Assert.Contains("code=\"6901234567892\"", text);
            Assert.Contains("text=\"品名:香蕉\"", text);
            Assert.Equal(2, text.Split('\n').Count(l => l.Contains("printlabel")));
        }

        [Fact]
        public void XinBeiyangPrintsThroughItsSdk()
        {
            LabelPrinter("新北洋", "USB");
            Print();
            var text = Captured();
            // Y measured up from the label's bottom edge (40 mm = 320 dots at 203 dpi)
            Assert.Contains("[bpladll.dll USB] BPLA_OpenUsb", text);
            Assert.Contains("BPLA_PrintTruetype x=24 y=295 height=27 width=0 font=\"DejaVu Sans\" text=\"品名:洗洁精\"", text);
            Assert.Contains("BPLA_PrintTruetype x=22 y=238 height=27 width=0 font=\"DejaVu Sans\" text=\"零售价:9.9\"", text);
            Assert.Contains("BPLA_PrintBarcodeEx x=22 y=179 rotate=1 type=5 height=50 narrow=1 wide=1 numbertype=\"000\" 0 0 len=13 data=\"6901234567892\"", text);
            Assert.Contains("text=\"品名:香蕉\"", text);
            Assert.Equal(new[] { "打印完成" }, messages);
        }

        [Fact]
        public void XinBeiyangQrCodeHoldsTheBarcodeAndTheNetworkPortIsClosed()
        {
            Get<CheckBoxX>("cbxBarcodeType2").Checked = true;
            LabelPrinter("新北洋", "网口");
            Get<DevComponents.Editors.IpAddressInput>("printerIPCom").Value = "127.0.0.1";
            Print();
            var text = Captured();
            Assert.Contains("BPLA_PrintQR x=22 y=179 weight=5 type=1 lang=0 25 data=\"QA,6901234567892\"", text);
            Assert.Contains("[bpladll.dll 127.0.0.1:9100] BPLA_CloseNetPort", text);

            PrintThrough(XinBeiyangV3());
            Assert.Contains(CapturedBy("BPLADLL.dll"), l => l.Contains("cmd=28 qr") && l.EndsWith("data=\"QA,6901234567892\""));
        }

        // 品名 and 零售价 on one line of the template; each brand's class prints both values and
        // the barcode (Postek on its port and through its driver library)
        [Fact]
        public void BrandsFillEveryPlaceholderOfALineAndPrintTheBarcode()
        {
            Get<Control>("textBoxExt1").Text = "#品名#/#零售价#";
            LabelPrinter("新北洋", "USB");
            Print();
            foreach (var brand in new IBarcodePrinter[] { new Postek(), new Zmx(), new LixiangPPLA(), new LixiangPPLB(), XinBeiyangV3() })
                PrintThrough(brand);
            PrintThrough(new Postek(), PortType.驱动);
            foreach (var library in new[] { "bpladll.dll", "CDFPSK.dll", "WINPSK.dll", "ZMPCL.dll", "Winppla.dll", "Winpplb.dll", "BPLADLL.dll" })
            {
                var calls = CapturedBy(library);
                Assert.Contains(calls, l => l.EndsWith("text=\"洗洁精/9.9\""));
                Assert.Contains(calls, l => l.EndsWith("data=\"6901234567892\""));
            }
        }

        // two labels across: both rows go into one label as wide as both and the gap
        [Fact]
        public void TwoLabelsAcrossPrintSideBySide()
        {
            Get<NumericUpDown>("labelColumnNumCom").Value = 2;
            LabelPrinter("新北洋", "USB");
            PrintThrough(new Postek(), PortType.驱动);
            PrintThrough(new Zmx());
            var driver = CapturedBy("WINPSK.dll");
            Assert.Single(driver, l => l.Contains("PTK_PrintLabel"));
            Assert.True(driver.FindLastIndex(l => l.Contains("PTK_ClearBuffer")) < driver.FindIndex(l => l.EndsWith("text=\"品名:香蕉\"")));
            // two 60 mm labels and the 2 mm gap at 203 dpi
            Assert.Contains(driver, l => l.EndsWith("PTK_SetLabelWidth width=975"));
            Assert.Contains(CapturedBy("ZMPCL.dll"), l => l.EndsWith("ZM_SetLabelWidth width=975"));
        }

        // 香蕉's 7-digit barcode takes the general format
        [Fact]
        public void XinBeiyangV3SendsCodabarWithItsTypeId()
        {
            LabelPrinter("新北洋", "USB");
            Select("cbxBarcodeFormat", "CODABAR");
            PrintThrough(XinBeiyangV3());
            Assert.Contains(CapturedBy("BPLADLL.dll"), l => l.Contains("cmd=15 barcode") && l.EndsWith("data=\"2000002\""));
        }

        [Fact]
        public void CommandPrintingSendsTsplToTheNetworkPrinter()
        {
            LabelPrinter("通用", "网口");
            Get<DevComponents.Editors.IpAddressInput>("printerIPCom").Value = "127.0.0.1";
            var listener = new TcpListener(IPAddress.Loopback, 9100);
            listener.Start();
            var received = new StringBuilder();
            var reader = new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        using (var client = listener.AcceptTcpClient())
                        {
                            // a printer connection left open ends the read after 10 s instead of hanging the run
                            client.ReceiveTimeout = 10000;
                            using (var r = new StreamReader(client.GetStream(), Encoding.UTF8))
                                lock (received) received.Append(r.ReadToEnd());
                        }
                    }
                    catch (Exception) { return; }
                }
            });
            reader.Start();
            Print();
            Thread.Sleep(500);
            listener.Stop();
            reader.Join();
            var text = received.ToString();
            Assert.Contains("TEXT 24,24,\"TSS24.BF2\",0,1,1,\"品名:洗洁精\"", text);
            Assert.Contains("TEXT 22,82,\"TSS24.BF2\",0,1,1,\"零售价:9.9\"", text);
            Assert.Contains("BARCODE 22,141,\"EAN13\",50.0,1,0,1,4,\"6901234567892\"", text);
            Assert.Contains("\"品名:香蕉\"", text);
            Assert.Equal(2, text.Split('\n').Count(l => l.StartsWith("PRINT 1")));
        }

        [Fact]
        public void CommandPrintingOnTheSerialPortGoesThroughPosDll()
        {
            LabelPrinter("通用", "串口");
            Select("cbxComPort", "COM2");
            // a text with two placeholders gets both filled
            Get<Control>("textBoxExt18").Text = "#品名#:#零售价#";
            Print();
            var text = Captured();
            Assert.Contains("[POSDLL.dll COM2] POS_Open name=\"COM2\" baud=9600 data=8 stop=0 parity=0 type=3", text);
            Assert.Contains("TEXT 24,24,\"TSS24.BF2\",0,1,1,\"品名:洗洁精\"", text);
            Assert.Contains("\"洗洁精:9.9", text);
            Assert.Contains("BARCODE 22,141,\"EAN13\",50.0,1,0,1,4,\"6901234567892\"", text);
            Assert.Contains("\"品名:香蕉\"", text);

            // A row the serial job cannot send (its image is missing) fails the job.
            var printer = new PrinterObject { PortType = PortType.串口 };
            var row = new PrintContent { Format = RowFormat.Bitmap, BitmapFile = "missing.bmp" };
            Assert.False(PrinterUtils.PrintContent(printer, new List<PrintContent> { row }).Item1);
        }

        [Fact]
        public void TextWrappedNarrowerThanAWideCharacterTakesOneCharacterALine()
        {
            Assert.Equal(new[] { "中", "文" }, StringUtils.GetStringSplit("中文", 1));
        }

        [Fact]
        public void InstallDownloadsTheBrandsComponentsFromTheCloud()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            var files = new[] { "bpladll.dll", "ByUSBInt.dll", "LabelUSBPrintDll.dll" };
            // the cloud serves the components from another folder; the program's folder lacks them
            var server = Field<CloudServer>(data, "server");
            server.FilesDir = Path.Combine(Path.GetTempPath(), "served-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(server.FilesDir);
            foreach (var f in files) File.Move(Path.Combine(dir, f), Path.Combine(server.FilesDir, f));
            // the program's setting (its App.config) pointed at this server, in the configuration
            // Mono has loaded (it reads no change of the file while running)
            Assert.Null(ConfigurationManager.AppSettings["PrinterInstallUrl"]);
            var system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var settings = ((Configuration)system.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system)).AppSettings.Settings;
            settings.Add("PrinterInstallUrl", server.Url + "download/");
            // a click comes from the window's message loop, whose context gets the download's events
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                LabelPrinter("新北洋", "USB");
                var install = Get<ButtonX>("btnInstall");
                var shown = typeof(Control).GetField("is_visible", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.True((bool)shown.GetValue(install));

                Answering("OnBtnInstallClick", () => !(bool)shown.GetValue(install));
                Assert.Equal(new[] { "安装成功" }, messages);
                Assert.False((bool)shown.GetValue(install));
                Assert.All(files, f => Assert.Equal(File.ReadAllBytes(Path.Combine(server.FilesDir, f)), File.ReadAllBytes(Path.Combine(dir, f))));
                Assert.True(BarcodePrinterUtils.CheckInstall(PrinterBrandEnum.新北洋).Item1);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
                foreach (var f in files.Where(f => !File.Exists(Path.Combine(dir, f)))) File.Copy(Path.Combine(server.FilesDir, f), Path.Combine(dir, f));
                Directory.Delete(server.FilesDir, true);
                server.FilesDir = dir;
                settings.Remove("PrinterInstallUrl");
            }
        }

        [Fact]
        public void BrandTheFactoryDoesNotKnowShowsItsMessageAndNoRowsShowNothingToPrint()
        {
            LabelPrinter("芝柯", "USB");
            Print();
            Assert.Equal(new[] { "无效条码打印机品牌" }, messages);
            Assert.Equal("", Captured());

            Call(form, "deleteAllCom_Click", null, EventArgs.Empty);
            Print();
            Assert.Equal("没有要打印的内容", messages.Last());
        }
    }
}
