/*
 * Kind of SGML literal: CDATA, SDATA or processing instruction.
 */
namespace SelbeDor.Web.Sgml
{
    public enum LiteralType
    {
        CDATA,
        SDATA,
        PI
    }
}
