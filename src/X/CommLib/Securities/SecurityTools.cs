using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Chilkat;
using AliBee.Core.Tools;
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
        { return null; }


        /// <summary>
        /// 根据密钥加密[密钥参数:PidAPFD,密码:点击该软件，左上角工具栏“F”按钮]
        /// </summary>
        /// <param name="source">需要加密信息</param>
        /// <param name="key">加密密钥PidAPFD</param>
        /// <returns></returns>
        public static byte[] EncryptByRSA(byte[] source, string key)
        {
            return null;
        }


        /// <summary>
        /// 根据私钥解密[密钥参数:PidAPFD,密码:点击该软件，左上角工具栏“F”按钮]
        /// </summary>
        /// <param name="source">需要解密的信息</param>
        /// <param name="key">解密使用的私钥PidAPFD</param>
        /// <returns></returns>
        public static string DecrypByRSA(string source, string key, Encoding encoding = null)
        {
            return null;
        }


        /// <summary>
        /// 根据私钥解密[密钥参数:PidAPFD,密码:点击该软件，左上角工具栏“F”按钮]
        /// </summary>
        /// <param name="source">需要解密的信息</param>
        /// <param name="key">解密使用的私钥PidAPFD</param>
        /// <returns></returns>
        public static byte[] DecrypByRSA(byte[] source, string key)
        {
            return null;
        }

        static Rsa CreateChilkatRsa()
        {
            return null;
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
        { return null; }

        /// <summary>
        /// 创建加密流
        /// </summary>
        /// <param name="key"></param>
        /// <param name="iv">初始密文</param>
        /// <returns></returns>
        public static Stream CreateRijndaelEncrypStream(byte[] key, byte[] iv, Stream stream)
        {
            return null;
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
            return null;
        }


        /// <summary>
        /// 获取AES加密所需要的IV
        /// </summary>
        /// <returns></returns>
        public static byte[] GenerateRijndaelIV()
        {
            return null;
        }

        /// <summary>
        /// 获取AES加密所需要的IV
        /// </summary>
        /// <returns></returns>
        [Obsolete("请使用GenerateRijndaelIV")]
        public static byte[] GenerateIV()
        {
            // Obsolete without the error flag, so callers still compile and only get a warning
            // that points to GenerateRijndaelIV.
            return null;
        }
        /// <summary>
        /// 获取AES加密所需要的Key
        /// </summary>
        /// <returns></returns>
        [Obsolete("请使用GenerateRijndaelKey")]
        public static byte[] GenerateKey()
        {
            // Obsolete without the error flag, so callers still compile and only get a warning
            // that points to GenerateRijndaelKey.
            return null;
        }

        /// <summary>
        /// 获取AES加密所需要的Key
        /// </summary>
        /// <returns></returns>
        public static byte[] GenerateRijndaelKey()
        {
            return null;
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
            return null;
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
            return null;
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
            return null;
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
            return null;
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
            return default(T);
        }

        #endregion
        #endregion
    }
}
