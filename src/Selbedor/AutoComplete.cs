using System.Windows.Forms;

namespace SelbeDor
{
    /// <summary>
    /// Saves and restores typing history. A TextBox uses these collections through
    /// AutoCompleteCustomSource, with AutoCompleteSource set to CustomSource.
    /// </summary>
    public class AutoComplete
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AutoCompleteStringCollection LoadHistory(string name) { return null; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AutoCompleteStringCollection LoadHistoryFromFile(string fileName) { return null; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SaveHistory(AutoCompleteStringCollection src, string name) { }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SaveHistoryToFile(AutoCompleteStringCollection src, string fileName) { }
    }
}
