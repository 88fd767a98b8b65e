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
            httpFTP.Credentials = new NetworkCredential(_userName, _password);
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
            // The file of that name under rootPath on the server lands under storePath.
            string name = new FileInfo(fileName).Name;
            Directory.CreateDirectory(storePath);
            HttpFTP httpFTP = new HttpFTP();
            httpFTP.Method = WebRequestMethods.Ftp.DownloadFile;
            httpFTP.FilePath = Path.Combine(storePath, name);
            httpFTP.Url = "ftp://" + _serverUrl + "/" + (string.IsNullOrEmpty(rootPath) ? "" : rootPath.Trim('/') + "/") + name;
            httpFTP.Credentials = new NetworkCredential(_userName, _password);
            httpFTP.UploadDown();
        }
        #endregion
    }
}
