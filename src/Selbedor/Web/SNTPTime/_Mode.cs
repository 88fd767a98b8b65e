namespace SelbeDor.Web.SNTPTime
{
    /// <summary>
    /// 定义任务的模式
    /// </summary>
    public enum _Mode
    {
        /// <summary>
        /// 对称活动的
        /// </summary>
        SymmetricActive,

        /// <summary>
        /// 对称被动的
        /// </summary>
        SymmetricPassive,

        /// <summary>
        /// 时间服务器客户端
        /// </summary>
        Client,

        /// <summary>
        /// 时间服务器
        /// </summary>
        Server,

        /// <summary>
        /// Broadcast and Unknown take their values from declaration order, starting at 0.
        /// </summary>
        Broadcast,
        Unknown
    }
}
