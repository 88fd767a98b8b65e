using System.ComponentModel;

namespace X.CommLib.Threader
{
    /// <summary>
    /// 日志类型
    /// </summary>
    public enum LoggingType
    {
        /// <summary>
        /// Log is 0, so an unset logging type reads as Log.
        /// </summary>
        [Description("普通日志")]
        Log,
        [Description("调试日志")]
        Debug,
        [Description("错误日志")]
        Error,
    }
}
