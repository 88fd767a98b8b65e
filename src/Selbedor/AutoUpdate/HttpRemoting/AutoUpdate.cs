using System;
using System.Collections;
using System.Net;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;

namespace SelbeDor.AutoUpdate.HttpRemoting
{
    /// <summary>
    /// The update client's side of the HTTP Remoting update server (AutoUpdate_HttpRemoting.dll,
    /// which the client loads from the user's folder): each call goes to the server at the URI set.
    /// </summary>
    public class AutoUpdate : IAutoUpdate
    {
        private const string ChannelName = "AutoUpdate_HttpRemoting";

        private IAutoUpdate _server;

        public void SetServerURI(string url)
        {
            lock (typeof(AutoUpdate))
            {
                if (ChannelServices.GetChannel(ChannelName) == null)
                {
                    IDictionary properties = new Hashtable { { "name", ChannelName } };
                    ChannelServices.RegisterChannel(new HttpClientChannel(properties, new BinaryClientFormatterSinkProvider()), false);
                }
            }
            // Under Mono the HTTP Remoting client keeps the connection of each reply, and a file
            // comes in many calls: the server's connection limit must not stop them.
            ServicePointManager.FindServicePoint(new Uri(url)).ConnectionLimit = int.MaxValue;
            _server = (IAutoUpdate)Activator.GetObject(typeof(IAutoUpdate), url.TrimEnd('/'));
        }

        public byte[] DownloadFile(string fileName, bool zipTrans)
        {
            return _server.DownloadFile(fileName, zipTrans);
        }

        public UpdateFileInfoCollection GetFileInfoCollection()
        {
            return _server.GetFileInfoCollection();
        }

        public string GetMarshalObjectUrl()
        {
            return _server.GetMarshalObjectUrl();
        }

        public UpdateFileInfoCollection GetFileInfoList(string osVersion)
        {
            return _server.GetFileInfoList(osVersion);
        }

        public byte[] GetFileContent(string fileName, int offset, int count)
        {
            return _server.GetFileContent(fileName, offset, count);
        }
    }
}
