/*
 * A mixed-code document fragment is either code or plain text.
 */
namespace HtmlAgilityPack
{
    public enum MixedCodeDocumentFragmentType
    {
        Code,
        Text,
    }
}
