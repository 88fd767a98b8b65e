namespace X.CommLib.Net.csExWBHelper.Forms
{
    /// <summary>
    /// Declares no members and has no behaviour.
    /// </summary>
    public class WebFormMessage
    {
    }

}
