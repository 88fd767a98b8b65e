using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SelbeDor.Security
{
    /// <summary>
    /// Triple DES (CBC, PKCS7) over UTF-8 text, with the caller's key and IV.
    /// </summary>
    public static class TripleDes
    {
        public static byte[] EncryptStringToBytes(string plainText, byte[] key, byte[] iv)
        {
            return Transform(Encoding.UTF8.GetBytes(plainText), key, iv, true);
        }

        public static string DecryptStringFromBytes(byte[] cipherText, byte[] key, byte[] iv)
        {
            return Encoding.UTF8.GetString(Transform(cipherText, key, iv, false));
        }

        /// <summary>
        /// The key must be 16 or 24 bytes and the IV 8, or creating the transform throws. PKCS7
        /// always pads, so 5 bytes give 8 and 8 give 16.
        /// </summary>
        internal static byte[] Transform(byte[] data, byte[] key, byte[] iv, bool encrypt)
        {
            using (var des = TripleDES.Create())
            using (var transform = encrypt ? des.CreateEncryptor(key, iv) : des.CreateDecryptor(key, iv))
            using (var output = new MemoryStream())
            {
                // The CryptoStream must be closed before ToArray, since closing writes the last
                // padded block. Decrypting under a wrong key usually throws on the padding.
                using (var stream = new CryptoStream(output, transform, CryptoStreamMode.Write))
                    stream.Write(data, 0, data.Length);
                return output.ToArray();
            }
        }
    }

    /// <summary>
    /// Encrypts bytes under a pass phrase: the Triple DES key and IV are taken from its hash.
    /// </summary>
    public static class SecurityManager
    {
        public static byte[] EncryptByteArray(byte[] data, string key)
        {
            // MD5 gives 16 bytes, used whole as a two-key Triple DES key.
            byte[] hash = Hash(key);
            return TripleDes.Transform(data, hash, IV(hash), true);
        }

        public static byte[] DecryptByteArray(byte[] data, string key)
        {
            byte[] hash = Hash(key);
            return TripleDes.Transform(data, hash, IV(hash), false);
        }

        private static byte[] Hash(string key)
        {
            using (var md5 = MD5.Create())
                return md5.ComputeHash(Encoding.UTF8.GetBytes(key));
        }

        private static byte[] IV(byte[] hash)
        {
            var iv = new byte[8];
            // The IV is bytes 8 to 15 of the hash.
            System.Array.Copy(hash, 8, iv, 0, 8);
            return iv;
        }
    }
}
