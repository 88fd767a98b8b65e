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

        /// <summary>
        /// The files that a client of the given system version may update, with their MD5 and size.
        /// </summary>
        UpdateFileInfoCollection GetFileInfoList(string osVersion);

        /// <summary>
        /// Up to count bytes of the file from offset; fewer at its end.
        /// </summary>
        byte[] GetFileContent(string fileName, int offset, int count);

        /// <summary>
        /// Where the update server is, e.g. http://host:port/service/.
        /// </summary>
        void SetServerURI(string url);
    }
}
