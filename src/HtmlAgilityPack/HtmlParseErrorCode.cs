/*
 * Kinds of HTML parse error, covering unmatched tags and charset conflicts.
 */
namespace HtmlAgilityPack
{
    public enum HtmlParseErrorCode
    {
        TagNotClosed,
        TagNotOpened,
        CharsetMismatch,
        EndTagNotRequired,
        EndTagInvalidHere
    }
}
