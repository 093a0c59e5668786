/*
 * Sets up the label-printing window when it loads, restores the last saved printer settings and
 * template, reloads product data when the store changes, and turns the product grid into print
 * jobs. OnLoad fills the placeholder mapping table, the combo boxes and the installed-printer
 * list, then calls ApplyDefaultConfigFromFile, which deserializes a PrinterObject and pushes its
 * values back into the controls before loading a template. On printing, InstallPrintProduct
 * expands each grid row into one Hashtable per copy, GetPrinterObject reads the controls back into
 * a PrinterObject, and Print dispatches on printer type and brand. The last_select_template field
 * links the two ends: ApplyDefaultConfig fills it from the saved config and GetPrinterObject
 * writes it back into ConfigData.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using EPOS.Common;
using EPOS.Common.Log;
using EPOS.Common.Utils;
using EPOS.Entity;
using EPOS.Printer;
using EPOS.Template;
using EPOS.Template.Widgets;
using EPOS.Template.Widgets.File;
using FluentScheduler;
using LabelPrinterV3.DialogPages;
using LabelPrinterV3.Entity;
using LabelPrinterV3.Printer;
using LabelPrinterV3.Utils;
using LabelPrinterV3.ZImage;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Media;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LabelPrinterV3
{
    public partial class MainForm : BaseForm
    {
        /// <summary>
        /// Filling the combo data sources comes before ApplyDefaultConfigFromFile because the
        /// restore looks up saved values with FindString in these lists. An unmatched value falls
        /// back to index 0.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The flag stays true for the whole initialization, including the failure path,
            // because the finally block is the only place that clears it.
            isLoading = true;
            try
            {
                // The preload runs on a thread-pool task that is never awaited, so the rest of
                // OnLoad goes on while the caches fill. An exception thrown inside the task is not
                // caught by the surrounding try block.
                Task.Factory.StartNew(() =>
                {
                    // The stopwatch times both cache loads together, and the result is only
                    // written to the log.
                    Stopwatch sw = Stopwatch.StartNew();
                    // 预加载数据，与打印无关，直接进入系统没有触发此行为会导致报错
                    StoreProductUtils.Instance.GetDBProduct();
                    DataCacheManager.GetCacheList<ProductCategory>(DataCacheEnum.ProductCategory, false);
                    sw.Stop();
                    logger.Info("主页预缓存数据耗时<{0}>", sw.ElapsedMilliseconds);
                });

                //获取当前DPI
                using (Graphics currentGraphics = Graphics.FromHwnd(IntPtr.Zero))
                {
                    // The desktop handle (IntPtr.Zero) gives the screen DPI, which is only logged
                    // here. The label DPI used for printing comes from printerDpiCom instead.
                    float dpiX = currentGraphics.DpiX;
                    float dpiY = currentGraphics.DpiY;
                    logger.Info("dpiX:" + dpiX.ToString() + " - dpiY:" + dpiY.ToString());
                }
                #region 参数绑定
                // Each entry maps a display placeholder in a template to the field placeholder
                // used for product data. The whole table is passed to BarcodePrinterUtils.DoPrint
                // in Print.
                allParamTable.Add("#品名#", "#Name#");
                allParamTable.Add("#生产日期#", "#ProduceDate#");
                allParamTable.Add("#有效日期#", "#ValidDate#");
                allParamTable.Add("#保质期#", "#ValidDays#");
                allParamTable.Add("#零售价#", "#SalePrice#");
                allParamTable.Add("#会员价#", "#VipPrice#");
                allParamTable.Add("#会员价2#", "#VipPrice2#");
                allParamTable.Add("#会员价3#", "#VipPrice3#");
                allParamTable.Add("#会员价4#", "#VipPrice4#");
                allParamTable.Add("#特价#", "#SpecialPrice#");
                allParamTable.Add("#特价时间#", "#SpecialPriceLimitDateDesc#");
                allParamTable.Add("#单位#", "#UnitName#");
                allParamTable.Add("#规格#", "#SpecName#");
                allParamTable.Add("#产地#", "#ProductArea#");
                allParamTable.Add("#条码#", "#BarCode#");
                allParamTable.Add("#简称#", "#ShortName#");
                allParamTable.Add("#品牌#", "#BrandName#");
                allParamTable.Add("#供应商编号#", "#SupplierNo#");
                allParamTable.Add("#供应商名称#", "#SupplierName#");
                allParamTable.Add("#自编码#", "#SubNo#");
                // 启用服装档案后的自定义规格
                colorSizeList.Clear();
                // When the color/size feature is off, the seven extra fields are hidden and their
                // control names are recorded in colorSizeList. The placeholder mappings after this
                // block are added in both cases.
                if (!Global.Instance.EnabledColorSize())
                {
                    colorSize_executiveStandard.Visible = false;
                    colorSize_lining.Visible = false;
                    colorSize_safetyStandard.Visible = false;
                    colorSize_season.Visible = false;
                    colorSize_shellFabric.Visible = false;
                    colorSize_texture.Visible = false;
                    colorSize_year.Visible = false;
                    colorSizeList.AddRange(new string[] {
                        "colorSize_executiveStandard","colorSize_lining",
                        "colorSize_safetyStandard","colorSize_season",
                        "colorSize_shellFabric","colorSize_texture",
                        "colorSize_year"
                    });
                }
                allParamTable.Add("#规格码#", "#SpecCode#");
                allParamTable.Add("#安全标准#", "#safetyStandard#");
                allParamTable.Add("#执行标准#", "#executiveStandard#");
                allParamTable.Add("#面料#", "#shellFabric#");
                allParamTable.Add("#里料#", "#lining#");
                allParamTable.Add("#季节#", "#season#");
                allParamTable.Add("#年份#", "#colorSizeYear#");
                allParamTable.Add("#材质#", "#texture#");
                #endregion

                // These strings become PrintDelay through Convert.ToDecimal in GetPrinterObject,
                // so each one must parse as a decimal. "1" comes first, so it is both the initial
                // choice and the index-0 fallback in ApplyDefaultConfig.
                string[] printDelayDs = new string[] { "1", "2", "3", "0", "0.1", "0.3", "0.5", "0.8" };
                cbxPrintDelay.DataSource = printDelayDs;

                // GetPrinterObject treats every state where this box is unchecked as QR code, so
                // one of the two barcode types is always chosen.
                cbxBarcodeType1.Checked = true;

                btnInstall.Visible = false;

                //初始化 TAB标签下拉
                printerNameCom.DataSource = Enum.GetNames(typeof(PrinterBrandEnum));
                printerNameCom.SelectedIndex = 0;
                cbxComBaud.DataSource = (string[])Constants.COM_BAUD_VALUE.Clone();
                // FindString returns the first item whose text starts with the search string, or
                // -1. For example, in {"4800","9600","19200"} it returns 1. A list without that
                // baud rate falls back to its first entry.
                cbxComBaud.SelectedIndex = cbxComBaud.FindString("9600") >= 0 ? cbxComBaud.FindString("9600") : 0;
                cbxComPort.DataSource = (string[])Constants.COM_PORT_VALUE.Clone();
                cbxComPort.SelectedIndex = 0;
                cbxLptPort.DataSource = (string[])Constants.LPT_VALUE.Clone();
                cbxLptPort.SelectedIndex = 0;
                printerDpiCom.DataSource = (string[])Constants.DPI_VALUE.Clone();
                // LabelDesignPanel_Paint parses this combo's Text as an integer, so every DPI
                // entry must be numeric.
                printerDpiCom.SelectedIndex = printerDpiCom.FindString("203") >= 0 ? printerDpiCom.FindString("203") : 0;
                // Index 1 is the vertical gap sensor in GetPrinterObject; index 0 is the black mark sensor.
                printerSenseCom.SelectedIndex = 1;
                printerPortCom.DataSource = Enum.GetNames(typeof(PortType));
                // This is the default printer type. ApplyDefaultConfig, which runs a few lines
                // later, may check another type's box.
                cbxPrinterTypeBlank.Checked = true;
                barcodeHeightCom.Value = 100;

                //模板初始化
                cbxLabelType.DataSource = Enum.GetNames(typeof(LabelTypeEnum));
                // cmbUnit supplies the weight_jin_price_unit value that GetPrinterObject reads
                // with SelectedValue.ToString(), so it needs a selected item before printing.
                cmbUnit.DataSource = (string[])allUnit.Clone();

                // 打印驱动
                InstallPrinterDriver();
                // 初始化用户默认设置
                ApplyDefaultConfigFromFile();

                //门店
                cbxStore.DataSource = DataCacheManager.GetCacheList<StoreInfo>(DataCacheEnum.StoreInfo, false);
                // CbxStore_SelectedIndexChanged reads SelectedValue as a string. That means the Id
                // members must be strings, or the handler treats the selection as empty.
                cbxStore.DisplayMember = "DisplayName";
                cbxStore.ValueMember = "Id";
                // With no login, the store selector is disabled and selectedStoreId keeps its
                // earlier value. With a login, the selector shows the login's store, and any store
                // number other than "0000" locks it to that store.
                var authc = Global.Instance.Authc;
                if (authc != null)
                {
                    cbxStore.SelectedValue = authc.StoreId;
                    selectedStoreId = authc.StoreId;
                    if (!"0000".Equals(authc.StoreNo))
                    {
                        cbxStore.Enabled = false;
                    }
                }
                else
                {
                    cbxStore.Enabled = false;
                }

                #region 初始化默认条码时间为当前时间
                dateTimeInput1.Value = DateTime.Now;
                #endregion
            }
            catch (Exception ex)
            {
                // The exception is only logged. The form stays open with whatever controls were
                // initialized before the failure.
                logger.Error(ex, "标签打印初始化异常");
            }
            finally
            {
                isLoading = false;
            }
        }

        /// <summary>
        /// 切换门店，此处不需要另存配置，历史打印只会本机数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CbxStore_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The as-cast yields null both when nothing is selected and when the value is not
                // a string. Either way the method returns with selectedStoreId set to null.
                selectedStoreId = cbxStore.SelectedValue as string;
                if (string.IsNullOrEmpty(selectedStoreId))
                {
                    return;
                }
                ShowToastNotify(this, "开始更新门店商品信息...", 50000);
                // Item1 of the returned tuple is the success flag. RefreshItemsPrice fetches the
                // same store's list again and uses Item3 from that second call.
                var result = StoreProductUtils.Instance.GetStoreProductList(selectedStoreId);
                if (result.Item1)
                {
                    RefreshItemsPrice();
                    ShowToastNotify(this, "更新成功");
                }
                else
                {
                    // Choosing Retry calls this handler again from inside itself, so each retry
                    // adds one more nested call. Cancel leaves the grid unchanged.
                    if (MessageBox.Show("更新失败，是否重试", "更新商品失败", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                    {
                        CbxStore_SelectedIndexChanged(this, EventArgs.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged without any message to the user, and the toast shown
                // earlier is not replaced.
                LOGGER.Error(ex, "下载门店商品发生异常");
            }
        }

        /// <summary>
        /// 切换门店刷新已选商品价格
        /// </summary>
        private void RefreshItemsPrice()
        {
            try
            {
                // If the fetch fails or returns a null list, a message is shown and the grid is
                // left exactly as it was.
                var tuple = StoreProductUtils.Instance.GetStoreProductList(selectedStoreId);
                if (!tuple.Item1)
                {
                    MessageBox.Show("未获取门店商品，价格更新失败");
                    return;
                }
                var storeProductExts = tuple.Item3;
                if (storeProductExts == null)
                {
                    MessageBox.Show("未获取门店商品，价格更新失败");
                    return;
                }
                // Rows to drop are gathered first and removed after the loop. Removing from Rows
                // while foreach is enumerating it would break the enumeration.
                List<GridRow> removeRows = new List<GridRow>();
                foreach (GridRow row in gridProduct.PrimaryGrid.Rows)
                {
                    var data = row.Tag;
                    if (data is ProductExt temp)
                    {
                        // Rows are matched by SpecId. On a match, the row's Tag is replaced with
                        // the store's product so later prints use that store's data. Example: grid
                        // specs A and B with a store list holding only A means A's Tag is swapped
                        // and B's row is removed. Rows whose Tag is not a ProductExt are left
                        // alone.
                        var result = storeProductExts.FirstOrDefault(x => x.SpecId == temp.SpecId);
                        if (result == null)
                        {
                            removeRows.Add(row);
                        }
                        else
                        {
                            row.Tag = result;
                        }
                    }
                }
                // 移除不存在的
                if (removeRows.Count > 0)
                {
                    removeRows.ForEach(x =>
                    {
                        gridProduct.PrimaryGrid.Rows.Remove(x);
                    });
                }
                // Per-jin prices are recomputed only after every Tag has been swapped, so they are
                // based on the new store's products.
                RefreshWeightJinPrice();
            }
            catch (Exception e)
            {
                logger.Error(e, "切换门店促发更新已选商品价格以及已选商品");
            }
        }

        /// <summary>
        /// 安装打印机驱动数据
        /// </summary>
        private void InstallPrinterDriver()
        {
            try
            {
                // Both columns hold the printer name. The first row, "None", is index 0, which is
                // also the fallback ApplyDefaultConfig uses when a saved driver name is no longer
                // installed.
                DataTable dt = new DataTable("printerDriver");
                dt.Columns.Add("name");
                dt.Columns.Add("value");

                dt.Rows.Add(new string[] { "None", "None" });
                foreach (String sInstalledPrinters in PrinterSettings.InstalledPrinters)
                {
                    dt.Rows.Add(new String[] { sInstalledPrinters, sInstalledPrinters });//添加打印机名称
                }
                printerDriverCom.DataSource = dt;
                printerDriverCom.DisplayMember = dt.Columns[0].ColumnName;
                printerDriverCom.ValueMember = dt.Columns[1].ColumnName;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "组装打印机驱动数据源异常");
            }
        }

        /// <summary>
        /// 从文件系统获取最近一次的配置
        /// </summary>
        private void ApplyDefaultConfigFromFile()
        {
            try
            {
                // The config file lives under the application base directory. A missing file or
                // empty text applies nothing, so the controls keep the defaults set in OnLoad.
                string path = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DEFAULT_CONFIG_PATH), DEFAULT_CONFIG_NAME);
                if (File.Exists(path))
                {
                    var configStr = File.ReadAllText(path);
                    if (!string.IsNullOrEmpty(configStr))
                    {
                        ApplyDefaultConfig(configStr);
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "获取用户默认设置异常");
            }
        }

        /// <summary>
        /// 将默认配置应用到系统
        /// </summary>
        /// <param name="configStr"></param>
        private void ApplyDefaultConfig(string configStr)
        {
            try
            {
                if (!string.IsNullOrEmpty(configStr))
                {
                    // The text deserializes into PrinterObject, the same type GetPrinterObject
                    // returns, so each control below is restored from the field that
                    // GetPrinterObject fills from it.
                    var defaultConfig = JsonUtils.Deserialize<PrinterObject>(configStr);
                    // There is no default branch. An unlisted type leaves the default radio button
                    // that OnLoad checked.
                    switch (defaultConfig.PrinterType)
                    {
                        case PrinterTypeEnum.普通打印机:
                            cbxPrinterTypeBlank.Checked = true;
                            break;
                        case PrinterTypeEnum.标签机:
                            cbxPrinterTypeLabel.Checked = true;
                            break;
                        case PrinterTypeEnum.驱动:
                            cbxPrinterTypeDriver.Checked = true;
                            break;
                    }

                    // Every lookup below follows the same rule: FindString by prefix, and use
                    // index 0 when the result is -1.
                    int index = printerNameCom.FindString(defaultConfig.BrandName);
                    printerNameCom.SelectedIndex = index < 0 ? 0 : index;
                    index = printerPortCom.FindString(defaultConfig.PortType.ToString());
                    printerPortCom.SelectedIndex = index < 0 ? 0 : index;
                    // The IP is written straight into the input with no lookup, so a missing value
                    // simply clears the field.
                    printerIPCom.Value = defaultConfig.Data["ip"];
                    index = printerDriverCom.FindString(defaultConfig.Data["drive"]);
                    printerDriverCom.SelectedIndex = index < 0 ? 0 : index;

                    index = cbxComPort.FindString(defaultConfig.Data["port"]);
                    cbxComPort.SelectedIndex = index < 0 ? 0 : index;
                    index = cbxComBaud.FindString(defaultConfig.Data["baud"]);
                    cbxComBaud.SelectedIndex = index < 0 ? 0 : index;
                    index = cbxLptPort.FindString(defaultConfig.Data["lpt"]);
                    cbxLptPort.SelectedIndex = index < 0 ? 0 : index;

                    index = printerDpiCom.FindString(defaultConfig.Dpi.ToString());
                    printerDpiCom.SelectedIndex = index < 0 ? 0 : index;
                    // FindString picks the first item that starts with the rounded value's text.
                    // For example, "0" selects the "0" item at index 3 rather than "0.1". Text
                    // that matches no item falls back to "1" at index 0.
                    index = cbxPrintDelay.FindString(DecimalUtils.ToRound(defaultConfig.PrintDelay).ToString());
                    cbxPrintDelay.SelectedIndex = index < 0 ? 0 : index;

                    // Bqxz is restored through ApplyLableXzValue, the counterpart of
                    // GetLabelXzValue, which GetPrinterObject reads.
                    ApplyLableXzValue(defaultConfig.Bqxz);
                    // An unmatched sensor name falls back to index 0. That replaces the gap-sensor
                    // choice OnLoad made with the black mark choice.
                    index = printerSenseCom.FindString(defaultConfig.Sensor.ToString());
                    printerSenseCom.SelectedIndex = index < 0 ? 0 : index;
                    blackHCom.Value = defaultConfig.BlackLineHeight;
                    blackGoPageLengthCom.Value = defaultConfig.BlackAttachLength;
                    densityCom.Value = defaultConfig.Density;

                    // Values other than the two listed leave barcode checked, as OnLoad set it.
                    switch (defaultConfig.BarcodeType)
                    {
                        case BarcodeTypeEnum.条形码:
                            cbxBarcodeType1.Checked = true;
                            break;
                        case BarcodeTypeEnum.二维码:
                            cbxBarcodeType2.Checked = true;
                            break;
                        default:
                            break;
                    }
                    index = cbxBarcodeFormat.FindString(defaultConfig.BarcodeFormat);
                    cbxBarcodeFormat.SelectedIndex = index < 0 ? 0 : index;
                    index = cbxBarcode8Format.FindString(defaultConfig.BarcodeFormat8);
                    cbxBarcode8Format.SelectedIndex = index < 0 ? 0 : index;
                    index = cbxBarcode13Format.FindString(defaultConfig.BarcodeFormat13);
                    cbxBarcode13Format.SelectedIndex = index < 0 ? 0 : index;

                    // The stock, ticket and unit keys are read only when present, so an older
                    // config without them keeps the OnLoad state of those controls. The jin-price,
                    // next-row and last_template keys are read directly.
                    if (defaultConfig.ConfigData != null)
                    {
                        var weightJinPrice = defaultConfig.ConfigData["weight_jin_price"];
                        cbxWeightJinPrice.Checked = weightJinPrice == "1";
                        var barcodeNewRow = defaultConfig.ConfigData["barcode_enter_next_row"];
                        cbxSelectNextRow.Checked = barcodeNewRow == "1";
                        //如果配置中不存在库存或者导入我们忽略，默认选中
                        if (defaultConfig.ConfigData.ContainsKey("select_stock_quantity"))
                        {
                            var selectedStockQuantity = defaultConfig.ConfigData["select_stock_quantity"];
                            cbxSelectStockQuantity.Checked = selectedStockQuantity == "1";
                         }
                        if(defaultConfig.ConfigData.ContainsKey("select_ticket_quantity"))
                        {
                            cbxSelectTicketQuantity.Checked = defaultConfig.ConfigData["select_ticket_quantity"] == "1";
                        }
                        if (defaultConfig.ConfigData.ContainsKey("weight_jin_price_unit"))
                        {
                            // The unit combo is enabled only when per-jin pricing is checked. This
                            // happens only when the saved config includes the unit key.
                            cmbUnit.Enabled = cbxWeightJinPrice.Checked;
                            var priceUnit = defaultConfig.ConfigData["weight_jin_price_unit"];
                            var priceUnitIndex = cmbUnit.FindString(priceUnit);
                            cmbUnit.SelectedIndex = priceUnitIndex < 0 ? 0 : priceUnitIndex;
                        }
                        // 上一次使用的模板
                        last_select_template = defaultConfig.ConfigData["last_template"];
                        ApplyTemplateFromFile(last_select_template);
                    }
                    // This also runs when ConfigData is null, as long as no template path was
                    // recorded earlier.
                    if (string.IsNullOrEmpty(last_select_template))
                    {
                        // 没有记录上一次的模板，直接使用默认的
                        ApplySelectTypeTemplateFromFile();
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "加载默认设置发生异常");
            }
        }

        /// <summary>
        /// 应用默认类型模板
        /// </summary>
        private void ApplySelectTypeTemplateFromFile()
        {
            try
            {
                // A price label uses DEFAULT_TEM_NAME. Every other label type uses
                // DEFAULT_BARCODE_TEM_NAME, and nothing is loaded if that file is missing.
                string folderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DEFAULT_TEM_PATH);
                var lableType = GetLabelType();
                string templateName = string.Empty;
                if (lableType == LabelTypeEnum.价格标签)
                {
                    templateName = Path.Combine(folderPath, DEFAULT_TEM_NAME);
                }
                else
                {
                    templateName = Path.Combine(folderPath, DEFAULT_BARCODE_TEM_NAME);
                }
                if (File.Exists(templateName))
                {
                    ApplyTemplateFromFile(templateName);
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "应用选择的类型的模板");
            }
        }

        /// <summary>
        /// 加载模板
        /// </summary>
        /// <param name="filePath"></param>
        private void ApplyTemplateFromFile(string filePath)
        {
            try
            {
                // A missing or empty file is ignored and the current design stays. Otherwise
                // DrawTemplate renders the template text.
                if (File.Exists(filePath))
                {
                    var tempStr = File.ReadAllText(filePath);
                    if (!string.IsNullOrEmpty(tempStr))
                    {
                        DrawTemplate(tempStr);
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "恢复模板异常");
            }
        }

        /// <summary>
        /// 获取模板类型
        /// </summary>
        /// <returns></returns>
        private LabelTypeEnum GetLabelType()
        {
            // The price label is the result when nothing is selected. If TryParse fails, it
            // overwrites labelType with the enum's zero value.
            LabelTypeEnum labelType = LabelTypeEnum.价格标签;
            if (cbxLabelType.SelectedValue != null)
            {
                Enum.TryParse(cbxLabelType.SelectedValue.ToString(), out labelType);
            }
            return labelType;
        }

        /// <summary>
        /// 获取打印机配置
        /// </summary>
        /// <returns></returns>
        private PrinterObject GetPrinterObject()
        {
            // 当前选择的品牌
            PrinterObject printerObject = new PrinterObject();
            // The label and driver radio buttons are only checked when the blank printer button is
            // not, and the driver type is used when neither of the first two is checked.
            if (cbxPrinterTypeBlank.Checked)
            {
                printerObject.PrinterType = PrinterTypeEnum.普通打印机;
            }
            else if (cbxPrinterTypeLabel.Checked)
            {
                printerObject.PrinterType = PrinterTypeEnum.标签机;
            }
            else
            {
                printerObject.PrinterType = PrinterTypeEnum.驱动;
            }
            // Each SelectedValue.ToString() in this method needs a selected item. A null value
            // throws, and OnPrintCom_Click catches that and reports a print error.
            printerObject.BrandName = printerNameCom.SelectedValue.ToString();
            printerObject.DynamicLibrary = DynamicLibrary.通用打印模式;
            // Page width and dynamic library are fixed values here, not taken from the form.
            printerObject.PageWidth = 80;
            printerObject.Dpi = Convert.ToInt32(printerDpiCom.SelectedValue);
            printerObject.Density = Convert.ToInt32(densityCom.Value);
            // Only index 0 means the black mark sensor; every other index means the gap sensor.
            printerObject.Sensor = (printerSenseCom.SelectedIndex == 0) ? PrinterSensorTypeEnum.黑标感测器 : PrinterSensorTypeEnum.垂直间距感测器;
            printerObject.BlackLineHeight = Convert.ToInt32(blackHCom.Value);
            printerObject.BlackAttachLength = Convert.ToInt32(blackGoPageLengthCom.Value);
            printerObject.Bqxz = GetLabelXzValue();
            printerObject.BarcodeType = cbxBarcodeType1.Checked ? BarcodeTypeEnum.条形码 : BarcodeTypeEnum.二维码;
            printerObject.BarcodeFormat = cbxBarcodeFormat.SelectedValue.ToString();
            printerObject.BarcodeFormat8 = cbxBarcode8Format.SelectedValue.ToString();
            printerObject.BarcodeFormat13 = cbxBarcode13Format.SelectedValue.ToString();
            printerObject.PrintDelay = Convert.ToDecimal(cbxPrintDelay.SelectedValue.ToString());
            //port 端口
            string portType = printerPortCom.SelectedValue.ToString();
            PortType type = PortType.None;
            // If the port name does not parse, TryParse sets type to the enum's default value
            // rather than keeping the initializer.
            Enum.TryParse(portType, out type);
            printerObject.PortType = type;
            printerObject.Data["port"] = cbxComPort.SelectedValue.ToString();
            printerObject.Data["baud"] = cbxComBaud.SelectedValue.ToString();
            printerObject.Data["lpt"] = cbxLptPort.SelectedValue.ToString();
            // PID and VID are always saved as "0".
            printerObject.Data["pid"] = "0";
            printerObject.Data["vid"] = "0";
            printerObject.Data["ip"] = printerIPCom.Value;
            printerObject.Data["drive"] = printerDriverCom.SelectedValue.ToString();
            // A new PrinterObject may have no ConfigData dictionary, so one is created before the
            // keys that ApplyDefaultConfig reads back are written.
            if (printerObject.ConfigData == null)
            {
                printerObject.ConfigData = new Dictionary<string, string>();
            }
            printerObject.ConfigData["weight_jin_price"] = cbxWeightJinPrice.Checked ? "1" : "0";
            printerObject.ConfigData["weight_jin_price_unit"] = cmbUnit.SelectedValue.ToString();
            printerObject.ConfigData["barcode_enter_next_row"] = cbxSelectNextRow.Checked ? "1" : "0";
            printerObject.ConfigData["select_stock_quantity"] = cbxSelectStockQuantity.Checked ? "1" : "0";
            printerObject.ConfigData["select_ticket_quantity"] = cbxSelectTicketQuantity.Checked ? "1" : "0";
            // Writing the current template path back lets the next ApplyDefaultConfig reopen the
            // same template.
            printerObject.ConfigData["last_template"] = last_select_template;
            return printerObject;
        }

        /// <summary>
        /// 预览尺寸改变 联动更新宽度高度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DesignPageSizeCom_SelectedValueChanged(object sender, EventArgs e)
        {
            // The text must be two numbers joined by '*'. For example, "40*30" gives width 40 and
            // height 30. A missing '*' or non-numeric text throws.
            string[] pageSize = designPageSizeCom.Text.Split('*');
            labelWidthCom.Value = Convert.ToDecimal(pageSize[0]);
            labelHeightCom.Value = Convert.ToDecimal(pageSize[1]);
            labelDesignPanel.Refresh();
        }

        /// <summary>
        /// 绘制模板边框与网格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabelDesignPanel_Paint(object sender, PaintEventArgs e)
        {
            // xRate is the pixel count for one millimetre, and both sides use it. For example,
            // with a rate of 4, a 40×30 label draws a 160×120 rectangle, which is kept in the rec
            // field.
            int dpi = Convert.ToInt32(printerDpiCom.Text);
            int xRate = DpiUtils.MillimetersToPixelsWidth(1);
            int width = (int)(xRate * labelWidthCom.Value);
            int height = (int)(xRate * labelHeightCom.Value);
            Graphics graphics = e.Graphics;
            using (Pen p1 = new Pen(Color.Black, 1))
            {
                p1.DashStyle = DashStyle.Solid;
                rec = new Rectangle(0, 0, width, height);
                graphics.DrawRectangle(p1, rec);
            }
            // Only the design panel itself gets the 6×6 white grid. Any other control painted by
            // this handler gets just the border.
            if (sender == this.labelDesignPanel)
            {
                ControlPaint.DrawGrid(graphics, new Rectangle(0, 0, width, height), new Size(6, 6), Color.White);
            }
        }

        private void OnPrintCom_Click(object sender, EventArgs e)
        {
            try
            {
                // InstallPrintProduct updates the price-label print counts first and returns an
                // empty list if that fails. In that case the "nothing to print" message below is
                // shown.
                var printProductList = InstallPrintProduct();
                if (printProductList.Count > 0)
                {
                    var printer = GetPrinterObject();
                    var template = GetPrinterTemplate(true);
                    Print(printer, template, printProductList);
                }
                else
                {
                    MessageBox.Show("没有要打印的内容");
                }
            }
            catch (Exception ex)
            {
                // Print rethrows its exceptions, so they end up here: they are logged and a
                // generic message is shown.
                logger.Error(ex, "打印异常");
                MessageBox.Show("打印异常");
            }
        }

        /// <summary>
        /// 所有品牌均支持切换打印机，打印机未支持驱动的采用指令打印
        /// 打印
        /// </summary>
        /// <param name="printer"></param>
        /// <param name="template"></param>
        /// <param name="printProductList"></param>
        private void Print(PrinterObject printer, PrinterTemplate template, List<Hashtable> printProductList)
        {
            try
            {
                // Ordinary and driver printer types go to their own methods, which receive none of
                // the three arguments. Only label printers use the template and product list.
                var ptype = printer.PrinterType;
                switch (ptype)
                {
                    case PrinterTypeEnum.普通打印机:
                        {
                            PrintByDriver();
                            break;
                        }
                    case PrinterTypeEnum.驱动:
                        {
                            PrintByDriver2();
                            break;
                        }
                    default:
                        {
                            // 标签打印机区分品牌
                            PrinterBrandEnum brand = PrinterBrandEnum.通用;
                            // A brand name that parses to none of the brands listed below takes
                            // the final command-printing branch.
                            Enum.TryParse(printer.BrandName, out brand);
                            if (brand == PrinterBrandEnum.TSC)
                            {
                                // For the first brand, the driver port uses TscPrinter, and every
                                // other port sends commands.
                                if (printer.PortType == PortType.驱动)
                                {
                                    TscPrinter(template, printProductList, printer);
                                }
                                else
                                {
                                    PrintByCmd(template, printProductList, printer);
                                }
                            }
                            else if (brand == PrinterBrandEnum.芝柯 || brand == PrinterBrandEnum.臻codex
                                || brand == PrinterBrandEnum.爱普生 || brand == PrinterBrandEnum.新北洋
                                || brand == PrinterBrandEnum.斑马)
                            {
                                // These brands print through BarcodePrinterUtils, which also
                                // receives allParamTable. A null tuple shows nothing. Otherwise
                                // Item1 chooses between the completion message and the Item2 error
                                // text.
                                var tuple = BarcodePrinterUtils.DoPrint(brand, template, printProductList, printer, allParamTable);
                                if (tuple != null)
                                {
                                    if (tuple.Item1)
                                    {
                                        MessageBox.Show(this, "打印完成");
                                    }
                                    else
                                    {
                                        MessageBox.Show(this, tuple.Item2);
                                    }
                                }
                            }
                            else
                            {
                                PrintByCmd(template, printProductList, printer);
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "打印异常");
                // Rethrowing keeps the original exception, so OnPrintCom_Click still logs it and
                // shows the user its message.
                throw;
            }
        }

        /// <summary>
        /// 安装带打印的标签
        /// </summary>
        /// <returns></returns>
        private List<Hashtable> InstallPrintProduct(bool updatePrintNum = true)
        {
            // Each row with a ProductExt Tag and PrintNum greater than 0 adds one separately built
            // Hashtable per copy. For example, PrintNum 3 adds three. An empty PrintNum cell
            // converts to 0, so that row is skipped.
            var list = new List<Hashtable>();
            try
            {
                List<long> watchTickets = new List<long>();
                foreach (GridRow row in gridProduct.PrimaryGrid.Rows)
                {
                    var data = row.Tag;
                    ProductExt pData = data as ProductExt;
                    if (pData != null)
                    {
                        int printNum = Convert.ToInt32(row.Cells["PrintNum"].Value);
                        if (printNum > 0)
                        {
                            for (int i = 0; i < printNum; i++)
                            {
                                Hashtable printData = GetPrintProductMapData(row, pData);
                                list.Add(printData);
                            }
                            // A missing cell and an unconvertible value both become 0, which means
                            // the row has no price-label ticket. Each non-zero ticket id is kept
                            // once, however many rows share it.
                            long ticketId = TryConvertUtil.ToLong(row.Cells["ProductPriceLabelTicket"]?.Value, 0);
                            if (ticketId != 0 && !watchTickets.Contains(ticketId))
                            {
                                watchTickets.Add(ticketId);
                            }
                        }
                    }
                }
                // If updatePrintNum is false, the count update is skipped. If the update fails,
                // the list is cleared, so the caller prints nothing.
                if (updatePrintNum && watchTickets.Any())
                {
                    if(!UpdateProductPriceLabelPrintNum(watchTickets))
                    {
                        list.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception, the list still holds every copy built before the failure,
                // and the ticket counts are not updated.
                logger.Error(ex, "获取待打印的商品集合异常");
            }
            return list;
        }

        /// <summary>
        /// Returns false when the service reports failure or the call throws, so nothing is
        /// printed.
        /// </summary>
        private bool UpdateProductPriceLabelPrintNum(List<long> tickets)
        {
            // success starts true and becomes false only on a reported failure or a thrown
            // exception.
            bool success = true;
            try
            {
                var result = ProductPriceLabelUtils.UpdatePriceLabelNum(tickets);
                if (!result.Item1)
                {
                    MessageBox.Show(this, "更新价签打印次数失败");
                    success = false;
                }
            }
            catch(Exception ex)
            {
                logger.Error(ex, "更新价签打印次数异常");
                success = false;
            }
            return success;
        }
    }
}
