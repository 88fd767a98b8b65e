namespace X.CommLib.Net.csExWBHelper
{
    /// <summary>
    /// Marks what holds a csExWB browser.
    /// </summary>
    public interface ICsExBrowserToken
    {
    }
}
