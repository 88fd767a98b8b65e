namespace SelbeDor.Web.Sgml 
{
    internal class Ucs4DecoderBigEngian : Ucs4Decoder
    {
        /// <summary>
        /// Always reports zero characters decoded and writes nothing into chars.
        /// </summary>
        internal override int GetFullChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
        {
            return 0;
        }
    }
}
