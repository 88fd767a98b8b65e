namespace AliBee
{
    /// <summary>
    /// 查询类型
    /// </summary>
    public enum QueryType
    {
        /// <summary>
        /// None is 0, the default for an unset query type.
        /// </summary>
        None,
        /// <summary>
        /// 关键字查询
        /// </summary>
        ByKeywords,
        /// <summary>
        /// 行业查询
        /// </summary>
        ByIndustry,
    }
}
