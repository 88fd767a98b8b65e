namespace SelbeDor.WorkFlow.Schedule
{
    /// <summary>
    /// Base for repeating schedules. MoveNext and the two period steps do nothing here, so a
    /// derived schedule must override them for the schedule to advance.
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
        /// 移动下一个可执行日期
        /// </summary>
        public virtual void MoveNext()
        {

        }
        /// <summary>
        /// 移动到下一个周期
        /// </summary>
        protected virtual void MoveNextPeriod()
        {

        }
        /// <summary>
        /// 移动到当期周期下次触发时间
        /// </summary>
        protected virtual void MoveInCurrentPeriod()
        {

        }

    }
}
