namespace HtmlAgilityPack
{
    /// <summary>
    /// stands for the type of html node
    /// </summary>
    public enum HtmlNodeType
    {
        /// <summary>
        /// indicates that it is a xml/html document
        /// </summary>
        Document,

        /// <summary>
        /// Document is 0 and Element is 1; values follow declaration order.
        /// </summary>
        Element,

        Comment,

        Text
    }
}
