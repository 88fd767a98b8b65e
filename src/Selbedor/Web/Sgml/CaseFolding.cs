/*
 * Whether names keep their case or fold to upper or lower.
 */
namespace SelbeDor.Web.Sgml
{
    public enum CaseFolding
    {
        None = 0,

        ToUpper,
        ToLower,
    }
}
