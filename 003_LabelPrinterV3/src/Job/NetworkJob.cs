/*
 * Periodically probes connectivity through HttpClientUtils.IsAvailable, stores the result in the
 * shared Global.Instance.Online flag, and broadcasts that flag as a "system:network" message.
 */
using EPOS.Common;
using EPOS.Common.EventsManager;
using EPOS.Common.Utils;
using FluentScheduler;
using NLog;
using System;

namespace LabelPrinterV3.Job
{
    public class NetworkJob : IJob
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        void IJob.Execute()
        {
            try
            {
                Global.Instance.Online = HttpClientUtils.IsAvailable("ruok_other");
            }
            catch(Exception ex)
            {
                logger.Error(ex, "检测网络状况任务异常");
            }
            finally
            {
                // Runs even when the probe throws, so listeners still receive a value; in that
                // case the assignment never happened and Online keeps the result of the previous
                // run.
                MsgEvent.Send("system:network", Global.Instance.Online, null);
            }
        }
    }
}
