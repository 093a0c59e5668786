/*
 * Registers two recurring background jobs with FluentScheduler: a network check that runs at once
 * and then every 20 seconds, and a routine job that runs at once and then every 60 seconds. The
 * network job stores the result of an availability probe in the shared Global.Instance.Online flag
 * and broadcasts it as the "system:network" event. The routine job refreshes the cached
 * special-price data through DataCacheManager, with a flag and lock so that only one refresh runs
 * at a time.
 */
using EPOS.Common;
using EPOS.Common.EventsManager;
using FluentScheduler;
using System;

namespace BarcodeScale.Core.Job
{
    /// <summary>
    /// Registry subclass that does all of its registration in the constructor; JobUtils.Startup
    /// passes an instance to JobManager.Initialize.
    /// </summary>
    public class JobFactory : Registry
    {
        public JobFactory()
        {
            //统一配置方式为串联NonReentrantAsDefault全部串行执行(这个方法放在Schedule前面)

            //工作流程
            //1、Schedule绑定任务 2、ToRunNow立即执行 3、AndEvery多长时间循环执行 4、Seconds、Minutes、Hours
            NonReentrantAsDefault();

            // 网络定时任务
            Schedule<NetworkJob>().ToRunNow().AndEvery(20).Seconds();//网络任务

            // 常规任务
            Schedule<NormalJob>().ToRunNow().AndEvery(60).Seconds();
        }
    }


    /// <summary>
    /// 网络状态检测
    /// </summary>
    public class NetworkJob : IJob
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Explicit interface implementation, so it is only callable through an IJob reference,
        /// which is how the scheduler invokes it.
        /// </summary>
        void IJob.Execute()
        {
            try
            {
                // If IsAvailable throws, Online keeps its previous value, and that old value is
                // what the finally block broadcasts.
                Global.Instance.Online = EPOS.Common.Utils.HttpClientUtils.IsAvailable("ruok_other");
            }
            catch (Exception ex)
            {
                logger.Error(ex, "检测网络状况任务异常");
            }
            finally
            {
                // Sent from finally, so listeners receive a status on every run, including runs
                // that failed.
                MsgEvent.Send("system:network", Global.Instance.Online, null);
            }
        }
    }

    /// <summary>
    /// 常规任务
    /// </summary>
    public class NormalJob : IJob
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// True while a refresh is in progress; shared by scheduled runs and any direct call to the
        /// static UpdateProductSpecialPrice.
        /// </summary>
        private static bool updateProductSpecialPriceRunning = false;

        private static object _lock = new object();

        /// <summary>
        /// 任务执行入口
        /// </summary>
        public void Execute()
        {
            try
            {
                //特价同步
                UpdateProductSpecialPrice();

            }
            catch (Exception ex)
            {
                logger.Error(ex, "normal定时任务异常");
            }
        }

        /// <summary>
        /// 定时更新商品特价信息
        /// </summary>
        public static void UpdateProductSpecialPrice()
        {
            // Cheap check outside the lock; it is repeated inside the lock so two callers that
            // both pass it cannot both start a refresh.
            if (updateProductSpecialPriceRunning) return;
            lock (_lock)
            {
                if (updateProductSpecialPriceRunning)
                    return;
                updateProductSpecialPriceRunning = true;
            }
            var sw = System.Diagnostics.Stopwatch.StartNew();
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
                // Cleared in finally so a failed refresh does not block later runs.
                updateProductSpecialPriceRunning = false;
                logger.Info(string.Format("定时更新商品特价信息耗时：{0}", sw.ElapsedMilliseconds));
                sw.Stop();
            }
        }

    }

}
