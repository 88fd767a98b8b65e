namespace SelbeDor.AutoUpdate
{
    public interface IAutoUpdate
    {
        /// <summary>
        /// Returns the content of the file named by fileName as raw bytes.
        /// </summary>
        byte[] DownloadFile(string fileName, bool zipTrans);
        UpdateFileInfoCollection GetFileInfoCollection();
        string GetMarshalObjectUrl();
    }
}
