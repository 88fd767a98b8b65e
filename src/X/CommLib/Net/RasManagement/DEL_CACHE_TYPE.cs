namespace X.CommLib.Net.RasManagement
{
    /// <summary>
    /// Distinct from SelbeDor.DEL_CACHE_TYPE; converting between them needs an explicit cast.
    /// </summary>
    public enum DEL_CACHE_TYPE
    {
        File,
        Cookie,
    }
}
