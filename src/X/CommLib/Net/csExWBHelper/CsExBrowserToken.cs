/*
 * Declares an internal implementation of ICsExBrowserToken with no members of its own.
 */
namespace X.CommLib.Net.csExWBHelper
{
    internal class CsExBrowserToken : ICsExBrowserToken
    {

    }
}
