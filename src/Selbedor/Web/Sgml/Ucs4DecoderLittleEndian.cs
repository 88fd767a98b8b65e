namespace SelbeDor.Web.Sgml 
{
    internal class Ucs4DecoderLittleEndian : Ucs4Decoder
    {
        /// <summary>
        /// Reports zero characters decoded; the chars buffer is left untouched.
        /// </summary>
        internal override int GetFullChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
        {
            return 0;
        }
    }
}
