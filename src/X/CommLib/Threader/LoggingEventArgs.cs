using System;
using X.CommLib.Threader;

namespace X.CommLib.Threader
{
    /// <summary>
    /// 日志事件参数
    /// </summary>
    public class LoggingEventArgs : EventArgs
    {
        string message;
        Exception error;
        /// <summary>
        /// Starts as LoggingType.NULL until Type is assigned.
        /// </summary>
        LoggingType type = LoggingType.NULL;
        /// <summary>
        ///	初始化实例
        /// </summary>
        /// <param name="message">错误消息</param>
        /// <param name="error">错误对象(可选)</param>
        public LoggingEventArgs(string message, Exception error = null)
        {
            this.message = message;
            this.error = error;
        }

        /// <summary>
        /// 初始化实例
        /// </summary>
        /// <param name="loggingType">0:错误,1:消息,2:工作</param>
        /// <param name="message">消息</param>
        /// <param name="error">错误对象(可选)</param>
        public LoggingEventArgs(LoggingType loggingType, string message, Exception error)
            : this(message, error)
        {
            type = loggingType;
        }

        /// <summary>
        /// 初始化实例; the sender reaches the handlers as their own argument
        /// </summary>
        public LoggingEventArgs(object sender, LoggingType loggingType, string message, Exception error)
            : this(loggingType, message, error)
        {
        }

		/// <summary>
		/// 消息
		/// </summary>
        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        /// <summary>
        /// 错误
        /// </summary>
        public Exception Error
        {
            get
            {
                return error;
            }
            set 
            {
                error = value;
            }
        }
        /// <summary>
        /// 消息类型
        /// </summary>
        public LoggingType Type
        {
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// 获取当前对象的字符串表示
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return error == null ? string.Format("[{0}] {1}", type, message) : string.Format("[{0}] {1} {2}", type, message, error.Message);
        }

     
    }
}
