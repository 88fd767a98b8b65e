namespace AliBee
{
    /// <summary>
    /// None is declared first, so it is the default value 0.
    /// </summary>
    public enum ClubNumberType
    {
        None,
        Normal,
        WPNormal,
        Outside,
        TrustCompany,
        TrustPerson,
    }
}
