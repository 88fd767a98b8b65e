using System.IO;

namespace SelbeDor.Util
{
    public static class FileHelper
    {
        /// <summary>
        /// The file's own name, without its folder.
        /// </summary>
        public static string GetFileRealName(string filePath)
        {
            return Path.GetFileName(filePath);
        }
    }
}
