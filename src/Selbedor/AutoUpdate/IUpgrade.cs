/*
 * Provides the current version string and the download as raw bytes.
 */
namespace SelbeDor.AutoUpdate
{
    public interface IUpgrade
    {
        byte[] DownloadFile();

        string GetCurrentVersion();
    }
}
