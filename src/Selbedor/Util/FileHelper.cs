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

        /// <summary>
        /// Writes the text to the file, making its folder when missing.
        /// </summary>
        public static void SaveFile(string filePath, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
            File.WriteAllText(filePath, text);
        }
    }
}
