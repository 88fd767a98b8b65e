/*
 * Performs one FTP transfer with FtpWebRequest: set Url, Method, FilePath and Credentials, then
 * call UploadDown; the upload method copies FilePath into the request stream, and any other method
 * copies the response into FilePath.
 */
using System.IO;
using System.Net;

namespace SelbeDor.Interface
{
    /// <summary>
    /// One FTP transfer between a local file and an address: UploadFile sends the file there,
    /// DownloadFile writes what is there into the file.
    /// </summary>
    public class HttpFTP
    {
        public string Method { get; set; }

        public string FilePath { get; set; }

        public string Url { get; set; }

        public ICredentials Credentials { get; set; }

        public void UploadDown()
        {
            var request = (FtpWebRequest)WebRequest.Create(Url);
            // Only WebRequestMethods.Ftp.UploadFile takes the upload branch.
            request.Method = Method;
            request.UseBinary = true;
            request.UsePassive = true;
            // The connection closes after this single request.
            request.KeepAlive = false;
            if (Credentials != null)
                request.Credentials = Credentials;
            if (Method == WebRequestMethods.Ftp.UploadFile)
            {
                using (var file = File.OpenRead(FilePath))
                using (var stream = request.GetRequestStream())
                    file.CopyTo(stream);
                // The server's answer to the upload, and any failure it reports, arrive only with
                // GetResponse.
                request.GetResponse().Close();
            }
            else
            {
                // File.Create overwrites an existing file at FilePath.
                using (var response = request.GetResponse())
                using (var stream = response.GetResponseStream())
                using (var file = File.Create(FilePath))
                    stream.CopyTo(file);
            }
        }
    }
}
