namespace SelbeDor.Web.Sgml
{
    /// <summary>
    /// Runtime state of the SGML parser 
    /// </summary>
    internal enum State
    {
        /// <summary>
        /// Initial is 0, so a new parser state field starts as Initial.
        /// </summary>
        Initial,
        Markup,
        EndTag,
        Attr,
        AttrValue,
        Text,
        PartialTag,
        AutoClose,
        CData,
        PartialText,
        PseudoStartTag,
        Eof
    }
}
