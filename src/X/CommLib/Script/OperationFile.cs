using System;
using System.IO;

namespace X.CommLib.Script
{
    /// <summary>
    /// A text file held open for reading.
    /// </summary>
    public class OperationFile : IDisposable
    {
        private readonly StreamReader _reader;

        /// <summary>
        /// The file opens here and stays open until Dispose; a missing path throws from the
        /// constructor.
        /// </summary>
        public OperationFile(string path)
        {
            _reader = new StreamReader(path);
        }

        /// <summary>
        /// Reads from the current position, so a second call returns only what is left.
        /// </summary>
        public string ReadAll()
        {
            return _reader.ReadToEnd();
        }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }
}
