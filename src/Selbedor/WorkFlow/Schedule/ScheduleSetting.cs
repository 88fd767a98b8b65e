/*
 * Holds the settings of a timed job: its time window, whether and how often it repeats, a cap on
 * repeats, the last trigger time and a file name for storing it. Apart from BuildTime it is plain
 * state with no checks. Any value is kept as given, including an EndTime before BeginTime.
 */
using System;

namespace SelbeDor.WorkFlow.Schedule
{
    /// <summary>
    /// 定时工作信息
    /// </summary>
    public class ScheduleSetting
    {
        private DateTime _recentTime;
        /// <summary>
        /// 最近的一次触发时刻
        /// </summary>
        public DateTime RecentTime
        {
            get { return _recentTime; }
            // DailySchedule both reads this as the base for the next run and overwrites it with
            // the computed time.
            set { _recentTime = value; }
        }

        private string _diskStoreFileName;
        /// <summary>
        /// 该信息在本地持久化的文件名称
        /// </summary>
        public string DiskStoreFileName
        {
            get { return _diskStoreFileName; }
            set { _diskStoreFileName = value; }
        }

        private string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        //确定触发时间的用的起始
        //Binging使用
        private DateTime _beginData;
        public DateTime BeginData
        {
            get { return _beginData; }
            set { _beginData = value; }
        }

        //确定触发时间的用的结束时间
        //Binging使用
        private DateTime _endData;
        public DateTime EndData
        {
            get { return _endData; }
            set { _endData = value; }
        }

        private DateTime _beginTime;
        public DateTime BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; }
        }

        private DateTime _endTime;
        public DateTime EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>
        /// 在限定时间内是否周期执行
        /// </summary>
        private bool _enableRepeat;
        public bool EnableRepeat
        {
            get { return _enableRepeat; }
            set { _enableRepeat = value; }
        }
        /// <summary>
        /// 循环周期
        /// </summary>
        private RepeatUnit _repeatDaily;
        public RepeatUnit RepeatDaily
        {
            get { return _repeatDaily; }
            set { _repeatDaily = value; }
        }
        /// <summary>
        /// 最大循环次数
        /// </summary>
        private int _maxRepeatCount;
        /// <summary>
        /// DailySchedule.PeriodNumber sets this; it stays 0 until something assigns it.
        /// </summary>
        public int MaxRepeatCount
        {
            get { return _maxRepeatCount; }
            set { _maxRepeatCount = value; }
        }
        /// <summary>
        /// 构造触发时间
        /// </summary>
        /// <param name="span">时间间隔</param>
        /// <returns></returns>
        public static DateTime BuildTime(TimeSpan span)
        {
            // DateTime.Now is read once, so year, month and day all come from the same instant.
            DateTime now = DateTime.Now;
            // Today's date with the span's hours, minutes and seconds. Days and milliseconds are
            // dropped, so a span of 1.02:03:04 gives today at 02:03:04.
            return new DateTime(now.Year, now.Month, now.Day,span.Hours, span.Minutes, span.Seconds);
        }

		public ScheduleSetting()
		{
		}
    }
}
