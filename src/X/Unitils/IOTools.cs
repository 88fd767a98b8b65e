using System.IO;
using System.Linq;

namespace X.Unitils
{
    public static class IOTools
    {
        /// <summary>
        /// The whole text of a file, read as UTF-8 unless an encoding is given.
        /// </summary>
        public static string ReadAllText(string path, System.Text.Encoding encoding = null)
        {
            return File.ReadAllText(path, encoding ?? System.Text.Encoding.UTF8);
        }

        public static string[] ReadAllLines(string path)
        {
            return File.ReadAllLines(path);
        }

        /// <summary>
        /// The first of the words that the message holds; null when it holds none.
        /// </summary>
        public static string DetectFilterWords(this string[] words, string message)
        {
            return words.FirstOrDefault(word => !string.IsNullOrWhiteSpace(word) && message.Contains(word.Trim()));
        }
    }
}
