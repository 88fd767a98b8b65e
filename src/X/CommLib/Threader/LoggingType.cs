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
        [Description("消息")]
        Info,
        /// <summary>
        /// The same as Info, under the names other callers use.
        /// </summary>
        MessageInfo = Info,
        LOG_INFO = Info,
        [Description("错误处理")]
        ErrorHandling,
        /// <summary>
        /// No type given yet.
        /// </summary>
        NULL = -1,
    }
}
