// Stand-in for the FluentScheduler library (not served by any registry here): only the members
// the program calls (Registry, Schedule<T>().ToRunNow().AndEvery(n).Seconds(), IJob, JobManager),
// running each job on a System.Threading.Timer.
using System;
using System.Collections.Generic;
using System.Threading;

namespace FluentScheduler
{
    public interface IJob
    {
        void Execute();
    }

    public class Registry
    {
        internal readonly List<Schedule> Schedules = new List<Schedule>();
        internal bool NonReentrant;

        public void NonReentrantAsDefault()
        {
            NonReentrant = true;
        }

        public Schedule Schedule<T>() where T : IJob, new()
        {
            var schedule = new Schedule(() => new T(), this);
            Schedules.Add(schedule);
            return schedule;
        }
    }

    public class Schedule
    {
        private readonly Func<IJob> factory;
        private readonly Registry registry;
        private int running;
        private Timer timer;
        internal bool RunNow;
        internal TimeSpan Interval = Timeout.InfiniteTimeSpan;

        internal Schedule(Func<IJob> factory, Registry registry)
        {
            this.factory = factory;
            this.registry = registry;
        }

        public Schedule ToRunNow()
        {
            RunNow = true;
            return this;
        }

        public TimeUnit AndEvery(int interval)
        {
            return new TimeUnit(this, interval);
        }

        internal void Start()
        {
            timer = new Timer(_ => Run(), null, RunNow ? TimeSpan.Zero : Interval, Interval);
        }

        internal void Stop()
        {
            timer?.Dispose();
        }

        private void Run()
        {
            if (registry.NonReentrant && Interlocked.CompareExchange(ref running, 1, 0) == 1)
            {
                return;
            }
            try
            {
                factory().Execute();
            }
            finally
            {
                Interlocked.Exchange(ref running, 0);
            }
        }
    }

    public class TimeUnit
    {
        private readonly Schedule schedule;
        private readonly int interval;

        internal TimeUnit(Schedule schedule, int interval)
        {
            this.schedule = schedule;
            this.interval = interval;
        }

        public void Seconds()
        {
            schedule.Interval = TimeSpan.FromSeconds(interval);
        }
    }

    public static class JobManager
    {
        private static readonly List<Schedule> started = new List<Schedule>();

        public static void Initialize(params Registry[] registries)
        {
            lock (started)
            {
                foreach (var registry in registries)
                {
                    foreach (var schedule in registry.Schedules)
                    {
                        schedule.Start();
                        started.Add(schedule);
                    }
                }
            }
        }

        public static void Stop()
        {
            lock (started)
            {
                started.ForEach(s => s.Stop());
                started.Clear();
            }
        }
    }
}
