namespace SelbeDor.Web.Sgml
{
    /// <summary>
    /// Runtime enum of an attribute type.No need for namespace support here because
    /// it's only needed internally and is not visible in the document object model.
    /// </summary>
    public enum AttributeType
    {
        /// <summary>
        /// DEFAULT is first, so it is 0 and is the value of an unset attribute type.
        /// </summary>
        DEFAULT,
        CDATA,
        ENTITY,
        ENTITIES,
        ID,
        IDREF,
        IDREFS,
        NAME,
        NAMES,
        NMTOKEN,
        NMTOKENS,
        NUMBER,
        NUMBERS,
        NUTOKEN,
        NUTOKENS,
        NOTATION,
        ENUMERATION
    }
}
