/*
 * Which quote character surrounds an HTML attribute value: single or double.
 */
namespace HtmlAgilityPack
{
    public enum AttributeValueQuote
    {
        SingleQuote,
        DoubleQuote
    }
}
