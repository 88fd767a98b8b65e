/*
 * Writes a data reader's rows to a named sheet in a file.
 */
namespace X.CommLib.Office.Excel
{
    public interface IOutputer
    {
        void Open();

        void Close();

        string DefaultExtension { get; }

        void OutputFile(IDataReader dataReader, string filePath, string sheetName);
    }
}
