using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using SelbeDor.Utility;

namespace SelbeDor.AutoUpdate
{
    /// <summary>
    /// Remoting clients reach this object through a proxy, so its methods run in the server process
    /// and read files there.
    /// </summary>
    public class AutoUpdateServer : MarshalByRefObject, IAutoUpdate
    {
        protected string applicationPath = null;

        public AutoUpdateServer() { }

        /// <summary>
        /// Serves the files of the folder.
        /// </summary>
        public AutoUpdateServer(string applicationPath)
        {
            this.applicationPath = applicationPath;
        }

        /// <summary>
        /// The array is serialized whole into a single reply, so a large file is held in memory on
        /// both ends.
        /// </summary>
        public virtual byte[] DownloadFile(string fileName, bool zipTrans)
        {
            byte[] content = ReadFile(fileName);
            if (!zipTrans)
                return content;
            using (var zipped = new MemoryStream())
            {
                using (var zip = new GZipStream(zipped, CompressionMode.Compress))
                    zip.Write(content, 0, content.Length);
                return zipped.ToArray();
            }
        }

        /// <summary>
        /// A file of the served folder, by its name there.
        /// </summary>
        protected virtual byte[] ReadFile(string fileName)
        {
            return File.ReadAllBytes(Path.Combine(applicationPath, fileName));
        }

        public virtual UpdateFileInfoCollection GetFileInfoCollection()
        {
            // Every file under the folder, subfolders included, named relative to it.
            var list = new UpdateFileInfoCollection();
            string folder = Path.GetFullPath(applicationPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            foreach (string path in Directory.GetFiles(applicationPath, "*", SearchOption.AllDirectories))
            {
                string md5;
                using (var stream = File.OpenRead(path))
                    md5 = HashUtility.GetStreamMD5Sum(stream);
                list.Add(new UpdateFileInfo { FileName = Path.GetFullPath(path).Substring(folder.Length), MD5Sum = md5, Size = new FileInfo(path).Length });
            }
            return list;
        }
        public string GetMarshalObjectUrl() { return RemotingServices.GetObjectUri(this); }

        /// <summary>
        /// Serves the folder on an HTTP Remoting channel of the port, under the service name, each
        /// call's client address recorded; returns the channel.
        /// </summary>
        public static IChannel Serve(int port, string folder, string serviceName)
        {
            var properties = new Hashtable { { "port", port }, { "name", "AutoUpdateServer" + port } };
            var sinks = new SelbeDor.Web.ClientIPServerSinkProvider { Next = new BinaryServerFormatterSinkProvider() };
            var channel = new HttpServerChannel(properties, sinks);
            ChannelServices.RegisterChannel(channel, false);
            RemotingServices.Marshal(new AutoUpdateServer(folder), serviceName);
            return channel;
        }

        /// <summary>
        /// The served object lives as long as the server runs.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Every file of the folder, whatever the client's system.
        /// </summary>
        public virtual UpdateFileInfoCollection GetFileInfoList(string osVersion)
        {
            return GetFileInfoCollection();
        }

        public virtual byte[] GetFileContent(string fileName, int offset, int count)
        {
            byte[] content = ReadFile(fileName);
            int length = Math.Max(0, Math.Min(count, content.Length - offset));
            byte[] part = new byte[length];
            Array.Copy(content, offset, part, 0, length);
            return part;
        }

        /// <summary>
        /// The server is where its channel listens; only a client is pointed at it.
        /// </summary>
        public void SetServerURI(string url)
        {
            throw new NotSupportedException();
        }

    }
    /// <summary>
    /// Marked Serializable so remoting copies the list to the client by value. Each UpdateFileInfo
    /// it holds must be serializable too.
    /// </summary>
    [Serializable]
    public class UpdateFileInfoCollection : System.Collections.Generic.List<UpdateFileInfo> { }

    /// <summary>
    /// A file that the server offers: its name in the served folder, MD5 (hex) and size.
    /// </summary>
    [Serializable]
    public class UpdateFileInfo
    {
        public string FileName { get; set; }

        public string MD5Sum { get; set; }

        public long Size { get; set; }
    }

    /// <summary>
    /// How a client reaches the update server; the plug-in AutoUpdate_{type}.dll holds the client side.
    /// </summary>
    public enum ServerType
    {
        HttpRemoting,
    }
}
