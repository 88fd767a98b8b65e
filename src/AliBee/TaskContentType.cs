namespace AliBee
{
    /// <summary>
    /// 任务内容类型
    /// </summary>
    public enum TaskContentType
    {
        /// <summary>
        /// Text is first, so it is the default value 0.
        /// </summary>
        Text,
        Html,
        Image,
    }
}
