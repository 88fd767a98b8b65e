/*
 * How often an SGML content item appears: once, optionally, zero-or-more, one-or-more.
 */
namespace SelbeDor.Web.Sgml
{
    public enum Occurrence
    {
        Required,
        Optional,
        ZeroOrMore,
        OneOrMore
    }
}
