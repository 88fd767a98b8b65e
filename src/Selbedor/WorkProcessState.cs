using System;

namespace SelbeDor
{
    /// <summary>
    /// 工作流程状态
    /// </summary>
    public enum WorkProcessState
    {
        /// <summary>
        /// 无状态
        /// </summary>
        None,
        /// <summary>
        /// 就绪
        /// </summary>
        Ready,
        /// <summary>
        /// 运行中
        /// </summary>
        Running,
        /// <summary>
        /// 暂停中
        /// </summary>
        Pause,
        /// <summary>
        /// 结束
        /// </summary>
        Done,
        /// <summary>
        /// 警告
        /// </summary>
        Warnning,
        /// <summary>
        /// 成功
        /// </summary>
        Success,
        /// <summary>
        /// 失败
        /// </summary>
        Failed,
        /// <summary>
        /// 异常
        /// </summary>
        Exception,
    }
}
