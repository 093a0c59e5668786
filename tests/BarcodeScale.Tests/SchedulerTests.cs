using System.Threading;
using FluentScheduler;
using Xunit;

namespace BarcodeScale.Tests
{
    public class SchedulerTests
    {
        public class CountJob : IJob
        {
            public static int Runs;
            public void Execute() { Interlocked.Increment(ref Runs); }
        }

        [Fact]
        public void ScheduledJobRunsNow()
        {
            var registry = new Registry();
            registry.Schedule<CountJob>().ToRunNow().AndEvery(60).Seconds();
            JobManager.Initialize(registry);
            Thread.Sleep(500);
            JobManager.Stop();
            Assert.True(CountJob.Runs >= 1);
        }
    }
}
