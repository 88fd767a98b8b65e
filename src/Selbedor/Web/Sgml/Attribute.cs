namespace SelbeDor.Web.Sgml
{
	// Class that stores information for an element's attribute.
	internal class Attribute
	{
        internal string Name;		    // The name of the attribute.
		internal AttDef DtdType;		// The attribute type, or null if unknown.
		internal char QuoteChar;		// The delimiting character that was used.
		internal string literalValue;	// The literal name/value without the quotes.

		// Resets all state for this attribute.
        public void Reset(string name, string value, char quote)
        {
            this.Name = name;
            this.literalValue = value;
            this.QuoteChar = quote;
            this.DtdType = null;
        }
        // Gets/sets the current value of the attribute.
        public string Value
        {
            get
            {
                // Without a literal value, the DTD's default stands for it.
                if (this.literalValue != null)
                    return this.literalValue;
                return this.DtdType != null ? this.DtdType.Default : null;
            }
            set
            {
                this.literalValue = value;
            }
        }
        public bool IsDefault
        {
            get
            {
                return this.literalValue == null;
            }
        }
    }
}
