/*
 * How items in an SGML content group combine: and, or, sequence.
 */
namespace SelbeDor.Web.Sgml
{
    public enum GroupType
    {
        None,
        And,
        Or,
        Sequence
    }
}
