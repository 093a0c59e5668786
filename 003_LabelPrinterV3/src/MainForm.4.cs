/*
 * Turns product grid rows into placeholder-keyed label data and sends that data to a label printer
 * in one of two ways. GetPrintProductMapData builds one Hashtable per row, with keys wrapped in
 * '#' so they match the placeholders in template text. PrintByCmd copies the template contents for
 * each item, fills in the placeholders and turns each content into a TSC-style TEXT or BARCODE
 * command. It groups items across labelColumnNum columns and sends one command job per row of
 * labels. PrintByDriver2 instead sets up a PrintDocument sized to one label row, whose BeginPrint
 * and EndPrint handlers set and reset the form fields dataList, printer, template, currentPage and
 * totalPage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Threading;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Controls;
using ZXing;
using LabelPrinterV3.Common;
using LabelPrinterV3.Entity;
using LabelPrinterV3.ExportImportExcel;
using LabelPrinterV3.Manager;
using LabelPrinterV3.Utils;
using EPOS.Entity;
using EPOS.Common;
using EPOS.Common.Utils;
using EPOS.Common.Emum;
using EPOS.Entity.Common;
using LabelPrinterV3.Common.Ope;
using EPOS.Printer;
using System.Text.RegularExpressions;
using System.Text;
using LabelPrinterV3.Utils.Attributes;
using NLog;
using EPOS.Template;

namespace LabelPrinterV3
{
    public partial class MainForm : BaseForm
    {
        #region 组装打印数据

        /// <summary>
        /// 组装打印数据
        /// </summary>
        /// <param name="row"></param>
        /// <param name="product"></param>
        /// <returns></returns>
        private static Hashtable GetPrintProductMapData(GridRow row, ProductExt product)
        {
            // Each key is the parameter name wrapped in '#', e.g. "Color" becomes "#Color#",
            // matching the placeholders that PrintByCmd searches for. Hashtable.Add throws
            // ArgumentException if allParam repeats a name. A parameter with no special rule and
            // no matching cell gets no key at all.
            var printData = new Hashtable();
            var productExt = product.ExtendInfoData;
            foreach (var param in allParam)
            {
                //// 特殊处理某些参数
                if (param == "SpecCode")
                {
                    // SpecCode comes from the product object rather than from the grid cell.
                    printData.Add("#" + param + "#", product.SpecCode);
                }
                else if (param == "safetyStandard")
                {
                    // These extended fields are filled only for Basic products; any other
                    // ColorSizeFlag prints an empty string. A null ExtendInfoData or a null field
                    // also yields an empty string, so these keys are always present.
                    printData.Add("#" + param + "#", product.ColorSizeFlag != ColorSizeFlag.Basic ? "" : productExt?.safetyStandard ?? "");
                }
                else if (param == "lining")
                {
                    printData.Add("#" + param + "#", product.ColorSizeFlag != ColorSizeFlag.Basic ? "" : productExt?.lining ?? "");
                }
                else if (param == "executiveStandard")
                {
                    printData.Add("#" + param + "#", product.ColorSizeFlag != ColorSizeFlag.Basic ? "" : productExt?.executiveStandard ?? "");
                }
                else if (param == "shellFabric")
                {
                    printData.Add("#" + param + "#", product.ColorSizeFlag != ColorSizeFlag.Basic ? "" : productExt?.shellFabric ?? "");
                }
                else if (param == "season")
                {
                    printData.Add("#" + param + "#", product.ColorSizeFlag != ColorSizeFlag.Basic ? "" : productExt?.season ?? "");
                }
                else if (param == "colorSizeYear")
                {
                    // The placeholder name colorSizeYear is filled from the year field.
                    printData.Add("#" + param + "#", product.ColorSizeFlag != ColorSizeFlag.Basic ? "" : productExt?.year ?? "");
                }
                else if (param == "texture")
                {
                    printData.Add("#" + param + "#", product.ColorSizeFlag != ColorSizeFlag.Basic ? "" : productExt?.texture ?? "");
                }
                else if (row.Cells[param] != null)
                {
                    // The cell value is stored as it is, even when null; PrintByCmd treats a null
                    // value the same as a missing key and blanks the placeholder.
                    var valueObj = row.Cells[param].Value;
                    printData.Add("#" + param + "#", valueObj);
                }
            }
            return printData;
        }

        #endregion 组装打印数据

        #region 指令模式打印
        /// <summary>
        /// Sends commands one row of labels at a time. Each item fills the next column, and a row
        /// is sent once it holds labelColumnNum items or the last item is reached. An empty
        /// dataList sends nothing. Any exception is logged and passed on to the caller, and rows
        /// not yet sent are skipped.
        /// </summary>
        private void PrintByCmd(PrinterTemplate template, List<Hashtable> dataList, PrinterObject printer)
        {
            try
            {
                // The lengths are in millimetres, and the coordinate code below converts them to
                // printer dots with the printer's dpi.
                Decimal labelRowLength = template.Control.LabelRowLength;
                Decimal labelColumnLength = template.Control.LabelColumnLength;
                Decimal bqWidth = template.Control.BqWidth;
                Decimal bqHeight = template.Control.BqHeight;
                Decimal barcodeHeight = template.Control.BarcodeHeight;
                int labelColumnNum = template.Control.LabelColumnNum;
                bool printBorder = template.Control.PrintBorder;
                BarcodeFormat barcodeFormat = BarcodeFormat.CODE_128;
                // Three barcode symbologies come from the printer settings: one for 8-character
                // data, one for 13-character data and a default for every other length.
                Enum.TryParse<BarcodeFormat>(printer.BarcodeFormat, out barcodeFormat);
                String tscBarcodeStr = Convert2TscBarcode(barcodeFormat);
                BarcodeFormat barcodeFormat8 = BarcodeFormat.CODE_128;
                Enum.TryParse<BarcodeFormat>(printer.BarcodeFormat8, out barcodeFormat8);
                String tscBarcodeStr8 = Convert2TscBarcode(barcodeFormat8);
                BarcodeFormat barcodeFormat13 = BarcodeFormat.CODE_128;
                Enum.TryParse<BarcodeFormat>(printer.BarcodeFormat13, out barcodeFormat13);
                String tscBarcodeStr13 = Convert2TscBarcode(barcodeFormat13);
                int leftPadding = template.Control.LeftPadding;
                int topPadding = template.Control.TopPadding;
                Decimal barcodeLineWidth = template.Control.BarcodeLineWidth;
                int dpi = printer.Dpi;
                var drive = printer.Data["drive"];//打印机名称
                int Bqxz = printer.Bqxz;//标签方向
                //打印头部
                StringBuilder cmdHeadSb = new StringBuilder();
                cmdHeadSb.AppendLine("CLS");
                // The page width covers a whole row of labels plus the gaps between them, e.g. 2
                // columns of 40 mm with a 2 mm gap give 40*2 + 2*1 = 82 mm.
                var sizeWidth = (bqWidth * labelColumnNum) + (labelColumnLength * (labelColumnNum - 1));
                cmdHeadSb.AppendLine("SIZE " + sizeWidth + " mm," + bqHeight + " mm");//图像高度 长度 
                //gap:缺口检测 1是缺口 0是连续打印(空格)
                cmdHeadSb.AppendLine("GAP " + labelRowLength.ToString() + " mm," + 0 + " mm");
                cmdHeadSb.AppendLine("DIRECTION 1,0");
                if (printBorder)
                {
                    var ningwHeight = 4;
                    // The box starts at the origin and spans one label's width and height, pulled
                    // in by the 4-dot line thickness so its right and bottom edges stay on the
                    // label.
                    int pointX = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(bqWidth)) - ningwHeight;
                    int pointY = DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(bqHeight)) - ningwHeight;
                    cmdHeadSb.AppendLine(string.Format("BOX 0, 0,{0},{1},{2},{3}", pointX, pointY, ningwHeight, 0));
                }

                //字体样式 
                string fontType = "\"TSS24.BF2\"";
                //星格循环数
                int sgloop = 1;
                // mainSb collects the commands for the current row and is cleared after each send,
                // while the head and end commands are built once and reused for every row.
                StringBuilder mainSb = new StringBuilder();
                StringBuilder cmdEndSb = new StringBuilder();
                #region 打印机指令 标签控制命令
                cmdEndSb.AppendLine("PRINT 1");
                cmdEndSb.AppendLine("EOP");
                #endregion
                //实际指令
                foreach (Hashtable itemdata in dataList)
                {
                    //克隆模板内容
                    var contentList = ObjectUtils.Copy(template.ContentList);
                    //设置标签内容
                    foreach (PrinterContent printerContent in contentList)
                    {
                        //text
                        MatchCollection mc = Regex.Matches(printerContent.Text, @"#(.*?)#");
                        // Contents are copied per item because Text is replaced in place. The
                        // pattern is lazy, so a text with two placeholders yields one match per
                        // placeholder.
                        for (int i = 0; i < mc.Count; i++)
                        {
                            // key keeps the exact matched text, including the '#' signs, for
                            // Replace; keyt is the key used to look the value up in itemdata.
                            var key = mc[i].ToString();
                            var keyt = mc[i].ToString();
                            // allParamTable can redirect a placeholder to a different data key;
                            // placeholders not in it are looked up under their own text.
                            if (allParamTable.ContainsKey(keyt))
                            {
                                keyt = allParamTable[keyt].ToString();
                            }
                            if (itemdata.ContainsKey(keyt) && itemdata[keyt] != null)
                            {
                                if (printerContent.Text.Contains("会员价"))
                                {
                                    // In a text containing the member-price label, a value that is
                                    // zero or fails to convert (the fallback is 0) is replaced by
                                    // "". The change is written back into itemdata, so later
                                    // lookups for the same item also see "".
                                    if (TryConvertUtil.ToDecimal(itemdata[keyt].ToString(), 0M) == 0M)
                                    {
                                        itemdata[keyt] = "";
                                    }
                                }
                                // Replace swaps every occurrence of the placeholder in the text,
                                // so a placeholder used twice is filled in both places.
                                printerContent.Text = printerContent.Text.Replace(key, itemdata[keyt].ToString());
                            }
                            else
                                printerContent.Text = printerContent.Text.Replace(key, "");
                        }
                    }
                    // This second pass runs only after every content's placeholders have been
                    // filled in.
                    foreach (PrinterContent printerContent in contentList)
                    {
                        //字体的缩放比
                        float fontVrate = printerContent.Font.EmSize / 9f;
                        var fontWrate = fontVrate;
                        var fontHrate = fontWrate;

                        //计算横坐标 = 列数*(标签长度+标签间隔)+标签左距离+页面左边缘
                        var x = (
                                DpiUtils.MillimetersToDots(dpi, Convert.ToDouble(labelColumnLength * (sgloop - 1)))
                                + DpiUtils.PixelsToDots(printerContent.X, dpi)
                                + DpiUtils.MillimetersToDots(dpi, Convert.ToDouble((sgloop - 1) * bqWidth))
                                + DpiUtils.MillimetersToDots(dpi, leftPadding)
                                 );
                        //计算纵坐标 = 标签上距离+页面上边缘
                        var y = (DpiUtils.PixelsToDots(printerContent.Y, dpi))
                                + DpiUtils.MillimetersToDots(dpi, topPadding);
                        //指令类型
                        if (printerContent.Name == nameof(itemBarCodeCom))
                        {
                            string objStr = Convert.ToString(itemdata["#BarCode#"]);
                            var realBarCodeStr = tscBarcodeStr;
                            // A null, missing or empty value produces no command, because
                            // Convert.ToString of null gives an empty string.
                            if (!string.IsNullOrEmpty(objStr))
                            {
                                var length = objStr.Length;
                                // The symbology is chosen by data length, e.g. "12345678" uses the
                                // 8-character format, a 13-digit code uses the 13-character
                                // format, and a 12-digit code uses the default.
                                switch (length)
                                {
                                    case 8:
                                        realBarCodeStr = tscBarcodeStr8;
                                        break;

                                    case 13:
                                        realBarCodeStr = tscBarcodeStr13;
                                        break;

                                    default:
                                        realBarCodeStr = tscBarcodeStr;
                                        break;
                                }
                                // Fields follow the TSC BARCODE order: x, y, code type, height,
                                // human-readable flag 1, rotation Bqxz, narrow bar width, wide bar
                                // width 4 and the content.
                                mainSb.Append("BARCODE ").Append(x + ",").Append(y + ",").Append("\"" + realBarCodeStr + "\"," + barcodeHeight + ",1," + Bqxz + "," + barcodeLineWidth + ",4").Append(",\"" + objStr + "\"");
                                mainSb.Append("\n");
                            }
                        }
                        else if (printerContent.Name == nameof(itemSubNoCom))
                        {
                            // SubNo follows the same length-based symbology rule as BarCode.
                            string objStr = Convert.ToString(itemdata["#SubNo#"]);
                            var realBarCodeStr = tscBarcodeStr;
                            if (!string.IsNullOrEmpty(objStr))
                            {
                                var length = objStr.Length;
                                switch (length)
                                {
                                    case 8:
                                        realBarCodeStr = tscBarcodeStr8;
                                        break;

                                    case 13:
                                        realBarCodeStr = tscBarcodeStr13;
                                        break;

                                    default:
                                        realBarCodeStr = tscBarcodeStr;
                                        break;
                                }
                                mainSb.Append("BARCODE ").Append(x + ",").Append(y + ",").Append("\"" + realBarCodeStr + "\"," + barcodeHeight + ",1," + Bqxz + "," + barcodeLineWidth + ",4").Append(",\"" + objStr + "\"");
                                mainSb.Append("\n");
                            }
                        }
                        else if (printerContent.Name == nameof(itemSpecCodeCom))
                        {
                            // SpecCode follows the same length-based symbology rule, reading the
                            // value that GetPrintProductMapData took from the product.
                            string objStr = Convert.ToString(itemdata["#SpecCode#"]);
                            var realBarCodeStr = tscBarcodeStr;
                            if (!string.IsNullOrEmpty(objStr))
                            {
                                var length = objStr.Length;
                                switch (length)
                                {
                                    case 8:
                                        realBarCodeStr = tscBarcodeStr8;
                                        break;

                                    case 13:
                                        realBarCodeStr = tscBarcodeStr13;
                                        break;

                                    default:
                                        realBarCodeStr = tscBarcodeStr;
                                        break;
                                }
                                mainSb.Append("BARCODE ").Append(x + ",").Append(y + ",").Append("\"" + realBarCodeStr + "\"," + barcodeHeight + ",1," + Bqxz + "," + barcodeLineWidth + ",4").Append(",\"" + objStr + "\"");
                                mainSb.Append("\n");
                            }
                        }
                        else if (BarcodePrinterUtils.NeedNewLinePrintItemNames.Contains(printerContent.Name) && chxProNameNewLine.Checked)
                        {//商品名称
                            //1. 判断打印的宽度
                            decimal rotateX = 2;//宽度为零计算
                            // Rotated labels (90 or 270) divide the content width by 2.5 instead
                            // of 2.
                            if (Bqxz == 90 || Bqxz == 270)
                            {//横版需要引入计算
                                rotateX = 2.5M;
                            }
                            decimal lableWidth = bqWidth;
                            // bqWidth cancels out in the next line: lableWidth - barWidth is just
                            // the content width in pixels divided by rotateX, so the
                            // characters-per-line limit depends only on that width, padding, dpi
                            // and font scale.
                            decimal barWidth = lableWidth - (decimal)DpiUtils.DotsToPixels(printerContent.Width, dpi) / rotateX;
                            var barlen = DpiUtils.GetStrNumOneRow(dpi, Convert.ToDouble(lableWidth - barWidth - leftPadding)) / fontHrate + leftPadding;
                            // Text that reaches the limit (>=) is wrapped; the split branch below
                            // uses strictly greater than.
                            if (LabelPrinterV3.Utils.StringUtils.GetPrintStringLength(printerContent.Text) >= barlen)
                            {
                                var strs = LabelPrinterV3.Utils.StringUtils.GetStringSplit(printerContent.Text, (int)barlen);
                                int linenum = 0;
                                // Each wrapped line moves down 27 dots times the font scale, e.g.
                                // 40.5 dots at scale 1.5.
                                float linespace = fontHrate * 27;
                                foreach (var elei in strs)
                                {
                                    // Wrapped lines are always sent with rotation 0, while
                                    // unwrapped text keeps the label direction Bqxz.
                                    mainSb.Append("TEXT ").Append(x + ",").Append((y + linespace * linenum) + ",").Append(fontType).Append("," + 0 + "," + fontVrate + "," + fontHrate + ",");
                                    mainSb.AppendLine("\"" + elei + "\"");
                                    linenum++;
                                }
                                continue;
                            }
                            else
                            {
                                mainSb.Append("TEXT ").Append(x + ",").Append(y + ",").Append(fontType).Append("," + Bqxz + "," + fontVrate + "," + fontHrate + ",");
                                mainSb.AppendLine("\"" + printerContent.Text + "\"");
                            }
                        }
                        else if (BarcodePrinterUtils.NeedSplitPrintItemNames.Contains(printerContent.Name))
                        {//说明颜色 和 尺码颜色信息
                            //1. 判断打印的宽度
                            decimal lableWidth = bqWidth;
                            // The usable width here is half the content width, turned from dots
                            // into pixels.
                            decimal barWidth = lableWidth - (decimal)(DpiUtils.DotsToPixels(printerContent.Width, dpi) / 2);//修改了标签的计算方式为一半宽
                            var barlen = DpiUtils.GetStrNumOneRow(dpi, Convert.ToDouble(lableWidth - barWidth - leftPadding)) / fontHrate + leftPadding;
                            if (LabelPrinterV3.Utils.StringUtils.GetPrintStringLength(printerContent.Text) > barlen)
                            {
                                var strs = LabelPrinterV3.Utils.StringUtils.GetStringSplit(printerContent.Text, (int)barlen);
                                int linenum = 0;
                                float linespace = fontHrate * 27;
                                // Only the first chunk is printed; the rest of the text is
                                // dropped. linenum is 0, so the line stays at y.
                                var text = strs[0];
                                mainSb.Append("TEXT ").Append(x + ",").Append((y + linespace * linenum) + ",").Append(fontType).Append("," + 0 + "," + fontVrate + "," + fontHrate + ",");
                                mainSb.AppendLine("\"" + text + "\"");
                            }
                            else
                            {
                                mainSb.Append("TEXT ").Append(x + ",").Append(y + ",").Append(fontType).Append("," + Bqxz + "," + fontVrate + "," + fontHrate + ",");
                                mainSb.AppendLine("\"" + printerContent.Text + "\"");
                            }
                        }
                        else
                        {
                            // All other contents become a single TEXT line with the label rotation
                            // and the font scale on both axes.
                            mainSb.Append("TEXT ").Append(x + ",").Append(y + ",").Append(fontType).Append("," + Bqxz + "," + fontVrate + "," + fontHrate + ",");
                            mainSb.Append("\"" + printerContent.Text + "\"");
                            mainSb.Append("\n");
                        }
                    }
                    //打印循环结束
                    if (sgloop == labelColumnNum || itemdata == dataList[dataList.Count - 1])
                    {
                        // The job is the shared header, this row's commands, then PRINT 1 and EOP.
                        StringBuilder printSb = new StringBuilder();
                        printSb.Append(cmdHeadSb);
                        printSb.Append(mainSb);
                        printSb.Append(cmdEndSb);
                        var rawCmds = new List<PrintContent>();
                        var rawCmd = new PrintContent()
                        {
                            Content = printSb,
                            Format = RowFormat.None
                        };
                        rawCmds.Add(rawCmd);

                        // Each label row goes to the printer as one raw PrintContent with no row
                        // formatting.
                        PrinterUtils.PrintContent(printer, rawCmds);
                        //重置星格号，清理标签数据
                        mainSb.Clear();
                        // Resetting sgloop makes the next item start again in the first column.
                        sgloop = 1;

                        //设置打印延迟
                        if (printer.PrintDelay > 0M)
                        {
                            // PrintDelay is in seconds, e.g. 0.5 gives a 500 ms pause;
                            // Decimal.ToInt32 drops any fraction of a millisecond.
                            Thread.Sleep(Decimal.ToInt32(printer.PrintDelay * 1000));//隔一段时间，再打印，不然太快可能会跳过几个出标签
                        }
                    }
                    else
                    {
                        sgloop = sgloop + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "指令打印异常");
                throw;
            }
        }
        #endregion

        private void PrintByDriver2()
        {
            try
            {
                // A null selection throws here and ends up in the catch below.
                string printName = printerDriverCom.SelectedValue.ToString();

                // 创建PrintDocument   
                var template = this.GetPrinterTemplate(true);
                PrintDocument pd = new PrintDocument();
                var control = template.Control;
                // 设置标签纸的宽度和高度（由毫米换算）  
                int widthInMM = MM2in100(control.BqWidth * control.LabelColumnNum + (control.LabelColumnNum - 1) * control.LabelColumnLength);
                int heightInMM = MM2in100(control.BqHeight);
                //注意，打印机的允许范围可能有所不同，因此可能还需要相应地调整这些参数
                pd.DefaultPageSettings.PaperSize = new PaperSize("custom", widthInMM, heightInMM);

                // 设置边距为零  
                pd.OriginAtMargins = true;
                // The padding comes from the form's controls, not from template.Control as in
                // PrintByCmd.
                int topstep = MM2in100(labelTopPaddingCom.Value);
                int leftstep = MM2in100(labelLeftPaddingCom.Value);
                pd.DefaultPageSettings.Margins = new Margins(Convert.ToInt32(leftstep), 0, Convert.ToInt32(topstep), 0);

                // 设置打印文档的名字  
                pd.DocumentName = "标签打印";
                // 设置打印机的名字  
                pd.PrinterSettings.PrinterName = printName;

                // 添加打印事件处理器  
                pd.BeginPrint += PrintDocument1_BeginPrint2;
                pd.EndPrint += PrintDocument1_EndPrint2;
                pd.PrintPage += PrintDocument1_PrintPage2;

                // 开始打印  
                pd.Print();
            }
            catch (Exception ex)
            {
                // Unlike PrintByCmd, the error is not rethrown; the user only sees a message box.
                logger.Error(ex, "驱动打印异常");
                MessageBox.Show("打印异常");
            }
        }

        private void PrintDocument1_EndPrint2(object sender, PrintEventArgs e)
        {
            // Resetting the counters after each job keeps the next job from starting from old page
            // numbers.
            currentPage = 0;
            totalPage = 0;
        }

        private void PrintDocument1_BeginPrint2(object sender, PrintEventArgs e)
        {
            currentPage = 0;
            // The data, printer and template are reloaded into form fields at the start of every
            // job, before any page is printed.
            dataList = InstallPrintProduct(false);
            printer = GetPrinterObject();
            template = GetPrinterTemplate(true);
            int cloumn = template.Control.LabelColumnNum;
            // Ceiling division gives one page per label row, e.g. 5 items in 2 columns give (5 +
            // 1) / 2 = 3 pages. An empty list gives 0, and LabelColumnNum must be at least 1
            // because it is the divisor.
            totalPage = (dataList.Count + cloumn - 1) / cloumn;
        }
    }
}
