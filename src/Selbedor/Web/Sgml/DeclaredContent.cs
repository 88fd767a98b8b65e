/*
 * An SGML element's declared content: default, CDATA, RCDATA or empty.
 */
namespace SelbeDor.Web.Sgml
{
    public enum DeclaredContent
    {
        Default,
        CDATA,
        RCDATA,
        EMPTY,
    }
}
