using System;
using System.IO;
using System.Net;
using SelbeDor.Util;
using SelbeDor.Interface;
using System.Windows.Forms;

namespace SelbeDor.Web
{
    /// <summary>
    /// ftp 同步目录类
    /// </summary> 
    public class FTPClient
    {
        #region 属性
        private string _serverUrl;
        /// <summary>
        /// ftp 服务器地址
        /// </summary>
        public string ServerUrl
        {
            get { return _serverUrl; }
            set { _serverUrl = value; }
        }

        private string _userName;
        /// <summary>
        /// ftp 用户
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        private string _password;
        /// <summary>
        /// ftp 密码
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }


        #endregion

        #region 方法
        /// <summary>
        /// 构造函数
        /// </summary>
        public FTPClient()
        { }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="serverUrl">ftp 地址</param>
        /// <param name="userName">ftp 用户</param>
        /// <param name="password">ftp 密码</param>
        public FTPClient(string serverUrl, string userName, string password)
        {
            _serverUrl = serverUrl;
            _userName = userName;
            _password = password;
        }
        /// <summary>
        /// 上传
        /// </summary>
        /// <param name="filename"></param>
        public void Upload(string filename)
        {
            HttpFTP httpFTP = new HttpFTP();
            httpFTP.Method = WebRequestMethods.Ftp.UploadFile;
            httpFTP.FilePath = filename;
            // Target is the server root plus the name FileHelper.GetFileRealName returns for the
            // local path.
            httpFTP.Url = "ftp://" + _serverUrl + "/" + FileHelper.GetFileRealName(filename);
            httpFTP.UploadDown();
        }

        /// <summary>
        /// 下载指定服务器上的多级目录,与使用方法
        /// </summary>
        /// <param name="storePath">本地存储目录(绝对路径),本地目录可以不存在</param>
        /// <param name="fileName">本地文件路径</param>
        /// <param name="rootPath">待下载的目录的根目录(相对路径)</param>
        public void Download(string storePath, string fileName, string rootPath)
        {
            FtpWebRequest reqFTP;
            byte[] bytes = new byte[2048];
            FileInfo fileInfo = new FileInfo(fileName);
            string fileNameString = fileInfo.Name; //获取文件名

            // Only the file name part is used, so the file lands at the server root under the same
            // name.
            string s= "ftp://" + _serverUrl + @"/" + fileNameString;
            reqFTP = (FtpWebRequest)FtpWebRequest.Create(new Uri(s));

            reqFTP.Method = WebRequestMethods.Ftp.UploadFile;
            reqFTP.UseBinary = true;//binary为TRUE ACSII为FALSE
            // Passive mode lets the client open the data connection, which suits clients behind
            // NAT or firewalls.
            reqFTP.UsePassive = true; //使用被动FTP

            // Closes the control connection after this one request.
            reqFTP.KeepAlive = false;//为TRUE代表多次发送重复指令
            reqFTP.Credentials = new NetworkCredential(_userName, _password);

            Stream strm;
            int rc;
            int pos = 0;
            FileStream fs = new FileStream(fileName, FileMode.Open);
            // Splits the file into whole 2048-byte blocks plus a remainder. 5000 bytes gives size
            // 2 and floatSize 904.
            int size = (int)fs.Length / 2048;
            int floatSize = (int)fs.Length - size * 2048;
            fs.Close();
            fs = new FileStream(fileName, FileMode.Open);
            // ContentLength must be set before GetRequestStream.
            reqFTP.ContentLength = fs.Length;
            strm = reqFTP.GetRequestStream();
            while (size > 0)
            {
                size--;
                // pos counts blocks already sent; after the loop it points at the remainder.
                fs.Position = pos++ * 2048;
                rc = fs.Read(bytes, 0, 2048);
                strm.Write(bytes, 0, rc);
            }
            // Writes the tail. When the length is an exact multiple of 2048, floatSize is 0 and
            // nothing more is sent.
            fs.Position = pos * 2048;
            rc = fs.Read(bytes, 0, floatSize);
            strm.Write(bytes, 0, rc);
            fs.Close();
            // Closing the request stream completes the upload; the response is never read.
            strm.Close();
        }
        #endregion
    }
}
