using System;

namespace SelbeDor.WorkFlow.Schedule
{
    /// <summary>
    /// Base for repeating schedules: MoveNext steps from the begin time by the repeat unit.
    /// </summary>
    public class BaseSchedule : ISchedule
    {
        object _tag;
        /// <summary>
        /// Holds any caller-supplied object alongside the schedule. This class only stores it and
        /// never reads it.
        /// </summary>
        public object Tag
        {
            get
            {

                return _tag;
            }
            set
            {

                _tag = value;
            }
        }

        private ScheduleSetting _setting;

        /// <summary>
        /// The value is stored as given, with no check. It stays null until a caller assigns it.
        /// </summary>
        public ScheduleSetting Setting
        {
            get
            {
                return _setting;
            }
            set
            {
                _setting = value;
            }
        }
        /// <summary>
        /// 当前周期已循环时间。
        /// </summary>
        protected int hasRepeatCount = 0;

        /// <summary>
        /// 下一周期的开始时间: the next run
        /// </summary>
        public DateTime NextPeriodStartTime { get; protected set; }

        /// <summary>
        /// 移动下一个可执行日期: the first run is at the begin time, each later one a repeat unit on;
        /// after MaxRepeatCount runs (when set) or past EndTime (when set) the next run is never
        /// (DateTime.MaxValue).
        /// </summary>
        public virtual void MoveNext()
        {
            if (NextPeriodStartTime == DateTime.MaxValue)
                return;
            if (hasRepeatCount > 0 && Setting.EnableRepeat)
                MoveInCurrentPeriod();
            else if (hasRepeatCount == 0)
                Setting.RecentTime = Setting.BeginTime;
            MoveNextPeriod();
            if ((Setting.MaxRepeatCount > 0 && hasRepeatCount >= Setting.MaxRepeatCount)
                || (Setting.EndTime != default(DateTime) && NextPeriodStartTime > Setting.EndTime))
                NextPeriodStartTime = Setting.RecentTime = DateTime.MaxValue;
            hasRepeatCount++;
        }
        /// <summary>
        /// 移动到下一个周期
        /// </summary>
        protected virtual void MoveNextPeriod()
        {
            NextPeriodStartTime = Setting.RecentTime;
        }
        /// <summary>
        /// 移动到当期周期下次触发时间
        /// </summary>
        protected virtual void MoveInCurrentPeriod()
        {
            Setting.RecentTime = Setting.RepeatDaily.CalculateNext(Setting.RecentTime);
        }

        public int CompareDateTime(ISchedule other)
        {
            return Setting.RecentTime.CompareTo(other.Setting.RecentTime);
        }

    }
}
