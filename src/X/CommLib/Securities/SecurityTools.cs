/*
 * Groups RSA and Rijndael encryption helpers. The RSA pair imports a key string into a new Chilkat
 * Rsa object on each call and encrypts or decrypts bytes with it. The Rijndael helpers wrap a
 * CryptoStream around Rijndael.Create() transforms built from the caller's key and IV. Byte
 * overloads sit on those streams, and string overloads sit on the byte ones: text uses UTF-8
 * unless an encoding is given, and ciphertext travels as Base64. EncrypSecurityData and
 * DecrypSecurityData add a SelbeDor.Serializer text step before encryption and after decryption.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Chilkat;
using System.Windows.Forms;

namespace X.CommLib.Securities
{
    /// <summary>
    /// 安全处理类
    /// </summary>
    public static class SecurityTools
    {
        static void OutputBytes(byte[] bytes)
        {
           
        }

        static void Test()
        {
          
        }

       


        #region 公钥、私钥加密解密

        /// <summary>
        /// 根据密钥加密[密钥参数:PidAPFD,密码:点击该软件，左上角工具栏“F”按钮]
        /// </summary>
        /// <param name="source">需要加密信息</param>
        /// <param name="key">加密密钥PidAPFD</param>
        /// <returns></returns>
        public static string EncryptByRSA(string source, string key, Encoding encoding = null)
        {
            // A null encoding means UTF-8. The decrypting side must use the same encoding to get
            // the original text back.
            return Convert.ToBase64String(EncryptByRSA((encoding ?? Encoding.UTF8).GetBytes(source), key));
        }


        /// <summary>
        /// 根据密钥加密[密钥参数:PidAPFD,密码:点击该软件，左上角工具栏“F”按钮]
        /// </summary>
        /// <param name="source">需要加密信息</param>
        /// <param name="key">加密密钥PidAPFD</param>
        /// <returns></returns>
        public static byte[] EncryptByRSA(byte[] source, string key)
        {
            Rsa rsa = CreateChilkatRsa();
            // The key string is handed to ImportKey as it is, and the result is not checked.
            rsa.ImportKey(key);
            return rsa.EncryptBytes(source);
        }


        /// <summary>
        /// 根据私钥解密[密钥参数:PidAPFD,密码:点击该软件，左上角工具栏“F”按钮]
        /// </summary>
        /// <param name="source">需要解密的信息</param>
        /// <param name="key">解密使用的私钥PidAPFD</param>
        /// <returns></returns>
        public static string DecrypByRSA(string source, string key, Encoding encoding = null)
        {
            // Convert.FromBase64String throws FormatException for text that is not valid Base64.
            return (encoding ?? Encoding.UTF8).GetString(DecrypByRSA(Convert.FromBase64String(source), key));
        }


        /// <summary>
        /// 根据私钥解密[密钥参数:PidAPFD,密码:点击该软件，左上角工具栏“F”按钮]
        /// </summary>
        /// <param name="source">需要解密的信息</param>
        /// <param name="key">解密使用的私钥PidAPFD</param>
        /// <returns></returns>
        public static byte[] DecrypByRSA(byte[] source, string key)
        {
            Rsa rsa = CreateChilkatRsa();
            rsa.ImportKey(key);
            return rsa.DecryptBytes(source);
        }

        static Rsa CreateChilkatRsa()
        {
            // A new object for each call, so no imported key carries over between calls.
            return new Rsa();
        }
        #endregion

        #region Rijndael加密解密

        /// <summary>
        /// 创建Rijndael解密流
        /// </summary>
        /// <param name="key"></param>
        /// <param name="iv">初始密文</param>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static Stream CreateRijndaelDecrypStream(byte[] key, byte[] iv, Stream stream)
        {
            // Read mode: plaintext is produced as the returned stream is read. Disposing it also
            // disposes the wrapped stream.
            return new CryptoStream(stream, Rijndael.Create().CreateDecryptor(key, iv), CryptoStreamMode.Read);
        }

        /// <summary>
        /// 创建加密流
        /// </summary>
        /// <param name="key"></param>
        /// <param name="iv">初始密文</param>
        /// <returns></returns>
        public static Stream CreateRijndaelEncrypStream(byte[] key, byte[] iv, Stream stream)
        {
            // Write mode: the last padded block is written only when the stream is disposed, so
            // output is complete only after disposal. With the Rijndael.Create defaults (CBC,
            // PKCS7, 16-byte blocks), 5 input bytes become 16, and 16 become 32.
            return new CryptoStream(stream, Rijndael.Create().CreateEncryptor(key, iv), CryptoStreamMode.Write);
        }

        /// <summary>
        /// Rijndael加密密码短信
        /// </summary>
        /// <param name="source"></param>
        /// <param name="key">加密密钥</param>
        /// <param name="iv">初始密文</param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string EncrypByRijndael(string source, byte[] key, byte[] iv, Encoding encoding = null)
        {
            return Convert.ToBase64String(EncrypByRijndael((encoding ?? Encoding.UTF8).GetBytes(source), key, iv));
        }


        /// <summary>
        /// 获取AES加密所需要的IV
        /// </summary>
        /// <returns></returns>
        public static byte[] GenerateRijndaelIV()
        {
            // A fresh instance generates a random IV of one block, 16 bytes with the default block
            // size.
            return Rijndael.Create().IV;
        }

        /// <summary>
        /// 获取AES加密所需要的IV
        /// </summary>
        /// <returns></returns>
        [Obsolete("请使用GenerateRijndaelIV")]
        public static byte[] GenerateIV()
        {
            return GenerateRijndaelIV();
        }
        /// <summary>
        /// 获取AES加密所需要的Key
        /// </summary>
        /// <returns></returns>
        [Obsolete("请使用GenerateRijndaelKey")]
        public static byte[] GenerateKey()
        {
            return GenerateRijndaelKey();
        }

        /// <summary>
        /// 获取AES加密所需要的Key
        /// </summary>
        /// <returns></returns>
        public static byte[] GenerateRijndaelKey()
        {
            // A fresh instance generates a random key of the default key size. A new key is
            // returned on every call.
            return Rijndael.Create().Key;
        }

        #region  Rijndael加密

        /// <summary>
        /// Rijndael加密
       /// </summary>
        /// <param name="source"></param>
        /// <param name="key">加密密钥</param>
        /// <param name="iv">加密向量</param>
        /// <returns></returns>
        public static byte[] EncrypByRijndael(byte[] source, byte[] key, byte[] iv)
        {
            using (MemoryStream output = new MemoryStream())
            {
                // Disposing the crypto stream flushes the final block into output, so ToArray has
                // to come after this inner using.
                using (Stream stream = CreateRijndaelEncrypStream(key, iv, output))
                {
                    stream.Write(source, 0, source.Length);
                }
                // MemoryStream.ToArray still works after the CryptoStream has closed output.
                return output.ToArray();
            }
        }
        /// <summary>
        /// Rijndael解密数据
        /// </summary>
        /// <param name="source"></param>
        /// <param name="key">加密密钥</param>
        /// <param name="iv">加密向量</param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string DecrypByRijndael(string source, byte[] key, byte[] iv, Encoding encoding = null)
        {
            return (encoding ?? Encoding.UTF8).GetString(DecrypByRijndael(Convert.FromBase64String(source), key, iv));
        }

        /// <summary>
        /// Rijndael解密
        /// </summary>
        /// <param name="source"></param>
        /// <param name="key">加密密钥</param>
        /// <param name="iv">加密向量</param>
        /// <returns></returns>
        public static byte[] DecrypByRijndael(byte[] source, byte[] key, byte[] iv)
        {
            // Reading to the end removes the padding. A wrong key or IV often fails that padding
            // check and throws CryptographicException.
            using (Stream stream = CreateRijndaelDecrypStream(key, iv, new MemoryStream(source)))
            using (MemoryStream output = new MemoryStream())
            {
                stream.CopyTo(output);
                return output.ToArray();
            }
        }

        /// <summary>
        /// 加密安全数据
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="key"></param>
        /// <param name="iv"></param>
        /// <returns></returns>
        public static byte[] EncrypSecurityData(object obj, byte[] key, byte[] iv)
        {
            // Serializes with the object's runtime type. A null obj throws at GetType before
            // anything is encrypted.
            return EncrypByRijndael(Encoding.UTF8.GetBytes(SelbeDor.Serializer.Serialize(obj.GetType(), obj)), key, iv);
        }

        /// <summary>
        /// 解密安全数据
        /// </summary>
        /// <param name="securityData"></param>
        /// <param name="key"></param>
        /// <param name="iv"></param>
        /// <returns></returns>
        public static T DecrypSecurityData<T>(byte[] securityData, byte[] key, byte[] iv)
        {
            // T should be the type that was serialized, because the text is read back as T and
            // cast to it.
            return (T)SelbeDor.Serializer.Desserialize(typeof(T), Encoding.UTF8.GetString(DecrypByRijndael(securityData, key, iv)));
        }

        #endregion
        #endregion
    }
}
