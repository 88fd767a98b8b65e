/*
 * Schedules a job from a ScheduleSetting held by BaseSchedule, which the constructors fill in.
 * MoveNextPeriod takes the next start from RecentTime, moving it to just after now when it has
 * passed. It then writes that time back to the setting.
 */
using System;

namespace SelbeDor.WorkFlow.Schedule
{
    /// <summary>
    /// 日程安排
    /// </summary>
    public class DailySchedule :BaseSchedule
    {
        private int _periodNumber;
        /// <summary>
        /// 当天的执行次数
        /// </summary>
        public int PeriodNumber
        {
            get { return _periodNumber; }
            set
            {
                // Zero or negative counts are ignored, leaving both the previous count and
                // MaxRepeatCount unchanged.
                if (value <= 0)
                    return;
                _periodNumber = value;
                Setting.MaxRepeatCount = value;
            }
        }

        public DailySchedule()
        {
            this.Setting = new ScheduleSetting();
        }

        public DailySchedule(TimeSpan startTime) : this()
        {
            this.Setting.EnableRepeat = true;
            this.Setting.RepeatDaily = new RepeatUnit(RepeatUnit.UnitType.Day, 1);
            // Today's date plus the time of day: a startTime of 08:30 gives today at 08:30, even
            // if that moment has already passed.
            this.Setting.BeginTime = DateTime.Now.Date + startTime;
            this.Setting.EndTime = DateTime.Now.AddYears(1);
        }

        public DailySchedule(ScheduleSetting setting)
        {
            this.Setting = setting;
        }

        #region 负责日程的实现
        /// <summary>
        /// 设定周期基类中的下一次执行时间
        /// </summary>
        protected override void MoveNextPeriod()
        {
            this.NextPeriodStartTime = CalcuteNextPeriod();
            // Writing the result back makes the next call start from this time.
            this.Setting.RecentTime = this.NextPeriodStartTime;
        }

        /// <summary>
        /// 计算下一次的执行时间
        /// </summary>
        /// <returns></returns>
        protected virtual DateTime CalcuteNextPeriod()
        {
            DateTime result = this.Setting.RecentTime;

            if (result < DateTime.Now)  //对于有丢失任务的后续另外处理
                result = DateTime.Now.AddSeconds(1.0);

            return result;
        }
        #endregion
    }
}
