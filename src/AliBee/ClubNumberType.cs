namespace AliBee
{
    #region 俱乐部账号类型 取注册后时间长短按从长到短排序

    /// <summary>
    /// 俱乐部账号类型 取注册呗时间长短按从长到短排序
    /// </summary>
    public enum ClubNumberType
    {
        /// <summary>
        /// 俱乐部+6资质企业
        /// </summary>
        VerifiedPlusGold,
        /// <summary>
        /// 俱乐部+3资质企业
        /// </summary>
        VerifiedPlusSilver,
        /// <summary>
        /// 俱乐部企业账号
        /// </summary>
        VerifiedGold,
        /// <summary>
        /// 俱乐部+资质
        /// </summary>
        VerifiedPlus,
        /// <summary>
        /// 俱乐部+资质
        /// </summary>
        Verified,
        /// <summary>
        /// 金品诚企
        /// </summary>
        Enterprise_100,
        /// <summary>
        /// 经典版
        /// </summary>
        Gold,
        /// <summary>
        /// 诚信通
        /// </summary>
        Silver,
        /// <summary>
        /// 国际粉版
        /// </summary>
        International,
        /// <summary>
        /// 大众版
        /// </summary>
        Crown,
        /// <summary>
        /// 未知
        /// </summary>
        UnKnow,
        // The members below came from a second enum of this name; they follow UnKnow so that
        // the stored numbers of the members above stay as they were.
        None,
        Normal,
        WPNormal,
        Outside,
        TrustCompany,
        TrustPerson,
    }

    #endregion
}
