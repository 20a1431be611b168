/*
 * Base for cron-driven tasks: subclasses override Schedule, and GetNextOccurrence parses it once
 * into a cached CrontabSchedule and returns the next occurrence after a base time, with no upper
 * bound short of DateTime.MaxValue.
 */
using blueControlAPI.HostedServices.SchedulingTaskQueue.Cron;
using System;

namespace blueControlAPI.HostedServices.SchedulingTaskQueue
{
    public abstract class ScheduledTask : IScheduledTask
    {


        private CrontabSchedule _crontabSchedule;

        public DateTime? LastRunTime { get; set; }

        public DateTime? NextRunTime { get; set; }
        public virtual bool RunOnStartup => false;

        public virtual bool RunOnce => false;

        protected virtual string Schedule => null;

        public virtual DateTime? GetNextOccurrence(DateTime baseTime)
        {
            if (_crontabSchedule == null)
            {
                // A null or empty Schedule yields null and is not cached, so it is checked again
                // on every call.
                if (string.IsNullOrEmpty(Schedule))
                {
                    return null;
                }

                _crontabSchedule = CrontabSchedule.Parse(Schedule);
            }

            return _crontabSchedule.GetNextOccurrence(baseTime, DateTime.MaxValue);
        }
    }
}
