namespace AliBee.MarketingWay
{
    /// <summary>
    /// 营销方式
    /// </summary>
    public enum MarketingWayType
    {
        /// <summary>
        /// None is 0, the default when no marketing way is set.
        /// </summary>
        None,
        SMS,
        PM,
        /// <summary>
        /// 固定号码: SMS to a given number
        /// </summary>
        FixedNo,
        /// <summary>
        /// 旺旺: a WangWang chat message
        /// </summary>
        WangWang,
    }
}
