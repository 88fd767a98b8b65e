namespace SelbeDor.Web.SNTPTime
{
    /// <summary>
    /// 定义时钟类型
    /// </summary>
    public enum _Stratum
    {
        /// <summary>
        /// 未明确指出
        /// </summary>
        Unspecified,

        /// <summary>
        /// Values follow declaration order, so Unspecified is 0.
        /// </summary>
        PrimaryReference,
        SecondaryReference,
        Reserved
    }
}
