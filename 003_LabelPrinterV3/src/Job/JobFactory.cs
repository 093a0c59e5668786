/*
 * Schedules the network check every 20 seconds and the price-cache refresh every 60, both starting
 * at once and never overlapping a run of themselves.
 */
using FluentScheduler;

namespace LabelPrinterV3.Job
{
    public class JobFactory : Registry
    {
        public JobFactory()
        {
            NonReentrantAsDefault();

            Schedule<NetworkJob>().ToRunNow().AndEvery(20).Seconds();
            Schedule<NormalJob>().ToRunNow().AndEvery(60).Seconds();
        }
    }
}
