using System;
using System.IO;
using System.Windows.Forms;

namespace SelbeDor
{
    /// <summary>
    /// Saves and restores typing history. A TextBox uses these collections through
    /// AutoCompleteCustomSource, with AutoCompleteSource set to CustomSource.
    /// </summary>
    public class AutoComplete
    {
        public static AutoCompleteStringCollection LoadHistory(string name) { return LoadHistoryFromFile(HistoryFileName(name)); }
        public static AutoCompleteStringCollection LoadHistoryFromFile(string fileName)
        {
            var history = new AutoCompleteStringCollection();
            if (File.Exists(fileName))
                history.AddRange(File.ReadAllLines(fileName));
            return history;
        }
        public static void SaveHistory(AutoCompleteStringCollection src, string name) { SaveHistoryToFile(src, HistoryFileName(name)); }
        public static void SaveHistoryToFile(AutoCompleteStringCollection src, string fileName)
        {
            var lines = new string[src.Count];
            src.CopyTo(lines, 0);
            File.WriteAllLines(fileName, lines);
        }

        /// <summary>
        /// A named history is kept as a line a text in the user's application data.
        /// </summary>
        private static string HistoryFileName(string name)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AliBee", "History");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name + ".txt");
        }
    }
}
