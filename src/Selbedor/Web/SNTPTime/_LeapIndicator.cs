namespace SelbeDor.Web.SNTPTime
{
    /// <summary>
    /// 定义了发生时间同步信号的可能值
    /// </summary>
    public enum _LeapIndicator
    {
        /// <summary>
        /// 没有警告
        /// </summary>
        NoWarning,

        /// <summary>
        /// 最近的一分钟会有额外的61秒
        /// </summary>
        LastMinute61,

        /// <summary>
        /// 最近的一分钟会有额外的59秒
        /// </summary>
        LastMinute59,

        /// <summary>
        /// 警告。不能同步时钟
        /// </summary>
        Alarm
    }
}
