using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Remoting;

namespace SelbeDor.AutoUpdate
{
    /// <summary>
    /// Remoting clients reach this object through a proxy, so its methods run in the server process
    /// and read files there.
    /// </summary>
    public class AutoUpdateServer : MarshalByRefObject, IAutoUpdate
    {
        protected string applicationPath = null;

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AutoUpdateServer() { }

        /// <summary>
        /// The array is serialized whole into a single reply, so a large file is held in memory on
        /// both ends.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual byte[] DownloadFile(string fileName, bool zipTrans) { return null; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual byte[] ReadFile(string fileName) { return null; }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual UpdateFileInfoCollection GetFileInfoCollection() { return null; }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetMarshalObjectUrl() { return null; }

    }
    /// <summary>
    /// Marked Serializable so remoting copies the list to the client by value. Each UpdateFileInfo
    /// it holds must be serializable too.
    /// </summary>
    [Serializable]
    public class UpdateFileInfoCollection : System.Collections.Generic.List<UpdateFileInfo> { }
}
