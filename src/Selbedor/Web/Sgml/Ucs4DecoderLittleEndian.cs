/*
 * Decodes UCS-4 with the least significant byte first. Each complete four-byte group becomes a
 * code point, which the base class's WriteChar puts into chars.
 */
namespace SelbeDor.Web.Sgml 
{
    internal class Ucs4DecoderLittleEndian : Ucs4Decoder
    {
        /// <summary>
        /// Each four bytes, least significant first, are one character.
        /// </summary>
        internal override int GetFullChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
        {
            int written = 0;
            // Only whole groups of four are read, so a trailing one to three bytes are not
            // consumed by this call.
            for (int i = byteIndex; i + 3 < byteIndex + byteCount; i += 4)
            {
                // The bytes F6 01 00 00 give 0x1F6.
                uint codePoint = (uint)(bytes[i + 3] << 24 | bytes[i + 2] << 16 | bytes[i + 1] << 8 | bytes[i]);
                written += WriteChar(codePoint, chars, charIndex + written);
            }
            return written;
        }
    }
}
