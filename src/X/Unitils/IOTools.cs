using System.IO;
using System.Linq;

namespace X.Unitils
{
    public static class IOTools
    {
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
