namespace SelbeDor.WorkFlow.Schedule
{
    /// <summary>
    /// 日程接口
    /// </summary>
    public interface ISchedule
    {
        /// <summary>
        /// Tag is an untyped object; callers must cast it themselves.
        /// </summary>
        object Tag { get; set; }
        ScheduleSetting Setting { get; set; }
        /// <summary>
        /// 移动到下一个日程下一个时间戳
        /// </summary>
        void MoveNext();

        /// <summary>
        /// Earlier than the other schedule's next run (negative), the same time (0) or later.
        /// </summary>
        int CompareDateTime(ISchedule other);
    }
}
