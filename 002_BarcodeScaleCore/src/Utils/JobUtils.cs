/*
 * Starts FluentScheduler with the jobs registered by JobFactory, and stops all scheduled jobs on
 * request.
 */
using BarcodeScale.Core.Job;
using FluentScheduler;

namespace BarcodeScale.Core.Utils
{
    public class JobUtils
    {
        public static void Startup()
        {

            JobManager.Initialize(new JobFactory());
        }


        public static void Stop()
        {
            JobManager.Stop();
        }
    }
}
