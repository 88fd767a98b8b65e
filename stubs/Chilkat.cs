// Replacement for Chilkat's RSA component, a commercial library that no registry serves: the
// members that SecurityTools calls, handing on to System.Security.Cryptography.
using System.Security.Cryptography;

namespace Chilkat
{
    public class Rsa
    {
        private readonly RSACryptoServiceProvider _rsa = new RSACryptoServiceProvider();

        /// <summary>
        /// Takes a key as RSA XML: a public key encrypts, a private key also decrypts.
        /// </summary>
        public bool ImportKey(string xmlKey)
        {
            _rsa.FromXmlString(xmlKey);
            return true;
        }

        public byte[] EncryptBytes(byte[] data)
        {
            return _rsa.Encrypt(data, false);
        }

        public byte[] DecryptBytes(byte[] data)
        {
            return _rsa.Decrypt(data, false);
        }
    }
}
