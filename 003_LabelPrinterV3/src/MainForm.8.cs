/*
 * Holds the part of the main form that edits the product grid, saves the label template and the
 * printer settings, and installs a barcode printer's support files. Almost every settings control
 * handler ends by calling SaveDefaultSetting, which writes the whole printer object to a JSON
 * file. That call does nothing while isLoading is set, so controls being filled in at load time do
 * not overwrite the saved file. Installing runs in stages: an install check, a lookup of the
 * download URL, an asynchronous download into a download folder, and extraction of the zip into
 * the program directory. ChangeInstallButton reports each stage on the install button. Editing a
 * grid row keeps its produce date, valid days and valid date consistent with one another.
 */
namespace LabelPrinterV3
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.SuperGrid;
    using EPOS.Common.Utils;
    using EPOS.Entity;
    using LabelPrinterV3.Utils;
    using StringUtils = LabelPrinterV3.Utils.StringUtils;

    public partial class MainForm : BaseForm
    {
        /// <summary>
        /// 添加空白行
        /// </summary>
        private void AddEmptyRow()
        {
            
            // A row whose Tag is null counts as blank. Product rows carry a ProductExt in their
            // Tag, as RefreshWeightJinPrice expects.
            GridPanel panel = this.gridProduct.PrimaryGrid;
            GridElement gridElement = panel.Rows.FirstOrDefault(x => x.Tag == null);
            // An existing blank row is reused instead of adding another, so repeated calls leave
            // only one blank row in the grid.
            if (gridElement != null)
            {
                panel.SetActiveRow((GridRow)gridElement);
                ScrollButtom(panel);
                return;
            }
            // The new row has 21 cell values. Cell 3 is "1", cells 14 and 16 hold today's date as
            // yyyy-MM-dd with 0 between them, and the rest are empty. The row gets no Tag, so a
            // later call will find it as the blank row.
            GridRow element = new GridRow(new object[] { "", "", "", "1", "", "", "", "", "", "", "", "", "", "", DateTime.Now.Date.ToString("yyyy-MM-dd") , 0, DateTime.Now.Date.ToString("yyyy-MM-dd"), "", "", "", "" });
            try
            {
                panel.Rows.Add(element);
                panel.SetActiveRow(element);
                // Starts editing the first cell straight away, so typing goes into the new row
                // without an extra click.
                element.Cells[0].BeginEdit(true);
                ScrollButtom(panel);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// 滚动条到底部
        /// </summary>
        /// <param name="panel"></param>
        private void ScrollButtom(GridPanel panel)
        {
            // The work is queued and then marshalled back to the UI thread with BeginInvoke, so
            // the scroll runs after the current handler returns. Application.DoEvents lets pending
            // layout finish before the row heights are read.
            Task.Run(() =>
            {
                this.BeginInvoke(new Action(() => {
                    Application.DoEvents();
                    // Sums the heights of all rows and uses the total as the scroll offset to
                    // reach the bottom. For example, 10 rows of 20 pixels give an offset of 200.
                    int height = panel.Rows.Sum(p => p.Size.Height);
                    gridProduct.VScrollOffset = height;
                }));
            });
        }

        /// <summary>
        /// 删除所有行
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">参数</param>
        private void deleteAllCom_Click(object sender, EventArgs e)
        {
            this.gridProduct.PrimaryGrid.Rows.Clear();
            // -1 tells the rest of the form that no row is active now that the grid is empty.
            this.nowActiveRowIndex = -1;
        }

        /// <summary>
        /// 删除主网格中的选中行
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">参数</param>
        private void deleteSelectedCom_Click(object sender, EventArgs e)
        {
            try
            {
                GridPanel panel = this.gridProduct.PrimaryGrid;
                GridRow activeRow = panel.ActiveRow as GridRow;
                if (activeRow != null)
                {
                    // Picks the row to select after deleting: the next visible row, or else the
                    // active row's LastVisibleRow. This is done before the removal, while the
                    // row's neighbours are still known.
                    GridContainer nextRow = activeRow.NextVisibleRow;
                    if (nextRow == null)
                    {
                        nextRow = activeRow.LastVisibleRow;
                    }
                    panel.Rows.Remove(activeRow);
                    // The chosen row may have gone with the deleted row. In that case selection
                    // falls back to the panel's last visible row, and if the grid is now empty
                    // nothing is selected.
                    if (panel.Rows.Contains(nextRow))
                    {
                        panel.SetSelected(nextRow, true);
                        panel.SetActiveRow(nextRow);
                    }
                    else if (panel.LastVisibleRow != null)
                    {
                        nextRow = panel.LastVisibleRow;
                        panel.SetSelected(panel.LastVisibleRow, true);
                        panel.SetActiveRow(panel.LastVisibleRow);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "删除选中行发生异常");
            }
        }

        /// <summary>
        /// 保存模版文件
        /// </summary>
        /// <param name="filePath"></param>
        private bool SaveTem(string filePath)
        {
            bool result = false;
            try
            {
                // An empty path means saving to the default template. The file goes in
                // DEFAULT_TEM_PATH under the program directory, and its name depends on the label
                // type in cbxLabelType.
                if (string.IsNullOrEmpty(filePath))
                {
                    string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DEFAULT_TEM_PATH);
                    LabelTypeEnum type = LabelTypeEnum.价格标签;
                    // If the combo has no selected value, the price-label template name is kept.
                    if (cbxLabelType.SelectedValue != null)
                    {
                        Enum.TryParse<LabelTypeEnum>(this.cbxLabelType.SelectedValue.ToString(), out type);
                    }
                    if (type == LabelTypeEnum.价格标签)
                    {
                        filePath = Path.Combine(path, DEFAULT_TEM_NAME);
                    }
                    else
                    {
                        filePath = Path.Combine(path, DEFAULT_BARCODE_TEM_NAME);
                    }
                    // Creates the default folder if needed before writing, because
                    // File.WriteAllText does not create missing directories.
                    if (!Directory.Exists(path))
                    {
                        DirectoryInfo directoryInfo = new DirectoryInfo(path);
                        directoryInfo.Create();
                    }
                }
                var printerTemplate = GetPrinterTemplate(false);
                File.WriteAllText(filePath, JsonUtils.Serialize(printerTemplate));
                // Remembers the saved path before calling SaveDefaultSetting, so the settings
                // written next are taken with this template as the last one selected. Any
                // exception returns false after logging, and the file may or may not have been
                // written by then.
                this.last_select_template = filePath;
                SaveDefaultSetting();
                result = true;

            }
            catch (Exception ex)
            {
                logger.Error(ex, "保存模板异常");
            }
            return result;
        }

        /// <summary>
        /// 保存默认的样式设定
        /// </summary>
        private bool SaveDefaultSetting()
        {
            // Returns false without writing while isLoading is set. This guards every change
            // handler below, since each one calls this method.
            if (isLoading)
            {
                return false;
            }
            bool result = false;
            string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DEFAULT_CONFIG_PATH);
            var file = Path.Combine(filePath, DEFAULT_CONFIG_NAME);
            // The folder is created before the try block, so a failure to create it is not caught
            // here and reaches the caller.
            if (!Directory.Exists(filePath))
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(filePath);
                directoryInfo.Create();
            }
            try
            {
                File.WriteAllText(file, JsonUtils.Serialize(GetPrinterObject()));
                result = true;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "保存默认设置异常");
            }
            return result;
        }

        /// <summary>
        /// 获取旋转的角度
        /// </summary> 
        /// <returns></returns>
        private int GetLabelXzValue()
        {
            int type = 0;
            // Reads the four rotation checkboxes in order, and the first checked one wins. 90r
            // gives 90, 90l gives 270, and with none checked the result is 0.
            if (cbxXz0.Checked)
            {
                type = 0;
            }
            else if (cbxXz180.Checked)
            {
                type = 180;
            }
            else if (cbxXz90r.Checked)
            {
                type = 90;
            }
            else if (cbxXz90l.Checked)
            {
                type = 270;
            }
            return type;
        }

        /// <summary>
        /// Reverses GetLabelXzValue: it checks the box for 0, 180, 90 or 270. Any other value
        /// leaves all four boxes as they are.
        /// </summary>
        private void ApplyLableXzValue(int value)
        {
            switch (value)
            {
                case 0:
                    cbxXz0.Checked = true;
                    break;
                case 180:
                    cbxXz180.Checked = true;
                    break;
                case 90:
                    cbxXz90r.Checked = true;
                    break;
                case 270:
                    cbxXz90l.Checked = true;
                    break;
            }
        }

        //打印纸类型切换
        private void OnPrinterPaperTypeCheckedChanged(object sender, EventArgs e)
        {
            // The name, port and IP selectors are usable only when cbxPrinterTypeLabel is checked.
            printerNameCom.Enabled = cbxPrinterTypeLabel.Checked;
            printerPortCom.Enabled = cbxPrinterTypeLabel.Checked;
            printerIPCom.Enabled = cbxPrinterTypeLabel.Checked;
            if (!printerPortCom.Enabled)
            {
                // When the port selector is disabled, it is forced to the first item starting with
                // "驱动" (FindString matches item prefixes). If there is no such item, it falls back
                // to the first item.
                int index = printerPortCom.FindString("驱动");
                printerPortCom.SelectedIndex = index < 0 ? 0 : index;
            }
            SaveDefaultSetting();
        }

        //打印端口切换
        private void OnPrinterPortSelectedIndexChanged(object sender, EventArgs e)
        {
            string printerPortType = printerPortCom.SelectedValue as string;
            PortType current = PortType.None;
            // If the selected value is not a PortType name, TryParse leaves the enum's default
            // value. A value that matches no case below leaves every port group hidden.
            Enum.TryParse<PortType>(printerPortType, out current);

            //两个位置
            var location1 = labelX5.Location;
            // The positions of labelX5 and printerIPCom are captured before anything is hidden.
            // They are the shared slot that the visible group is moved into, so only one port
            // group shows at a time, always in the same place.
            var location2 = printerIPCom.Location;
            labelX5.Visible = false;
            printerIPCom.Visible = false;

            labelX1.Visible = false;
            cbxComPort.Visible = false;
            cbxComBaud.Visible = false;

            labelX6.Visible = false;
            cbxLptPort.Visible = false;

            labelX3.Visible = false;
            printerDriverCom.Visible = false;
            switch (current)
            {
                case PortType.串口:
                    labelX1.Visible = true;
                    cbxComPort.Visible = true;
                    cbxComBaud.Visible = true;
                    labelX1.Location = location1;
                    cbxComPort.Location = location2;
                    // The baud box keeps its own X position and only moves to the slot's row.
                    cbxComBaud.Location = new Point(cbxComBaud.Location.X, location2.Y);
                    break;
                case PortType.并口:
                    labelX6.Visible = true;
                    cbxLptPort.Visible = true;
                    labelX6.Location = location1;
                    cbxLptPort.Location = location2;
                    break;
                case PortType.网口:
                    labelX5.Visible = true;
                    printerIPCom.Visible = true;
                    // The network group already sits in the slot that defines location1 and
                    // location2, so it is only made visible.
                    break;
                case PortType.驱动:
                    labelX3.Visible = true;
                    printerDriverCom.Visible = true;
                    labelX3.Location = location1;
                    printerDriverCom.Location = location2;
                    break;
            }
            SaveDefaultSetting();
        }

        /// <summary>
        /// 切换打印机品牌，未安装时显示安装按钮
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">参数</param>
        private void OnPrinterCommonSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Saves first, so the new brand is stored even if the install check below throws.
                SaveDefaultSetting();
                if (printerNameCom.SelectedValue != null)
                {
                    string type = printerNameCom.SelectedValue.ToString();
                    PrinterBrandEnum current = PrinterBrandEnum.通用;
                    Enum.TryParse<PrinterBrandEnum>(type, out current);
                    var checkResult = BarcodePrinterUtils.CheckInstall(current);
                    // The install button shows only when CheckInstall returns a result whose Item1
                    // is false. A null result hides it.
                    if (checkResult != null && !checkResult.Item1)
                    {
                        this.btnInstall.Visible = true;
                    }
                    else
                    {
                        this.btnInstall.Visible = false;
                    }
                }
                else
                {
                    this.btnInstall.Visible = false;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "切换选中打印机品牌异常");
            }

        }

        private void OnIpValueChanged(object sender, EventArgs e)
        {
            SaveDefaultSetting();
        }

        private void printerSenseCom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the first entry in printerSenseCom enables blackGoPageLengthCom and blackHCom.
            // Any other entry disables both.
            if (printerSenseCom.SelectedIndex == 0)
            {
                blackGoPageLengthCom.Enabled = true;
                blackHCom.Enabled = true;
            }
            else
            {
                blackGoPageLengthCom.Enabled = false;
                blackHCom.Enabled = false;
            }
            SaveDefaultSetting();
        }

        private void OnLabelRoationCheckedChanged(object sender, EventArgs e)
        {
            SaveDefaultSetting();
        }

        private void OnSpinnerValueChanged(object sender, EventArgs e)
        {
            SaveDefaultSetting();
        }

        private void OnBtnInstallClick(object sender, EventArgs e)
        {
            try
            {
                string type = printerNameCom.SelectedValue as string;
                // With no brand selected, the button is reset to its Tag text, enabled and hidden.
                if (string.IsNullOrEmpty(type))
                {
                    ChangeInstallButton(btnInstall.Tag.ToString(), true, false);
                    return;
                }
                //检测是否已经安装
                PrinterBrandEnum current = PrinterBrandEnum.通用;
                Enum.TryParse<PrinterBrandEnum>(type, out current);
                var checkResult = BarcodePrinterUtils.CheckInstall(current);
                // A null check result means the state is unknown, so the method returns without
                // touching the button.
                if (checkResult == null)
                {
                    return;
                }
                //更新安装按钮状态
                ChangeInstallButton(btnInstall.Tag.ToString(), true, !checkResult.Item1);
                //如果安装了，那么直接返回
                if (checkResult.Item1)
                {
                    MessageBox.Show(this, "检测到已安装，可以使用");
                    return;
                }
                //获取下载链接
                var downloadResult = BarcodePrinterUtils.GetInstallUrl(current);
                if (downloadResult == null || !downloadResult.Item1)
                {
                    MessageBox.Show(this, "不支持在线安装");
                    return;
                }
                string url = downloadResult.Item2;
                // Downloads go to a download folder under the program directory. UnZip deletes
                // this folder after a successful install.
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "download\\");
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                File.SetAttributes(dir, FileAttributes.Normal);
                // The local file name is the text after the last '/' in the URL. A file left from
                // an earlier attempt is cleared of attributes and deleted first.
                string fileName = url.Substring(url.LastIndexOf('/') + 1);
                string downloadFileName = Path.Combine(dir, fileName);
                if (File.Exists(downloadFileName))
                {
                    File.SetAttributes(downloadFileName, FileAttributes.Normal);
                    File.Delete(downloadFileName);
                }
                WebClient client = new WebClient();
                // The download runs asynchronously, so this click handler returns at once.
                // Progress and completion are handled by the two event handlers below.
                client.DownloadFileAsync(new Uri(url), downloadFileName);
                client.DownloadProgressChanged += (s, args) =>
                {
                    // Shows progress as a percentage, with the button disabled so it cannot be
                    // clicked again during the download.
                    ChangeInstallButton(string.Format("下载中...{0}%", args.ProgressPercentage), false, true);
                };
                client.DownloadFileCompleted += (s, args) =>
                {
                    // The client is disposed as soon as the download finishes, whether it
                    // succeeded or failed.
                    client.Dispose();
                    if (args.Error != null)
                    {
                        string errorMsg = string.Format("条码打印机安装文件下载失败，发生了下面的错误：\r\n{0}", args.Error.Message);
                        logger.Error(errorMsg);
                        ChangeInstallButton("下载失败，请重试", true, true);
                        MessageBox.Show(this, errorMsg);
                    }
                    else
                    {
                        ChangeInstallButton("校验下载文件.....", false, true);
                        // Pauses for a second after announcing verification and before extracting.
                        // ChangeInstallButton refreshes the button, so the text shows during the
                        // pause.
                        Thread.Sleep(1000);
                        // If extraction succeeds, the button is reset to its Tag text and hidden.
                        // If it fails, the button stays visible and enabled so the user can retry.
                        if (UnZip(downloadFileName))
                        {
                            ChangeInstallButton(btnInstall.Tag.ToString(), true, false);
                        }
                        else
                        {
                            ChangeInstallButton(btnInstall.Tag.ToString(), true, true);
                        }
                    }
                };
            }
            catch (Exception ex)
            {
                logger.Error(ex, "安装发生异常");
            }
        }

        private bool UnZip(string fileName)
        {
            try
            {
                if (!File.Exists(fileName))
                {
                    MessageBox.Show(this, "下载的文件找不到了...");
                    return false; ;
                }
                File.SetAttributes(fileName, FileAttributes.Normal);
                // Only a name ending in ".zip" is extracted. The check is case-sensitive, so
                // ".ZIP" takes the else branch.
                if (Path.GetFileName(fileName).EndsWith(".zip"))
                {
                    ChangeInstallButton("安装中.....", false, true);
                    using (FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read))
                    {
                        using (ZipStorer zip = ZipStorer.Open(fs, FileAccess.Read))
                        {
                            string baseDirectory = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
                            // A trailing separator is added so that the prefix check below does
                            // not accept a sibling folder whose name starts with the program
                            // folder's name.
                            if (!baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
                            {
                                baseDirectory += Path.DirectorySeparatorChar;
                            }
                            foreach (ZipStorer.ZipFileEntry entry in zip.ReadCentralDir())
                            {
                                // Each entry is resolved to a full path under the program
                                // directory, and any entry that lands outside it is logged and
                                // skipped. For example, "../x.dll" resolves to the parent folder
                                // and is never written.
                                string fileFullPath = Path.GetFullPath(Path.Combine(baseDirectory, entry.FilenameInZip));
                                if (!fileFullPath.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
                                {
                                    logger.Warn("压缩包中的文件路径超出程序目录，已跳过：" + entry.FilenameInZip);
                                    continue;
                                }
                                zip.ExtractFile(entry, fileFullPath);
                            }
                        }
                    }
                    // After the zip stream is closed, the archive is deleted, then its whole
                    // folder (the download folder) is deleted recursively. There is a one-second
                    // pause before each deletion.
                    Thread.Sleep(1000);
                    string directory = Path.GetDirectoryName(fileName);
                    File.SetAttributes(directory, FileAttributes.Normal);
                    File.Delete(fileName);
                    Thread.Sleep(1000);
                    Directory.Delete(directory, true);
                    MessageBox.Show(this, "安装成功");
                    return true;
                }
                else
                {
                    logger.Info("条码打印机下载的文件扩展名不正确");
                    ChangeInstallButton("再试一次", true, true);
                    MessageBox.Show(this, "条码打印机下载的文件扩展名不正确");
                    return false;
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                logger.Error(ex, "没有权限操作当前工作目录");
                MessageBox.Show(this, "安装失败,请关闭安全卫士和杀毒软件后重试");
                ChangeInstallButton("再试一次", true, true);
                return false;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "条码秤下载依赖解压缩异常");
                MessageBox.Show(this, "条码秤安装文件解压异常");
                ChangeInstallButton("再试一次", true, true);
                return false;
            }
        }

        private void ChangeInstallButton(string text, bool enable, bool visible)
        {
            this.btnInstall.Text = text;
            this.btnInstall.Enabled = enable;
            this.btnInstall.Visible = visible;
            // Refresh repaints the button immediately. This matters because the completion handler
            // blocks with Thread.Sleep and then extracts, so a normal paint would not show the new
            // text until afterwards.
            this.btnInstall.Refresh();
        }

        #region CheckedChanged事件
        /// <summary>
        /// Shared handler for checkboxes and combo boxes, dispatched on the control's Tag text.
        /// Controls whose Tag matches no case only cause the settings to be saved.
        /// </summary>
        private void OnCbxCheckedChanged(object sender, EventArgs e)
        {
            CheckBoxX cbx = sender as CheckBoxX;
            if (cbx != null)
            {
                switch (cbx.Tag == null || string.IsNullOrEmpty(cbx.Tag.ToString()) ? string.Empty : cbx.Tag.ToString())
                {
                    case "barcode_enter_next_row":   //搜索框回车进入下一行
                        break;
                    case "weight_jin_price":
                        RefreshWeightJinPrice();
                        break;
                }
            }
            else
            {
                ComboBoxEx cmb = sender as ComboBoxEx;
                // A combo box triggers a price refresh only when its Tag is
                // "weight_jin_price_unit".
                if (cmb != null && cmb.Tag != null && !string.IsNullOrEmpty(cmb.Tag.ToString()) && cmb.Tag.ToString() == "weight_jin_price_unit")
                {
                    RefreshWeightJinPrice();
                }
            }
            SaveDefaultSetting();
        }

        private void RefreshWeightJinPrice()
        {
            try
            {
                bool checkedJinPrice = cbxWeightJinPrice.Checked;
                // The unit selector is usable only while cbxWeightJinPrice is checked.
                cmbUnit.Enabled = checkedJinPrice;
                foreach (GridRow row in this.gridProduct.PrimaryGrid.Rows)
                {
                    ProductExt item = row.Tag as ProductExt;
                    // Runs only for the names listed in allParam. Names other than the four
                    // handled below do nothing, and rows without a ProductExt Tag, such as the
                    // blank row, are skipped.
                    foreach (var param in allParam)
                    {
                        if (row != null && item != null)
                        {
                            int wayFlag = StringUtils.GetInt(item.WeightFlag);
                            int way = StringUtils.GetInt(item.WeightWay);
                            switch (param)
                            {
                                case "SalePrice":
                                    {
                                        // Prices always start from the product's stored value,
                                        // rounded to 2 places. Unchecking the box therefore
                                        // restores the original price instead of doubling the
                                        // shown one.
                                        decimal price = DecimalUtils.ToRound(StringUtils.GetDecimal(item.SalePrice), 2);
                                        // Halves the price only when the box is checked and both
                                        // WeightFlag and WeightWay are 1. For example, a stored
                                        // 12.34 is shown as 6.17.
                                        if (checkedJinPrice && wayFlag == 1 && way == 1)
                                        {
                                            row.Cells[param].Value = DecimalUtils.ToRound(StringUtils.GetDecimal(price) / 2, 2);
                                        }
                                        else
                                        {
                                            row.Cells[param].Value = price;
                                        }
                                    }
                                    break;
                                case "VipPrice":
                                    {
                                        decimal price = DecimalUtils.ToRound(StringUtils.GetDecimal(item.VipPrice), 2);
                                        if (checkedJinPrice && wayFlag == 1 && way == 1)
                                        {
                                            row.Cells[param].Value = DecimalUtils.ToRound(StringUtils.GetDecimal(price) / 2, 2);
                                        }
                                        else
                                        {
                                            row.Cells[param].Value = price;
                                        }
                                    }
                                    break;
                                case "SpecialPrice":
                                    {
                                        decimal price = DecimalUtils.ToRound(StringUtils.GetDecimal(item.SpecialPrice), 2);
                                        if (checkedJinPrice && wayFlag == 1 && way == 1)
                                        {
                                            row.Cells[param].Value = DecimalUtils.ToRound(StringUtils.GetDecimal(price) / 2, 2);
                                        }
                                        else
                                        {
                                            row.Cells[param].Value = price;
                                        }
                                    }
                                    break;
                                case "UnitName":
                                    {
                                        if (checkedJinPrice && wayFlag == 1 && way == 1) //计重改计价
                                        {
                                            // For these weighed products, the unit column shows
                                            // cmbUnit's selected value in place of the product's
                                            // own unit.
                                            string unitName = this.cmbUnit.SelectedValue.ToString();
                                            row.Cells[param].Value = unitName;
                                        }
                                        else
                                        {
                                            row.Cells[param].Value = item.UnitName;
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "刷新称重商品显示市斤价异常");
            }
        }
        #endregion

        #region grid事件
        /// <summary>
        /// 结束编辑后，根据生产日期、有效日期与保质天数互相计算
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">参数</param>
        private void gridProduct_EndEdit(object sender, GridEditEventArgs e)
        {
            logger.Info("gridProduct_EndEdit---》begin");
            try
            {
                string productKey = e.GridCell.GridColumn.Name;
                var currentRow = e.GridCell.GridRow;
                // Only the three date columns are handled. Editing any other column, including
                // BarCode, does nothing here.
                switch (productKey)
                {
                    case "BarCode":
                        break;
                    case "ValidDays":
                    case "ValidDate":
                    case "ProduceDate":
                        //计算有效日期与生产日期与有效时长
                        GridRow activeRow = this.gridProduct.PrimaryGrid.ActiveRow as GridRow;
                        string currentColumn = this.gridProduct.PrimaryGrid.Columns[e.GridCell.ColumnIndex].Name;
                        string valueString = e.GridCell.Value.ToString();
                        DateTime produceDate = DateTime.Now;
                        DateTime validDate = DateTime.Now;
                        // An empty produce date counts as now. An unparsable one is reset to
                        // today's date with a message, and the method returns before any
                        // calculation.
                        if (activeRow.Cells["ProduceDate"].Value != null)
                        {
                            if (!DateTime.TryParse(activeRow.Cells["ProduceDate"].Value.ToString(), out produceDate))
                            {
                                MessageBox.Show("生产日期格式不正确");
                                activeRow.Cells["ProduceDate"].Value = DateTimeUtils.GetNowFormat("yyyy-MM-dd");
                                return;
                            }
                        }
                        // The parsed date is written back as yyyy-MM-dd, so whatever format was
                        // typed is normalised.
                        activeRow.Cells["ProduceDate"].Value = produceDate.ToString("yyyy-MM-dd");

                        if (activeRow.Cells["ValidDate"].Value != null)
                        {
                            if (!DateTime.TryParse(activeRow.Cells["ValidDate"].Value.ToString(), out validDate))
                            {
                                MessageBox.Show("有效日期格式不正确");
                                activeRow.Cells["ValidDate"].Value = DateTimeUtils.GetNowFormat("yyyy-MM-dd");
                                return;
                            }
                        }
                        activeRow.Cells["ValidDate"].Value = validDate.ToString("yyyy-MM-dd");

                        int validDay = 0;
                        if (activeRow.Cells["ValidDays"].Value != null)
                        {
                            // Valid days must be an integer. A non-numeric value makes
                            // Convert.ToInt32 throw, which the catch below logs, leaving the dates
                            // as normalised so far.
                            validDay = Convert.ToInt32(activeRow.Cells["ValidDays"].Value.ToString());
                        }
                        // Editing the produce date or the valid days sets valid date = produce
                        // date + days. Editing the valid date sets produce date = valid date -
                        // days. For example, produce day D with 30 days gives D+30, and setting
                        // the valid date to D+30 with 30 days gives back D.
                        switch (currentColumn)
                        {
                            case "ProduceDate":
                            case "ValidDays":
                                validDate = produceDate.AddDays(validDay);
                                string validString = validDate.ToString("yyyy-MM-dd");
                                activeRow.Cells["ValidDate"].Value = validString;
                                break;
                            case "ValidDate":
                                validDate = Convert.ToDateTime(activeRow.Cells["ValidDate"].Value);
                                validDate = validDate.AddDays(validDay * -1);
                                string produceDateString = validDate.ToString("yyyy-MM-dd");
                                activeRow.Cells["ProduceDate"].Value = produceDateString;
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "搜索商品发生异常");
            }
            logger.Info("gridProduct_EndEdit---》end");
        }

        #endregion
    }
}
