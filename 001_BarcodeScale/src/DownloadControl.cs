/*
 * Runs a data sync from the server into local SQLite, shown on a WinForms control. A
 * System.Timers.Timer ticking every 100 ms starts one download pass on a pool thread. Later ticks
 * animate the progress bar toward a target that the pass keeps raising. The pass compares server
 * and local data versions, downloads each changed data type page by page, and collects outcomes in
 * two concurrent dictionaries keyed by cache name. It then saves the cached rows and records the
 * new versions. The isDownloading and isFinished flags link the threads: clearing isDownloading
 * schedules a retry, and setting isFinished makes the next tick stop the timer and raise Download.
 */
namespace BarcodeScale
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using EPOS.Common;
    using EPOS.Common.HttpApi;
    using EPOS.Common.Utils;
    using EPOS.Component;
    using EPOS.Core;
    using EPOS.Entity;
    using NPoco;

    /// <summary>
    /// 设备管理-同步更新
    /// </summary>
    [ToolboxItem(true)]
    public class DownloadControl : BaseControl
    {
        /// <summary>
        /// Created in the constructor and started by TimerStartDownload. Its Elapsed handler runs
        /// on thread-pool threads. With the default AutoReset it keeps firing while a pass is still
        /// blocked inside an earlier tick, which is what lets RunPg animate the bar during a long
        /// download.
        /// </summary>
        private System.Timers.Timer _timer;
        /// <summary>
        /// Tick period in milliseconds. Together with pgStep it sets the animation speed: 2 points
        /// every 100 ms is at most 20 percent per second, so closing a gap from 10 to 90 takes
        /// about four seconds.
        /// </summary>
        private int TIMER_INTERVAL = 100;

        /// <summary>
        /// 是否启动下载
        /// </summary>
        private bool isDownloading = false;
        /// <summary>
        /// Set by StartDownload once a pass reaches a final outcome: already up to date, saved,
        /// given up, or an exception. The next tick then reports the result and stops the timer.
        /// Only the retry in the failure dialog clears it again.
        /// </summary>
        private bool isFinished = false;
        /// <summary>
        /// Makes CompareDataVersion return every server entry instead of only changed ones. It is
        /// set by TimerStartDownload and nothing else resets it, so it carries over into automatic
        /// retries and into the dialog retry.
        /// </summary>
        private bool fullDownload = false;

        /// <summary>
        /// Automatic retry counter for a session. EndDownload increases it on each failed pass, and
        /// only the failure dialog's retry resets it to zero; a new TimerStartDownload call leaves
        /// it as it is.
        /// </summary>
        private int reTryCount = 0;

        /// <summary>
        /// Percent points RunPg adds per tick while the bar is at least one full step below its
        /// target.
        /// </summary>
        private int pgStep = 2;

        /// <summary>
        /// 进度条目标值
        /// </summary>
        private int currentPgLimit = 0;

        /// <summary>
        /// 是否启动下载
        /// </summary>
        public event DownloadEventHandler Download;

        /// <summary>
        /// Builds the child controls and the timer but does not start the timer, so nothing
        /// downloads until TimerStartDownload is called. The Elapsed handler is attached only here,
        /// so later restarts reuse the same subscription.
        /// </summary>
        public DownloadControl()
        {
            this.InitializeComponent();

            // Overrides the white BackColor that InitializeComponent has just assigned, so the
            // control shows its parent's background.
            this.BackColor = System.Drawing.Color.Transparent;

            _timer = new System.Timers.Timer(TIMER_INTERVAL);
            _timer.Elapsed += OnTimerElapsed;
        }

        /// <summary>
        /// Drives the whole state machine from timer ticks. With isDownloading false it begins a
        /// pass; while a pass runs it steps the progress bar; once isFinished is set it fills the
        /// bar, stops the timer and reports through Download, asking the user first when errors
        /// remain. Ticks run on pool threads and can overlap, so this method may be entered
        /// concurrently; the lock in StartDownload keeps a single pass running.
        /// </summary>
        private void OnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (isDownloading)
            {
                // A finished pass is reported from this branch, which stops the timer. Ticks only
                // resume if the dialog's retry starts the timer again.
                if (isFinished)
                {
                    //进度条满格
                    SetPg(100);
                    // With changeImmediately the bar goes straight to the target of 100 instead of
                    // climbing two points per tick.
                    RunPg(true);
                    _timer.Stop();
                    _timer.Enabled = false;

                    // downloadError still holds the failures of the last pass. A non-empty
                    // dictionary here means EndDownload gave up after the retry limit, or the
                    // pass threw.
                    if (downloadError != null && downloadError.Count > 0)
                    {
                        // BeginInvoke needs a window handle, so a disposed control or one whose
                        // handle is not yet created returns here. In that case no dialog is shown
                        // and Download is not raised for this pass.
                        if (IsDisposed || !IsHandleCreated)
                        {
                            return;
                        }

                        // The confirmation dialog has to run on the UI thread, so it is posted
                        // there. The tick's pool thread returns at once without waiting for the
                        // user's answer.
                        this.BeginInvoke(new Action(() =>
                        {
                            // A null Global.Instance.Store is the case where download is
                            // mandatory, per the dialog text. The user can only retry or cancel,
                            // and cancelling raises Download with false.
                            if (Global.Instance.Store == null)
                            {
                                if (DialogForm.ShowConfirm(this, "下载失败", "多次尝试仍然无法完成下载！\r\n首次登录必须下载，是否重试？"))
                                {
                                    // 重试
                                    isDownloading = false;
                                    // Clearing both flags and the retry counter returns the
                                    // control to its starting state. The next tick therefore calls
                                    // StartDownload for a fresh session, with the same
                                    // fullDownload setting and a new budget of automatic retries.
                                    isFinished = false;
                                    reTryCount = 0;
                                    _timer.Enabled = true;
                                    _timer.Start();
                                }
                                else
                                {
                                    // Download(false) tells the subscriber that the mandatory
                                    // download did not complete.
                                    OnDownload(new DownloadEventArgs(false));
                                }
                            }
                            else
                            {
                                // The user's answer becomes the event argument: true means go on
                                // with the data already stored locally, false means do not.
                                bool continueCheckout = DialogForm.ShowConfirm(this, "下载失败", "多次尝试仍然无法完成下载！\r\n是否放弃更新，进入收银？");
                                OnDownload(new DownloadEventArgs(continueCheckout));
                            }
                        }));
                    }
                    else
                    {
                        // An empty error dictionary counts as success. This includes the case
                        // where local data was already current and nothing was downloaded.
                        OnDownload(new DownloadEventArgs(true));
                    }
                }
                else
                {
                    // Still running: move the bar one step toward the target the pass set last.
                    RunPg();
                }
            }
            else
            {
                // First tick after a start, or after a retry cleared isDownloading. StartDownload
                // blocks this pool thread for the whole pass while other ticks keep animating the
                // bar.
                StartDownload();
            }
        }

        /// <summary>
        /// 刷新进度条
        /// </summary>
        /// <param name="changeImmediately"></param>
        private void RunPg(bool changeImmediately = false)
        {            
            // Moves the bar toward currentPgLimit. A full step is taken only when it does not
            // overshoot, and a bar above the target snaps down to it. Example with target 18:
            // Value 10 reaches 18 in four ticks, but Value 17 stays put, because 19 would
            // overshoot and 17 is not above 18. The test reads Value on the timer thread, while
            // the change is posted to the UI thread.
            if (this.pgDownload.Value + pgStep <= currentPgLimit)
            {
                if (IsDisposed || !IsHandleCreated)
                {
                    return;
                }
                this.BeginInvoke(new Action(() =>
                {
                    if (changeImmediately)
                        this.pgDownload.Value = currentPgLimit;

                    this.pgDownload.Value += pgStep;
                    // The text is rewritten on every change because the progress bar shows it as
                    // its percentage label.
                    this.pgDownload.Text = string.Format("{0}%", this.pgDownload.Value);
                    this.pgDownload.Refresh();
                }));
            }
            else if (this.pgDownload.Value > currentPgLimit)
            {
                // Reached when the target has dropped below the current value, which happens when
                // EndDownload sets it to 0 before a retry. The bar then jumps back in one move
                // instead of stepping down.
                if (IsDisposed || !IsHandleCreated)
                {
                    return;
                }
                this.BeginInvoke(new Action(() =>
                {
                    this.pgDownload.Value = currentPgLimit;
                    this.pgDownload.Text = string.Format("{0}%", currentPgLimit);
                    this.pgDownload.Refresh();
                }));
            }
        }

        /// <summary>
        /// Clears the bar and the log box when the control loads, so the display starts empty
        /// before the first pass.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            pgDownload.Value = 0;
            txtInfo.Text = string.Empty;
        }

        /// <summary>
        /// 定时器启动 - 下载开始
        /// </summary>
        /// <param name="fullDownload">是否强制全量下载</param>
        public void TimerStartDownload(bool fullDownload = false)
        {
            // Only stores the flag and starts the timer; the first tick, about 100 ms later,
            // begins the pass. Calling this while a pass runs does not start a second one, because
            // StartDownload checks isDownloading, but it does change fullDownload for any later
            // retry.
            this.fullDownload = fullDownload;
            _timer.Start();
        }

        /// <summary>
        /// Failures of the current pass, keyed by cache name. A new dictionary is created at the
        /// start of every pass. It is read by the download loop to stop early, by EndDownload to
        /// choose between retry and save, and by the finishing tick to decide whether to ask the
        /// user. Parallel page and promotion-detail tasks add to it from several threads, hence the
        /// concurrent type.
        /// </summary>
        private ConcurrentDictionary<string, DownloadNotify> downloadError;
        /// <summary>
        /// Successes of the current pass, keyed by cache name and recreated together with
        /// downloadError at the start of each pass.
        /// </summary>
        private ConcurrentDictionary<string, DownloadNotify> downloadSuccess;

        /// <summary>
        /// Assigning through the indexer means a second failure under the same key overwrites the
        /// first, so Count is the number of distinct failing keys. Exception handlers use their
        /// message text as the key and an empty DownloadNotify as the value.
        /// </summary>
        private void AddDownloadError(string key, DownloadNotify notify)
        {
            downloadError[key] = notify;
        }

        /// <summary>
        /// Same overwrite-by-key behaviour as AddDownloadError. The sequential paged helpers store
        /// the notify of their last page here.
        /// </summary>
        private void AddDownloadSuccess(string key, DownloadNotify notify)
        {
            downloadSuccess[key] = notify;
        }

        /// <summary>
        /// 启动下载
        /// </summary>
        private void StartDownload()
        {
            // Double-checked start. The unlocked test lets most ticks leave cheaply, and the test
            // inside the lock ensures that two ticks arriving together cannot both set
            // isDownloading and run two passes.
            if(isDownloading == false)
            {
                lock(_lock)
                {
                    if(isDownloading)
                    {
                        return;
                    }

                    isDownloading = true;
                }
            }
            else
            {
                return;
            }

            // Fresh dictionaries for every pass, automatic retries included, so failures from an
            // earlier attempt do not affect this attempt's decisions.
            downloadError = new ConcurrentDictionary<string, DownloadNotify>();
            downloadSuccess = new ConcurrentDictionary<string, DownloadNotify>();

            //接口请求
            try
            {
                //初始化下载器
                this.SetPg(6);

                //初始化服务端数据版本
                ShowMsg("校验本地数据版本");
                // The reply is a pair. Item1 is the request's notify with Success, Message and
                // CacheName; Item2 is the list of server entries, each a dictionary holding
                // dataType and dataVersion keys.
                var serverDataVersion = DownloadApi.Instance.DownloadServerDataVersion();
                if (serverDataVersion.Item1.Success == true)
                {
                    // A successful reply with no entries is treated as a failure, so the pass goes
                    // to the retry logic below instead of reporting success without comparing
                    // anything.
                    if (serverDataVersion.Item2 == null || serverDataVersion.Item2.Count == 0)
                    {
                        ShowMsg("未发现服务端数据版本信息");
                        AddDownloadError(serverDataVersion.Item1.CacheName, serverDataVersion.Item1);
                    }
                    else
                    {
                        // Yields the (dataType, version) pairs to fetch. An exception raised
                        // inside it is rethrown, lands in this method's catch and ends the session
                        // as failed without automatic retries.
                        var diffs = this.CompareDataVersion(serverDataVersion.Item2, this.fullDownload);
                        base.LOGGER.Info("本次需要更新<{0}>项数据", diffs.Count);
                        if (diffs.Count == 0)
                        {
                            // Nothing changed, so the pass ends as finished with no errors and the
                            // next tick raises Download(true). isDownloading stays true, and
                            // EndDownload is not called, so nothing is saved and ClearMemory is
                            // not run on this path.
                            ShowMsg("本地为最新数据");
                            isFinished = true;
                            return;
                        }
                        else
                        {
                            #region 下载

                            // Times the network part. The stopwatch is restarted after EndDownload
                            // so that saving is timed separately.
                            Stopwatch sw = Stopwatch.StartNew();

                            //初始化内存缓存器
                            DownloadApi.Instance.InitCache();

                            ShowMsg("启动下载引擎");
                            this.SetPg(10);
                            int pg = 10;
                            // Spreads 80 percent of the bar over the changed types by integer
                            // division, starting from 10. With 3 types each gets 26, so the target
                            // goes 36, 62, 88 and then 98 after the loop. With more than 80 types
                            // each share is 0 and the bar waits at 10 until 98.
                            int item_pg = 80 / diffs.Count;

                            foreach (var item in diffs)
                            {
                                var cacheName = item.Item1;

                                DownloadCacheName cacheType = DownloadCacheName.None;
                                // When parsing fails, TryParse writes the enum's default value
                                // into cacheType, replacing the None assigned above.
                                Enum.TryParse(cacheName, out cacheType);

                                pg += item_pg;
                                this.SetPg(pg);

                                // Entries equal to None are skipped without a download. Their
                                // progress share has already been added, and their version is
                                // still recorded by UpdateDataVersion later, because diffs is not
                                // filtered.
                                if (cacheType != DownloadCacheName.None)
                                {
                                    // Runs synchronously. Every helper it calls records its own
                                    // outcome in downloadError or downloadSuccess instead of
                                    // throwing.
                                    this.DownloadData(cacheType);

                                    // Stops at the first type with a recorded failure, so the pass
                                    // goes straight to EndDownload and its retry decision; later
                                    // types are not fetched in this pass.
                                    if (downloadError != null && downloadError.Count > 0)
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                            }

                            this.SetPg(98);

                            long elapsedTime = sw.ElapsedMilliseconds;
                            base.LOGGER.Info("下载完成，耗时<{0}>", elapsedTime);

                            sw.Restart();

                            //下载成功并更新本地数据版本
                            var endResult = EndDownload();
                            // EndDownload returns (isError, isReTry). A retry only clears
                            // isDownloading and returns, so the next tick starts a new pass;
                            // config is not reloaded and versions are not updated on that path.
                            if (endResult.Item2)
                            {
                                isDownloading = false;
                                return;
                            }
                            else if (endResult.Item1)
                            {
                                // Either the retries are used up or saving threw. Adding this
                                // entry ensures the finishing tick sees a non-empty error
                                // dictionary even when the failure came from the save rather than
                                // from a download.
                                base.LOGGER.Info("下载失败");
                                AddDownloadError("下载失败", new DownloadNotify());
                                isFinished = true;
                            }
                            else
                            {
                                //更新本地数据版本
                                UpdateDataVersion(diffs);
                                // Versions are written only after EndDownload has stored the data.
                                // A pass that fails before this point leaves the old versions in
                                // place, so the same types compare as changed next time.
                                base.LOGGER.Info("本地数据版本已更新");

                                long elapsedTimeSave = sw.ElapsedMilliseconds;
                                base.LOGGER.Info("保存完成，耗时<{0}>", elapsedTimeSave);

                                // Total seconds are (download ms + save ms) / 1000.0; for example
                                // 4200 ms and 800 ms show 5.
                                ShowMsg(string.Format("下载完成，共耗时：{0}秒", (elapsedTime + elapsedTimeSave) / 1000.0));

                                isFinished = true;
                            }

                            //重新加载config
                            Global.Instance.ReloadConfig();
                            // Both the success outcome and the give-up outcome reach this return
                            // after ReloadConfig. The shared tail below only handles a failed or
                            // empty version check.
                            return;
                            #endregion
                        }
                    }
                }
                else
                {
                    ShowMsg(serverDataVersion.Item1.Message);
                    AddDownloadError(serverDataVersion.Item1.CacheName, serverDataVersion.Item1);
                }

                //是否结束下载
                var flag = EndDownload();
                // Reached only when the version request failed or returned no entries, so
                // downloadError is already non-empty. EndDownload then either schedules a retry
                // or, once the limit is passed, returns an error. In that case the pass finishes
                // without the extra entry that the download branch adds.
                if (flag.Item2)
                {
                    isDownloading = false;
                }
                else
                {
                    isFinished = true;
                }
            }
            catch (Exception ex)
            {
                ShowMsg("下载器发生异常");
                base.LOGGER.Error(ex, "下载器发生异常");
                // Reported by the next tick as a failed download.
                AddDownloadError("下载器发生异常", new DownloadNotify());
                // Unexpected exceptions end the session without automatic retries. The error entry
                // makes the next tick treat the pass as failed and show the dialog.
                isFinished = true;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL string literal; for example
        /// a'b becomes a''b. Null passes through, and string.Format then writes it as an empty
        /// string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 更新本地数据版本
        /// </summary>
        /// <param name="data">服务端数据版本数据</param>
        private bool UpdateDataVersion(List<Tuple<string, string>> data)
        {
            // The method returns true on failure and false otherwise. False is also returned when
            // data is null or empty, in which case nothing is written.
            bool isError = false;

            try
            {
                //保存最新数据版本
                if (data != null && data.Count > 0)
                {
                    // One statement per data type, each in SQLite's replace into form, which
                    // removes a row conflicting on a unique key before inserting. tenantId is
                    // always written as an empty string.
                    string sqlTemplate = "replace into pos_data_version(`id`, `tenantId`, `dataType`, `version`, `createUser`, `createDate`) values('{0}','{1}','{2}','{3}','{4}','{5}');";
                    ConcurrentQueue<string> queue = new ConcurrentQueue<string>();

                    foreach (var item in data)
                    {
                        var dataType = item.Item1;
                        var dataVersion = item.Item2;
                        // Each row gets a new id from IdWorkerUtils, so every pass writes new ids
                        // even for data types already stored.
                        var noticeId = IdWorkerUtils.Instance.NextId();
                        var sql = string.Format(sqlTemplate, noticeId, "", EscapeSql(dataType), EscapeSql(dataVersion), Constant.DEFAULT_SYNC_USER, DateTimeUtils.GetNowFormat());
                        queue.Enqueue(sql);
                    }

                    if (queue.Count > 0)
                    {
                        // All statements go to one ExecuteTransaction call under
                        // Global.Instance.SyncLock. EndDownload and ProcessCategoryProducts hold
                        // the same lock for their writes, so these writes do not overlap with
                        // theirs.
                        lock (Global.Instance.SyncLock)
                        {
                            SqliteUtils.ExecuteTransaction(queue);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "更新本地数据版本异常");
                isError = true;
            }

            return isError;
        }

        /// <summary>
        /// 比较待更新数据版本
        /// </summary>
        /// <param name="sv">服务端数据版本</param>
        /// <param name="fullDownload">强制全量下载</param>
        public List<Tuple<string, string>> CompareDataVersion(List<Dictionary<string, string>> sv, bool fullDownload = false)
        {
            // Returns (dataType, dataVersion) pairs to download, in server order. In full mode
            // every server entry is taken. Otherwise an entry is taken only when its type is
            // listed in Global.Instance.DownloadDataType and no local DataVersion row has the same
            // type and version. Example: server ProductDownload version 5 with local version 4 is
            // taken; with local version 5 it is skipped. A null sv gives an empty list.
            List<Tuple<string, string>> list = new List<Tuple<string, string>>();

            try
            {
                //全量
                if (fullDownload)
                {
                    // Full mode ignores both the local versions and the DownloadDataType filter,
                    // so every type the server lists is returned and later has its version
                    // recorded.
                    if (sv != null)
                    {
                        foreach (var item in sv)
                        {
                            // A missing key makes the dictionary indexer throw
                            // KeyNotFoundException, which the catch below logs and rethrows.
                            var dataType = item["dataType"];
                            var dataVersion = item["dataVersion"];
                            list.Add(new Tuple<string, string>(dataType, dataVersion));
                        }
                    }

                    return list;
                }
                else
                {
                    List<DataVersion> localDataVersion;
                    // The database is opened only for this read and disposed before the comparison
                    // starts.
                    using (Database db = Global.Instance.OpenDataBase)
                    {
                        localDataVersion = db.Fetch<DataVersion>();
                    }

                    //比较DataType并获取待下载的类别
                    if (sv != null)
                    {
                        // The types this client downloads. In incremental mode a server type not
                        // listed here is never returned.
                        var arr = Global.Instance.DownloadDataType;
                        foreach (var item in sv)
                        {
                            var flag = true;
                            var dataType = item["dataType"];
                            var dataVersion = item["dataVersion"];

                            // A match needs both type and version to be equal. A local row of the
                            // same type with another version leaves flag true, and any exact match
                            // among the local rows clears it.
                            if (arr.Contains(dataType))
                            {
                                //当前下载类型
                                if (localDataVersion != null)
                                {
                                    //已有版本本地数据
                                    foreach (var v in localDataVersion)
                                    {
                                        //服务端版本与本地完全一致，不需要下载
                                        if (v.DataType == dataType && v.Version == dataVersion)
                                        {
                                            //无需下载
                                            flag = false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                //非下载类型
                                flag = false;
                            }

                            //符合下载
                            if (flag)
                            {
                                list.Add(new Tuple<string, string>(dataType, dataVersion));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "比较获取待更新的数据发生异常");
                // The rethrow hands the exception to StartDownload, whose catch ends the session
                // as failed.
                throw;
            }

            return list;
        }

        /// <summary>
        /// 设置进度条值
        /// </summary>
        /// <param name="value"></param>
        private void SetPg(int value)
        {
            // Only records the target; the bar itself moves on later ticks through RunPg. A lower
            // target than the current value makes RunPg snap the bar down.
            currentPgLimit = value;
        }

        private void ShowMsg(string msg)
        {
            // Log lines are appended on the UI thread through BeginInvoke, so callers on any
            // thread return at once. Messages from a disposed control, or one without a handle
            // yet, are dropped.
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }

            this.BeginInvoke(new Action(() =>
            {
                this.txtInfo.AppendText(msg);
                this.txtInfo.AppendText("\r\n");
            }));
        }

        /// <summary>
        /// 下载数据
        /// </summary>
        /// <param name="type"></param>
        private void DownloadData(DownloadCacheName type)
        {
            // Maps one data type to its download helpers. Several types run more than one helper
            // in sequence. A failure in an early helper does not stop the later ones in the same
            // case, because each helper only records its outcome. Values without a case fall to
            // default and do nothing.
            switch (type)
            {
                case DownloadCacheName.ProductBrandDownload:
                    DownloadProductBrand();
                    break;

                case DownloadCacheName.ProductCategoryDownload:
                    DownloadProductCategory();
                    break;

                case DownloadCacheName.ProductUnitDownload:
                    DownloadProductUnit();
                    break;

                case DownloadCacheName.ProductDownload:
                    // Products run five helpers in sequence. Three of them, products, specs and
                    // store products, fetch pages three at a time in parallel.
                    DownloadProduct();
                    DownloadProductCode();
                    DownloadProductContact();
                    DownloadProductSpec();
                    DownloadStoreProduct();
                    break;

                case DownloadCacheName.WorkerDownload:
                    // Workers, their POS module rights and their roles are fetched together under
                    // one version entry.
                    DownloadWorker();
                    DownloadPosRoleModule();
                    DownloadWorkerRole();
                    break;

                case DownloadCacheName.SupplierDownload:
                    DownloadSupplier();
                    break;

                case DownloadCacheName.PaymodeDownload:
                    DownloadPayMode();
                    break;

                case DownloadCacheName.StoreInfoDownload:
                    DownloadStoreInfo();
                    break;

                case DownloadCacheName.WarehouseDownload:
                    DownloadWarehouse();
                    break;

                case DownloadCacheName.MemberSettingDownload:
                    DownloadMemberSetting();
                    break;

                case DownloadCacheName.MemberLevelDownload:
                    DownloadMemberLevel();
                    // The level download also brings the level's category discounts, each recorded
                    // under its own cache name.
                    DownloadMemberLevelCategoryDiscount();
                    break;

                case DownloadCacheName.MemberTypeDownload:
                    DownloadMemberType();
                    break;

                case DownloadCacheName.MemberTagDownload:
                    DownloadMemberTagGroup();
                    DownloadMemberTag();
                    break;

                case DownloadCacheName.MemberPointRuleDownload:
                    DownloadMemberPointRule();
                    DownloadMemberPointRuleCategory();
                    DownloadMemberPointRuleBrand();
                    break;

                case DownloadCacheName.MemberCardTypeDownload:
                    DownloadMemberCardType();
                    break;

                case DownloadCacheName.PromotionTicketDownload:
                    // Promotion tickets also pull six kinds of promotion detail for every page of
                    // tickets.
                    DownloadPromotionTicket();
                    break;

                case DownloadCacheName.TimesCountProjectDownload:
                    DownloadTimesCountProject();
                    DownloadTimesCountProjectDetail();
                    break;

                case DownloadCacheName.PaymentParameterDownload:
                    DownloadPaymentParameter();
                    break;

                case DownloadCacheName.SalesSettingDownload:
                    DownloadSalesSetting();
                    break;

                case DownloadCacheName.ViceScreenDownload:
                    DownloadViceScreen();
                    break;

                case DownloadCacheName.ElemeProductMappingDownload:
                    DownloadElemeProductMapping();
                    break;

                case DownloadCacheName.PlateformDownload:
                    DownloadPlateform();
                    break;

                case DownloadCacheName.KitPlanDownload:
                    DownloadKitPlan();
                    DownloadKitPlanProduct();
                    break;

                case DownloadCacheName.BaseparameterDownload:
                    DownloadBaseparameter();
                    break;

                default:
                    break;
            }
        }

        #region 下载实现

        /// <summary>
        /// 下载副屏图片
        /// </summary>
        private void DownloadViceScreen()
        {
            // Fetches page 1 with a page size of 2000. When the reply says it is paged, it then
            // fetches every following page up to PageCount, using the page size the server
            // returned. Example: PageNumber 1 and PageCount 3 request pages 2 and 3, while
            // PageCount 1 requests nothing more. The first failing page ends the loop and becomes
            // the recorded error.
            string msg = "副屏图片";

            try
            {
                var result = DownloadApi.Instance.DownloadViceScreen(1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        // The loop bound pageCount + 1 makes PageCount itself the last page
                        // requested.
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadViceScreen(i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                // lastNotify keeps the failing reply, and its CacheName becomes
                                // the error key.
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        // On success, result is the last page fetched, so its CacheName is the key
                        // stored.
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    // A failed first page is recorded as it is, and no further pages are
                    // requested.
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                // Exceptions from the API call or the paging are logged and recorded with msg as
                // the key and an empty notify, so this helper never throws into the download loop.
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载饿了么商品映射
        /// </summary>
        private void DownloadElemeProductMapping()
        {
            // Same paging pattern as the secondary-screen download: page 1 with size 2000, then
            // pages 2 through PageCount at the server's page size, stopping at the first failure.
            string msg = "饿了么商品映射";

            try
            {
                var result = DownloadApi.Instance.DownloadElemeProductMapping(1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadElemeProductMapping(i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                // The reply of the failing page is kept for the error entry; pages
                                // after it are not requested.
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载平台信息
        /// </summary>
        private void DownloadPlateform()
        {
            // Pages through platform data with the shared pattern. Each successful page's message
            // goes to the log, and the final outcome is keyed by the cache name of the last reply.
            string msg = "平台信息";

            try
            {
                var result = DownloadApi.Instance.DownloadPlateform(1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadPlateform(i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载辅助信息
        /// </summary>
        private void DownloadBaseparameter()
        {
            // Same sequential paging as the other list downloads. A missing or failed first page
            // records its own notify; an exception records msg with an empty notify.
            string msg = "辅助信息";

            try
            {
                var result = DownloadApi.Instance.DownloadBaseparameter(1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadBaseparameter(i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载厨打方案
        /// </summary>
        private void DownloadKitPlan()
        {
            // Sequential paging that passes false as the third argument on every request, the
            // first page and each follow-up page alike.
            string msg = "厨打方案";

            try
            {
                var result = DownloadApi.Instance.DownloadKitPlan(1, 2000, false);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadKitPlan(i, pageSize, false);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载厨打商品
        /// </summary>
        private void DownloadKitPlanProduct()
        {
            // Shares the KitPlanDownload version entry with the kit plan download and runs right
            // after it. Its paging is the usual sequential loop, which stops at the first failing
            // page.
            string msg = "厨打商品";

            try
            {
                var result = DownloadApi.Instance.DownloadKitPlanProduct(1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadKitPlanProduct(i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载销售设置信息
        /// </summary>
        private void DownloadSalesSetting()
        {
            // One unpaged request. The reply's CacheName keys the outcome in downloadSuccess or
            // downloadError, and an exception is recorded under msg.
            string msg = "销售设置";

            try
            {
                var result = DownloadApi.Instance.DownloadSalesSetting();
                ShowMsg(result.Message);

                if (result.Success)
                {
                    AddDownloadSuccess(result.CacheName, result);
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载移动支付参数设置
        /// </summary>
        private void DownloadPaymentParameter()
        {
            // Single unpaged request, handled like the sales settings download.
            string msg = "移动支付参数";

            try
            {
                var result = DownloadApi.Instance.DownloadPaymentParameter();
                ShowMsg(result.Message);

                if (result.Success)
                {
                    AddDownloadSuccess(result.CacheName, result);
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载会员计次项目套餐明细
        /// </summary>
        private void DownloadTimesCountProjectDetail()
        {
            // Runs after the project download under the same version entry. It pages sequentially
            // and records either its last reply or its first failing reply.
            string msg = "会员计次项目套餐明细";

            try
            {
                var result = DownloadApi.Instance.DownloadTimesCountProjectDetail(1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadTimesCountProjectDetail(i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载会员计次项目
        /// </summary>
        private void DownloadTimesCountProject()
        {
            // Sequential paging starting from page 1 with size 2000. Follow-up pages use the size
            // the server reports, which may differ from 2000.
            string msg = "会员计次项目";

            try
            {
                var result = DownloadApi.Instance.DownloadTimesCountProject(1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadTimesCountProject(i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载促销单
        /// </summary>
        private void DownloadPromotionTicket()
        {
            // Follows the paged pattern, but each page also returns its ticket list. The details
            // for that page's tickets are fetched before the next page is requested, so detail
            // downloads run in batches, one per ticket page.
            string msg = "促销单";

            try
            {
                var result1 = DownloadApi.Instance.DownloadPromotionTicket(1, 2000);
                var result = result1.Item1;
                var promotionTicketList = result1.Item2;
                ShowMsg(result.Message);

                if (result.Success)
                {
                    //下载促销单关联的其他明细
                    if (promotionTicketList != null && promotionTicketList.Count > 0)
                    {
                        var ids = promotionTicketList.Select(x => x.Id).ToArray();
                        // Distinct ids joined with commas; for example tickets 7, 9 and 7 give
                        // 7,9.
                        var idstr = String.Join(",", ids.Distinct());
                        // Detail failures land in downloadError under their own keys but do not
                        // stop the ticket paging. StartDownload's loop sees them once this data
                        // type has finished.
                        this.DownloadPromotionDetail(idstr);
                    }
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;


                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            var result2 = DownloadApi.Instance.DownloadPromotionTicket(i, pageSize);
                            result = result2.Item1;
                            promotionTicketList = result2.Item2;
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                                //下载促销单关联的其他明细
                                if (promotionTicketList != null && promotionTicketList.Count > 0)
                                {
                                    var ids = promotionTicketList.Select(x => x.Id).ToArray();
                                    var idstr = String.Join(",", ids.Distinct());
                                    // Each later page triggers its own detail batch with only the
                                    // ids from that page.
                                    this.DownloadPromotionDetail(idstr);
                                }
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                // The failing ticket page stops paging, and the details of that
                                // page are not fetched.
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// Runs six detail downloads for one comma-separated id list as three parallel pairs, each
        /// pair in sequence, and blocks until all have finished. Each helper catches its own
        /// exceptions and writes only to the concurrent dictionaries and the log, which is what
        /// allows them to run side by side.
        /// </summary>
        private void DownloadPromotionDetail(string ids)
        {
            TaskFactory factory = new TaskFactory();

            Task.WaitAll(
                factory.StartNew(() =>
                {
                    this.DownloadPromotionProductBlack(ids);
                    this.DownloadPromotionCategory(ids);
                }),
                factory.StartNew(() =>
                {
                    this.DownloadPromotionBrand(ids);
                    this.DownloadPromotionProduct(ids);
                }),
                factory.StartNew(() =>
                {
                    this.DownloadPromotionMixRule(ids);
                    this.DownloadPromotionGiftProduct(ids);
                })
                );
        }

        /// <summary>
        /// 下载促销赠送商品
        /// </summary>
        private void DownloadPromotionGiftProduct(string ids)
        {
            // Pages through gift products for the given ticket ids, sending the same id string on
            // every page request.
            string msg = "促销赠送商品";

            try
            {
                var result = DownloadApi.Instance.DownloadPromotionGiftProduct(ids, 1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadPromotionGiftProduct(ids, i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载混合促销
        /// </summary>
        private void DownloadPromotionMixRule(string ids)
        {
            // Mixed-rule details for the ticket ids, paged sequentially. It runs in the same task
            // as the gift-product download and before it.
            string msg = "混合促销";

            try
            {
                var result = DownloadApi.Instance.DownloadPromotionMixRule(ids, 1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadPromotionMixRule(ids, i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载促销商品
        /// </summary>
        private void DownloadPromotionProduct(string ids)
        {
            // Product details for the ticket ids. It shares a task with the brand download and
            // runs after it, in parallel with the other two pairs.
            string msg = "促销商品";

            try
            {
                var result = DownloadApi.Instance.DownloadPromotionProduct(ids, 1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadPromotionProduct(ids, i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载促销品牌 
        /// </summary>
        private void DownloadPromotionBrand(string ids)
        {
            // Brand details for the ticket ids. A failure here is recorded under the reply's cache
            // name without affecting the other detail downloads.
            string msg = "促销品牌";

            try
            {
                var result = DownloadApi.Instance.DownloadPromotionBrand(ids, 1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadPromotionBrand(ids, i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载促销品类 
        /// </summary>
        private void DownloadPromotionCategory(string ids)
        {
            // Category details for the ticket ids, paged like the other detail downloads. It runs
            // after the blacklist download in the same task.
            string msg = "促销品类";

            try
            {
                var result = DownloadApi.Instance.DownloadPromotionCategory(ids, 1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadPromotionCategory(ids, i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载促销商品黑名单
        /// </summary>
        private void DownloadPromotionProductBlack(string ids)
        {
            // Blacklisted products for the ticket ids. This is the first download in its task, so
            // an exception here is recorded and the category download still runs afterwards.
            string msg = "促销商品黑名单";

            try
            {
                var result = DownloadApi.Instance.DownloadPromotionProductBlack(ids, 1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadPromotionProductBlack(ids, i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载会员积分规则-品牌
        /// </summary>
        private void DownloadMemberPointRuleBrand()
        {
            // One of three unpaged point-rule requests run in sequence. Each records its own key,
            // so one failing does not hide the others' results.
            string msg = "会员积分规则-品牌";

            try
            {
                var result = DownloadApi.Instance.DownloadMemberPointRuleBrand();
                ShowMsg(result.Message);

                if (result.Success)
                {
                    AddDownloadSuccess(result.CacheName, result);
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载会员积分规则-分类
        /// </summary>
        private void DownloadMemberPointRuleCategory()
        {
            // Unpaged request handled like the rule and brand downloads next to it.
            string msg = "会员积分规则-分类";

            try
            {
                var result = DownloadApi.Instance.DownloadMemberPointRuleCategory();
                ShowMsg(result.Message);

                if (result.Success)
                {
                    AddDownloadSuccess(result.CacheName, result);
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载会员积分规则
        /// </summary>
        private void DownloadMemberPointRule()
        {
            // Unpaged point-rule request; its category and brand parts follow in the same data
            // type.
            string msg = "会员积分规则";

            try
            {
                var result = DownloadApi.Instance.DownloadMemberPointRule();
                ShowMsg(result.Message);

                if (result.Success)
                {
                    AddDownloadSuccess(result.CacheName, result);
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载会员标签
        /// </summary>
        private void DownloadMemberTag()
        {
            // Unpaged request run after the tag groups under the same version entry.
            string msg = "会员标签";

            try
            {
                var result = DownloadApi.Instance.DownloadMemberTag();
                ShowMsg(result.Message);

                if (result.Success)
                {
                    AddDownloadSuccess(result.CacheName, result);
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载会员标签组别
        /// </summary>
        private void DownloadMemberTagGroup()
        {
            // Unpaged request that runs first for the tag data type.
            string msg = "会员标签组别";

            try
            {
                var result = DownloadApi.Instance.DownloadMemberTagGroup();
                ShowMsg(result.Message);

                if (result.Success)
                {
                    AddDownloadSuccess(result.CacheName, result);
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载会员类型
        /// </summary>
        private void DownloadMemberType()
        {
            // Single unpaged request; the outcome is keyed by the reply's cache name.
            string msg = "会员类型";

            try
            {
                var result = DownloadApi.Instance.DownloadMemberType();
                ShowMsg(result.Message);

                if (result.Success)
                {
                    AddDownloadSuccess(result.CacheName, result);
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载会员等级商品类别折扣
        /// </summary>
        private void DownloadMemberLevelCategoryDiscount()
        {
            // Unpaged request run after the level download for the same data type.
            string msg = "会员等级商品类别折扣";

            try
            {
                var result = DownloadApi.Instance.DownloadMemberLevelCategoryDiscount();
                ShowMsg(result.Message);

                if (result.Success)
                {
                    AddDownloadSuccess(result.CacheName, result);
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载会员卡类型
        /// </summary>
        private void DownloadMemberCardType()
        {
            // Single unpaged request with the shared success and error recording.
            string msg = "会员卡类型";

            try
            {
                var result = DownloadApi.Instance.DownloadMemberCardType();
                ShowMsg(result.Message);

                if (result.Success)
                {
                    AddDownloadSuccess(result.CacheName, result);
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载会员等级
        /// </summary>
        private void DownloadMemberLevel()
        {
            // Unpaged request; its category discounts are fetched right after it.
            string msg = "会员等级";

            try
            {
                var result = DownloadApi.Instance.DownloadMemberLevel();
                ShowMsg(result.Message);

                if (result.Success)
                {
                    AddDownloadSuccess(result.CacheName, result);
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载会员设置
        /// </summary>
        private void DownloadMemberSetting()
        {
            // Uses only the notify in Item2 of the returned pair. The single request is not paged.
            string msg = "会员设置";

            try
            {
                var result = DownloadApi.Instance.DownloadMemberSetting();
                ShowMsg(result.Item2.Message);

                if (result.Item2.Success)
                {
                    AddDownloadSuccess(result.Item2.CacheName, result.Item2);
                }
                else
                {
                    AddDownloadError(result.Item2.CacheName, result.Item2);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载门店列表
        /// </summary>
        private void DownloadStoreInfo()
        {
            // Sequential paging of the store list. The first request always asks for page 1 with
            // size 2000.
            string msg = "门店列表";

            try
            {
                var result = DownloadApi.Instance.DownloadStoreInfo(1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadStoreInfo(i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载仓库列表
        /// </summary>
        private void DownloadWarehouse()
        {
            // Sequential paging of warehouses. The loop ends at PageCount or at the first failing
            // page.
            string msg = "仓库列表";

            try
            {
                var result = DownloadApi.Instance.DownloadWarehouse(1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadWarehouse(i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载付款方式
        /// </summary>
        private void DownloadPayMode()
        {
            // Sequential paging of pay modes. On success, the cache name of the last page is
            // stored.
            string msg = "付款方式";

            try
            {
                var result = DownloadApi.Instance.DownloadPayMode(1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadPayMode(i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载供应商
        /// </summary>
        private void DownloadSupplier()
        {
            // Sequential paging of suppliers, recorded like the other list downloads.
            string msg = "供应商";

            try
            {
                var result = DownloadApi.Instance.DownloadSupplier(1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadSupplier(i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载员工角色
        /// </summary>
        private void DownloadWorkerRole()
        {
            // Fetches worker roles last of the three worker downloads, with the usual sequential
            // paging.
            string msg = "员工角色";

            try
            {
                var result = DownloadApi.Instance.DownloadWorkerRole(1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadWorkerRole(i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载员工Pos模块权限
        /// </summary>
        private void DownloadPosRoleModule()
        {
            // Calls the worker POS module endpoint with sequential paging. It runs between the
            // worker and role downloads.
            string msg = "员工POS模块权限";

            try
            {
                var result = DownloadApi.Instance.DownloadWorkerPosModule(1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadWorkerPosModule(i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载门店员工
        /// </summary>
        private void DownloadWorker()
        {
            // First of the three worker downloads, paged sequentially; a failure here does not
            // stop the two that follow.
            string msg = "门店员工";

            try
            {
                var result = DownloadApi.Instance.DownloadWorker(1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadWorker(i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载门店关联商品
        /// </summary>
        private void DownloadStoreProduct()
        {
            // Fetches page 1 alone, then the remaining pages in parallel groups of three. Unlike
            // the sequential helpers, the log line is written only after Success is known: paged
            // replies first log the row total, unpaged replies log their message, and a failing
            // first page logs in the else branch.
            string msg = "门店关联商品";

            try
            {
                var result = DownloadApi.Instance.DownloadStoreProduct(1, 2000);
                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        ShowMsg(string.Format("{0}共{1}条数据", msg, result.TotalCount));
                        ShowMsg(result.Message);

                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;

                        // Each pass of the loop claims up to three consecutive pages and advances
                        // i inside the body as well as in the header. Example with PageNumber 1
                        // and PageCount 6: the first pass takes 2, 3 and 4; the second takes 5 and
                        // 6 with page3 left at 0; then i becomes 7 and the loop ends.
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            var page1 = 0;
                            var page2 = 0;
                            var page3 = 0;

                            if (i < pageCount + 1)
                            {
                                page1 = i;
                            }
                            if ((i + 1) < (pageCount + 1))
                            {
                                page2 = ++i;
                            }
                            // page3 is set only when page2 was, because after page2's increment
                            // this test is the same as i < PageCount.
                            if ((i + 2) < (pageCount + 2))
                            {
                                page3 = ++i;
                            }

                            TaskFactory factory = new TaskFactory();

                            // WaitAll blocks until all three requests have finished before the
                            // next group starts, so at most three requests for this type run at
                            // once. A slot left at 0 returns immediately.
                            Task.WaitAll(
                             factory.StartNew(() =>
                             {
                                 if (page1 == 0)
                                 {
                                     return;
                                 }

                                 var r = DownloadApi.Instance.DownloadStoreProduct(page1, pageSize);
                                 if (r.Success)
                                 {
                                     ShowMsg(r.Message);
                                 }
                                 else
                                 {
                                     // isAllSuccess and lastNotify are captured locals shared by
                                     // the three tasks. If more than one page in a group fails,
                                     // lastNotify holds whichever task wrote last.
                                     isAllSuccess = false;
                                     lastNotify = r;
                                 }
                             }),
                             factory.StartNew(() =>
                             {
                                 if (page2 == 0)
                                 {
                                     return;
                                 }

                                 var r = DownloadApi.Instance.DownloadStoreProduct(page2, pageSize);
                                 if (r.Success)
                                 {
                                     ShowMsg(r.Message);
                                 }
                                 else
                                 {
                                     isAllSuccess = false;
                                     lastNotify = r;
                                 }
                             }),
                             factory.StartNew(() =>
                             {
                                 if (page3 == 0)
                                 {
                                     return;
                                 }

                                 var r = DownloadApi.Instance.DownloadStoreProduct(page3, pageSize);
                                 if (r.Success)
                                 {
                                     ShowMsg(r.Message);
                                 }
                                 else
                                 {
                                     isAllSuccess = false;
                                     lastNotify = r;
                                 }
                             })
                             );

                            // The group is checked only after all three tasks end, so every page
                            // of the failing group is requested before the loop stops.
                            if (!isAllSuccess)
                            {
                                break;
                            }
                        }

                    }
                    else
                    {
                        ShowMsg(result.Message);
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        // result is still the first page's reply here, because the tasks use their
                        // own r, so the success key comes from page 1.
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    ShowMsg(result.Message);
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载商品规格
        /// </summary>
        private void DownloadProductSpec()
        {
            // Same parallel grouping as the store product download. It runs fourth of the five
            // product helpers.
            string msg = "商品规格信息";

            try
            {
                var result = DownloadApi.Instance.DownloadProductSpec(1, 2000);
                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        ShowMsg(string.Format("{0}共{1}条数据", msg, result.TotalCount));
                        ShowMsg(result.Message);

                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;

                        // The grouping is the same as in the store products loop. For example,
                        // PageCount 5 gives groups 2-3-4 and then 5 alone.
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            var page1 = 0;
                            var page2 = 0;
                            var page3 = 0;

                            if (i < pageCount + 1)
                            {
                                page1 = i;
                            }
                            if ((i + 1) < (pageCount + 1))
                            {
                                page2 = ++i;
                            }
                            if ((i + 2) < (pageCount + 2))
                            {
                                page3 = ++i;
                            }

                            TaskFactory factory = new TaskFactory();

                            Task.WaitAll(
                             factory.StartNew(() =>
                             {
                                 if (page1 == 0)
                                 {
                                     return;
                                 }

                                 var r = DownloadApi.Instance.DownloadProductSpec(page1, pageSize);
                                 if (r.Success)
                                 {
                                     ShowMsg(r.Message);
                                 }
                                 else
                                 {
                                     isAllSuccess = false;
                                     // Shared failure flags as in the store product tasks. Any
                                     // failed page in the group ends the loop after WaitAll.
                                     lastNotify = r;
                                 }
                             }),
                             factory.StartNew(() =>
                             {
                                 if (page2 == 0)
                                 {
                                     return;
                                 }

                                 var r = DownloadApi.Instance.DownloadProductSpec(page2, pageSize);
                                 if (r.Success)
                                 {
                                     ShowMsg(r.Message);
                                 }
                                 else
                                 {
                                     isAllSuccess = false;
                                     lastNotify = r;
                                 }
                             }),
                             factory.StartNew(() =>
                             {
                                 if (page3 == 0)
                                 {
                                     return;
                                 }

                                 var r = DownloadApi.Instance.DownloadProductSpec(page3, pageSize);
                                 if (r.Success)
                                 {
                                     ShowMsg(r.Message);
                                 }
                                 else
                                 {
                                     isAllSuccess = false;
                                     lastNotify = r;
                                 }
                             })
                             );

                            if (!isAllSuccess)
                            {
                                break;
                            }
                        }

                    }
                    else
                    {
                        ShowMsg(result.Message);
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    ShowMsg(result.Message);
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载商品关联信息
        /// </summary>
        private void DownloadProductContact()
        {
            // Paged sequentially, not in parallel. The row total is logged before the first
            // message, and the last successful reply keys the success entry.
            string msg = "商品关联信息";

            try
            {
                var result = DownloadApi.Instance.DownloadProductContact(1, 2000);
                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        ShowMsg(string.Format("{0}共{1}条数据", msg, result.TotalCount));
                        ShowMsg(result.Message);

                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;

                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            // Reassigning result means the success entry uses the cache name of
                            // the final page.
                            result = DownloadApi.Instance.DownloadProductContact(i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }
                    else
                    {
                        ShowMsg(result.Message);
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    ShowMsg(result.Message);
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载商品附加码
        /// </summary>
        private void DownloadProductCode()
        {
            // Sequential paging with the same logging order as the contact download: the total
            // first, then each page's message.
            string msg = "商品附加码";

            try
            {
                var result = DownloadApi.Instance.DownloadProductCode(1, 2000);
                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        ShowMsg(string.Format("{0}共{1}条数据", msg, result.TotalCount));
                        ShowMsg(result.Message);

						var pageNumber = result.PageNumber;
						var pageSize = result.PageSize;
						var pageCount = result.PageCount;

						for (int i = pageNumber + 1; i < pageCount + 1; i++)
						{
							result = DownloadApi.Instance.DownloadProductCode(i, pageSize);
							if (result.Success)
							{
								ShowMsg(result.Message);
							}
							else
							{
								isAllSuccess = false;
								lastNotify = result;
								break;
							}
						}
                    }
                    else
                    {
                        ShowMsg(result.Message);
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    ShowMsg(result.Message);
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载商品档案
        /// </summary>
        private void DownloadProduct()
        {
            // First product helper, using parallel groups of three pages after the first page. The
            // remaining product helpers run afterwards even if this one records a failure.
            string msg = "商品档案";

            try
            {
                var result = DownloadApi.Instance.DownloadProduct(1, 2000);
                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        ShowMsg(string.Format("{0}共{1}条数据", msg, result.TotalCount));
                        ShowMsg(result.Message);

                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;

                        // Groups are formed as in the other parallel loops; for example, PageCount
                        // 8 gives 2-3-4, 5-6-7 and then 8 alone.
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            var page1 = 0;
                            var page2 = 0;
                            var page3 = 0;

                            if (i < pageCount + 1)
                            {
                                page1 = i;
                            }
                            if ((i + 1) < (pageCount + 1))
                            {
                                page2 = ++i;
                            }
                            if ((i + 2) < (pageCount + 2))
                            {
                                page3 = ++i;
                            }

                            TaskFactory factory = new TaskFactory();

                            Task.WaitAll(
                             factory.StartNew(() =>
                             {
                                 if (page1 == 0)
                                 {
                                     return;
                                 }

                                 var r = DownloadApi.Instance.DownloadProduct(page1, pageSize);
                                 if (r.Success)
                                 {
                                     ShowMsg(r.Message);
                                 }
                                 else
                                 {
                                     isAllSuccess = false;
                                     lastNotify = r;
                                 }
                             }),
                             factory.StartNew(() =>
                             {
                                 if (page2 == 0)
                                 {
                                     return;
                                 }

                                 var r = DownloadApi.Instance.DownloadProduct(page2, pageSize);
                                 if (r.Success)
                                 {
                                     ShowMsg(r.Message);
                                 }
                                 else
                                 {
                                     isAllSuccess = false;
                                     lastNotify = r;
                                 }
                             }),
                             factory.StartNew(() =>
                             {
                                 if (page3 == 0)
                                 {
                                     return;
                                 }

                                 var r = DownloadApi.Instance.DownloadProduct(page3, pageSize);
                                 if (r.Success)
                                 {
                                     ShowMsg(r.Message);
                                 }
                                 else
                                 {
                                     isAllSuccess = false;
                                     lastNotify = r;
                                 }
                             })
                             );

                            // After each group, one failed page stops further groups; the failing
                            // notify is recorded below.
                            if (!isAllSuccess)
                            {
                                break;
                            }
                        }

                    }
                    else
                    {
                        ShowMsg(result.Message);
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    ShowMsg(result.Message);
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载商品单位
        /// </summary>
        private void DownloadProductUnit()
        {
            // Sequential paging with the message shown before Success is tested, matching the
            // other non-product list downloads.
            string msg = "商品单位";

            try
            {
                var result = DownloadApi.Instance.DownloadProductUnit(1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadProductUnit(i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载商品分类
        /// </summary>
        private void DownloadProductCategory()
        {
            // Sequential paging of product categories. ProcessCategoryProducts later recounts
            // their products after the save.
            string msg = "商品分类";

            try
            {
                var result = DownloadApi.Instance.DownloadProductCategory(1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadProductCategory(i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        /// <summary>
        /// 下载商品品牌
        /// </summary>
        private void DownloadProductBrand()
        {
            // Sequential paging of product brands, recorded under the reply's cache name.
            string msg = "商品品牌";

            try
            {
                var result = DownloadApi.Instance.DownloadProductBrand(1, 2000);
                ShowMsg(result.Message);

                if (result.Success)
                {
                    bool isAllSuccess = true;
                    DownloadNotify lastNotify = null;

                    if (result.IsPager)
                    {
                        var pageNumber = result.PageNumber;
                        var pageSize = result.PageSize;
                        var pageCount = result.PageCount;
                        for (int i = pageNumber + 1; i < pageCount + 1; i++)
                        {
                            result = DownloadApi.Instance.DownloadProductBrand(i, pageSize);
                            if (result.Success)
                            {
                                ShowMsg(result.Message);
                            }
                            else
                            {
                                isAllSuccess = false;
                                lastNotify = result;
                                break;
                            }
                        }
                    }

                    if (isAllSuccess && lastNotify == null)
                    {
                        AddDownloadSuccess(result.CacheName, result);
                    }
                    else
                    {
                        AddDownloadError(lastNotify.CacheName, lastNotify);
                    }
                }
                else
                {
                    AddDownloadError(result.CacheName, result);
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error(ex, "下载{0}发生异常", msg);
                AddDownloadError(msg, new DownloadNotify());
            }
        }

        #endregion

        /// <summary>
        /// 结束下载
        /// </summary>
        private Tuple<bool, bool> EndDownload()
        {
            // Returns (isError, isReTry). When errors are recorded, it either schedules a retry
            // or, past the retry limit, gives up and switches the bar to the Error colour table.
            // With no errors it saves the cached downloads and recounts category products.
            // ClearMemory runs in every case through the finally block.
            bool isError = false;
            bool isReTry = false;

            try
            {
                if (downloadError != null && downloadError.Count > 0)
                {
                    // reTryCount is 0, 1 and 2 on the first three failed passes, each of which
                    // retries and increments it. The fourth failure sees 3 and gives up, so one
                    // session makes at most four passes.
                    if (reTryCount > 2)
                    {
                        ShowMsg("多次尝试，仍然下载失败，终止下载");

                        this.BeginInvoke(new Action(() =>
                        {
                            this.pgDownload.ColorTable = eProgressBarItemColor.Error;
                            this.pgDownload.Refresh();
                        }));

                        isError = true;
                    }
                    else
                    {
                        this.BeginInvoke(new Action(() =>
                        {
                            this.pgDownload.ColorTable = eProgressBarItemColor.Paused;
                            this.pgDownload.Refresh();
                        }));

                        ShowMsg("下载失败，3秒后，重新尝试...");
                        // Sleeps on the pass's pool thread for three seconds while other ticks
                        // keep running RunPg.
                        System.Threading.Thread.Sleep(3000);
                        // A target of 0 makes the following ticks snap the bar back to 0, so the
                        // retry starts from an empty bar.
                        SetPg(0);

                        this.BeginInvoke(new Action(() =>
                        {
                            this.pgDownload.ColorTable = eProgressBarItemColor.Normal;
                            this.pgDownload.Refresh();
                        }));

                        // Pre-increment, so the first retry is announced as number 1.
                        ShowMsg(string.Format("第{0}次尝试重新下载...", ++reTryCount));

                        isReTry = true;
                    }
                }
                else
                {
                    //保存数据
                    Stopwatch sw = Stopwatch.StartNew();
                    // The queue of DownloadSqlCache items from DownloadApi's cache, which
                    // InitCache prepared before the download loop, is what gets saved. Its Count
                    // is logged as the number of downloaded rows.
                    ConcurrentQueue<DownloadSqlCache> queue = DownloadApi.Instance.Cache();
                    LOGGER.Info(string.Format("数据下载完成，共下载<{0}>条", queue.Count));
                    ShowMsg("数据下载完成，正在进行存储");

                    // Same SyncLock as UpdateDataVersion and ProcessCategoryProducts, held around
                    // the transaction.
                    lock (Global.Instance.SyncLock)
                    {
                        SqliteUtils.ExecuteTransaction(queue);
                    }

                    LOGGER.Info("保存入库耗时：" + sw.ElapsedMilliseconds);
                    sw.Restart();

                    // Runs after the save so that the category counts read the freshly stored
                    // products.
                    ProcessCategoryProducts();
                    LOGGER.Info("保存后处理耗时：" + sw.ElapsedMilliseconds);
                    sw.Stop();
                }
            }
            catch (Exception ex)
            {
                // A save exception counts as an error without retry, so StartDownload adds its
                // failure entry and finishes the pass.
                isError = true;
                ShowMsg("结束下载发生异常");
                LOGGER.Error(ex, "结束下载发生异常");
            }
            finally
            {
                // Runs after every outcome, retries included.
                Global.Instance.ClearMemory();
            }

            return new Tuple<bool, bool>(isError, isReTry);
        }

        /// <summary>
        /// 处理类别商品数量
        /// </summary>
        /// <returns></returns>
        public bool ProcessCategoryProducts()
        {
            // Counts, for each category, the selected products whose CategoryPath string contains
            // the category id, and writes that count to the products column of
            // pos_product_category. Returns true on failure and false otherwise.
            bool isError = false;

            try
            {
                Stopwatch sw = Stopwatch.StartNew();

                //查询数据
                var queryProductSql = @"select distinct p.* from pos_product p 
                                    left join pos_store_product sp on p.id = sp.productId
                                    where p.deleteFlag = 0 and sp.status in (1,2)";

                // The query keeps products with deleteFlag 0 that have a pos_store_product row
                // with status 1 or 2. The where test on sp.status drops products without a store
                // row despite the left join, because NULL fails the in test; distinct removes
                // duplicates produced by several store rows.
                List<Product> products = null;
                List<ProductCategory> categories = null;
                using (Database db = Global.Instance.OpenDataBase)
                {
                    products = db.Fetch<Product>(queryProductSql);
                    categories = db.Fetch<ProductCategory>();
                }

                LOGGER.Info("下载加工查询耗时：" + sw.ElapsedMilliseconds);
                sw.Restart();

                //加工数据
                if (products != null && categories != null)
                {
                    ConcurrentQueue<string> queue = new ConcurrentQueue<string>();
                    string updateTemplateSql = @"update pos_product_category set products = '{0}' where id = '{1}';";

                    foreach (var category in categories)
                    {
                        // String containment on the path: category 12 counts a product whose
                        // CategoryPath contains 12. A null CategoryPath makes Contains throw,
                        // which the catch turns into a true result with no update written.
                        var list = products.Where(o => o.CategoryPath.Contains(category.Id)); //包含id
                        // Every category gets an update, zero counts included, and its id is
                        // escaped before going into the literal.
                        queue.Enqueue(string.Format(updateTemplateSql, list.Count(), EscapeSql(category.Id)));
                    }

                    //更新数据
                    if (queue.Count > 0)
                    {
                        // The updates run as one transaction under the same SyncLock used for the
                        // main save.
                        lock (Global.Instance.SyncLock)
                        {
                            SqliteUtils.ExecuteTransaction(queue);
                        }
                    }
                }

                LOGGER.Info("下载加工处理耗时：" + sw.ElapsedMilliseconds);
                sw.Stop();
            }
            catch (Exception ex)
            {
                isError = true;
                LOGGER.Error(ex, "加工处理分类商品数量异常");
            }

            return isError;
        }

        /// <summary>
        /// Raises Download with the outcome. It is called from a timer thread on success and from
        /// the UI thread after the dialog, so handlers may run on either thread.
        /// </summary>
        protected virtual void OnDownload(DownloadEventArgs e)
        {
            if (this.Download != null)
            {
                this.Download(this, e);
            }
        }

        /// <summary>
        /// Disposes the designer components and then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a caption and the percentage progress bar on one row, with a caption and a
        /// multi-line, vertically scrolling log box below, on a 688 by 500 control. AutoScaleMode
        /// is None, so these sizes stay in fixed pixels.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.pgDownload = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.txtInfo = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.labelX1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX1.Location = new System.Drawing.Point(29, 43);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(72, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "下载进度:";
            // 
            // pgDownload
            // 
            // 
            // 
            // 
            this.pgDownload.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.pgDownload.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pgDownload.Location = new System.Drawing.Point(108, 39);
            this.pgDownload.Name = "pgDownload";
            this.pgDownload.Size = new System.Drawing.Size(538, 32);
            this.pgDownload.TabIndex = 1;
            this.pgDownload.Text = "0%";
            this.pgDownload.TextVisible = true;
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.labelX2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX2.Location = new System.Drawing.Point(29, 85);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(72, 23);
            this.labelX2.TabIndex = 2;
            this.labelX2.Text = "详细信息:";
            // 
            // txtInfo
            // 
            // 
            // 
            // 
            this.txtInfo.Border.Class = "TextBoxBorder";
            this.txtInfo.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
            this.txtInfo.DisabledBackColor = System.Drawing.Color.White;
            this.txtInfo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtInfo.ForeColor = System.Drawing.Color.Black;
            this.txtInfo.Location = new System.Drawing.Point(29, 114);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.PreventEnterBeep = true;
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInfo.Size = new System.Drawing.Size(617, 344);
            this.txtInfo.TabIndex = 3;
            this.txtInfo.BackColor = System.Drawing.Color.White;
            // 
            // DownloadControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.pgDownload);
            this.Controls.Add(this.labelX1);
            this.Name = "DownloadControl";
            this.Size = new System.Drawing.Size(688, 500);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelX labelX1;
        /// <summary>
        /// Read on timer threads by RunPg, but changed only through BeginInvoke on the UI thread.
        /// </summary>
        private DevComponents.DotNetBar.Controls.ProgressBarX pgDownload;
        private DevComponents.DotNetBar.LabelX labelX2;
        /// <summary>
        /// Receives every ShowMsg line followed by CRLF.
        /// </summary>
        private DevComponents.DotNetBar.Controls.TextBoxX txtInfo;
        /// <summary>
        /// Static, so every instance of the control runs its start check under the same lock
        /// object, while each instance still tests only its own isDownloading.
        /// </summary>
        private static Object _lock = new Object();
    }
}
