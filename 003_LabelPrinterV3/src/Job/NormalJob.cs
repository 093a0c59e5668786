/*
 * Refreshes the cached product special prices on a schedule, with Execute delegating to
 * UpdateProductSpecialPrice, which is public and static and so can also be called directly. A
 * static running flag, claimed under a lock, lets only one refresh proceed at a time; a call that
 * arrives while another refresh runs returns at once instead of waiting. Failures are logged
 * rather than rethrown, the flag is cleared in finally, and the elapsed milliseconds are logged
 * after each attempt.
 */
using EPOS.Common;
using EPOS.Common.Utils;
using EPOS.Entity.Biz;
using FluentScheduler;
using NLog;
using NPoco;
using System;
using System.Diagnostics;

namespace LabelPrinterV3.Job
{
    public class NormalJob : IJob
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public void Execute()
        {
            try
            {
                UpdateProductSpecialPrice();
            }
            catch (Exception ex)
            {
                logger.Error(ex, "normal定时任务异常");
            }
        }

        #region 更新商品特价数据缓存

        /// <summary>
        /// Shared by every caller and instance; it is true from the moment a refresh claims it
        /// until that refresh's finally block clears it.
        /// </summary>
        private static bool updateProductSpecialPriceRunning = false;
        private static object _lock = new object();
        /// <summary>
        /// 定时缓存最新的商品特价信息
        /// </summary>
        public static void UpdateProductSpecialPrice()
        {
            // Unlocked fast path that skips taking the lock when a refresh is visibly already
            // running.
            if(updateProductSpecialPriceRunning)
            {
                return;
            }
            lock (_lock)
            {
                // Rechecked inside the lock so that two callers who both passed the first check
                // cannot both claim the refresh.
                if(updateProductSpecialPriceRunning)
                {
                    return;
                }
                updateProductSpecialPriceRunning = true;
            }
            Stopwatch watch = Stopwatch.StartNew();
            try
            {
                DataCacheManager.UpdateCacheProductSpecialPrice();
                logger.Info("特价商品缓存更新完成...");
            }
            catch (Exception ex)
            {
                logger.Error(ex, "定时更新商品库特价异常");
            }
            finally
            {
                // Cleared in finally so that a failed refresh does not block every later scheduled
                // run.
                updateProductSpecialPriceRunning = false;
                logger.Info(string.Format("定时更新商品特价信息耗时：{0}", watch.ElapsedMilliseconds));
                watch.Stop();
            }
        }
        #endregion
    }
}
