using System;
using System.IO;
using System.Security.Cryptography;

namespace SelbeDor.Utility
{
    public static class HashUtility
    {
        /// <summary>
        /// The MD5 of what the stream holds from its position, as upper-case hex; the stream is
        /// read to its end and closed.
        /// </summary>
        public static string GetStreamMD5Sum(Stream stream)
        {
            using (stream)
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "");
        }
    }
}
