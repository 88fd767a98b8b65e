/*
 * An SGML attribute's declared presence: default, fixed, required or implied.
 */
namespace SelbeDor.Web.Sgml
{
    public enum AttributePresence
    {
        DEFAULT,
        FIXED,
        REQUIRED,
        IMPLIED
    }
}
