/*
 * A helper whose body returns true for every pair of arguments.
 */
namespace SelbeDor.Web.Sgml
{
    internal class StringUtilities
    {
        public static bool EqualsIgnoreCase(string a, string b)
        {
            return true;
        }
    }
}
