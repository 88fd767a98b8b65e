using System.Text;

namespace SelbeDor.Web.Sgml
{
    /// <summary>
    /// Decodes UCS-4 (four bytes a character): whole groups of four go to GetFullChars, a partial
    /// group waits for the next bytes. Characters above U+FFFF become surrogate pairs.
    /// </summary>
    internal abstract class Ucs4Decoder : Decoder
    {
        private readonly byte[] _temp = new byte[4];
        private int _tempBytes;

        public override int GetCharCount(byte[] bytes, int index, int count)
        {
            return (count + _tempBytes) / 4 * 2;
        }

        internal abstract int GetFullChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex);

        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
        {
            int written = 0;
            if (_tempBytes > 0)
            {
                for (; _tempBytes < 4 && byteCount > 0; byteCount--)
                    _temp[_tempBytes++] = bytes[byteIndex++];
                if (_tempBytes < 4)
                    return 0;
                written = GetFullChars(_temp, 0, 4, chars, charIndex);
                charIndex += written;
                _tempBytes = 0;
            }
            int whole = byteCount / 4 * 4;
            written += GetFullChars(bytes, byteIndex, whole, chars, charIndex);
            for (int i = whole; i < byteCount; i++)
                _temp[_tempBytes++] = bytes[byteIndex + i];
            return written;
        }

        /// <summary>
        /// Writes the code point as one character or a surrogate pair; returns how many.
        /// </summary>
        internal static int WriteChar(uint codePoint, char[] chars, int charIndex)
        {
            if (codePoint <= 0xFFFF)
            {
                chars[charIndex] = (char)codePoint;
                return 1;
            }
            codePoint -= 0x10000;
            chars[charIndex] = (char)(0xD800 + (codePoint >> 10));
            chars[charIndex + 1] = (char)(0xDC00 + (codePoint & 0x3FF));
            return 2;
        }
    }
}
