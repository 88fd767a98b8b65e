/*
 * Holds a file name and a file version as plain string properties. Each of its four methods throws
 * a plain Exception with the same message, whatever its arguments.
 */
using System;

namespace SelbeDor
{
    /// <summary>
    /// Update file Info
    /// </summary>
    public class UpdateFileInfo_DELETE
    {
        public const string SummaryFileName = "updatesummary.xml";

        private string _fileName;
        private string _fileVersion;

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
        /// <summary>
        /// 文件版本
        /// </summary>
        public string FileVersion
        {
            get { return _fileVersion; }
            set { _fileVersion = value; }
        }

        /// <summary>
        /// Nothing is read from the url and no instance is built; a caller gets only the exception.
        /// </summary>
        public static UpdateFileInfo_DELETE ReadFromUrl(string url)
        {
            throw (new Exception("This method is abrogated."));
        }

        public static UpdateFileInfo_DELETE LoadFromFile(string fileName)
        {
            throw (new Exception("This method is abrogated."));
        }

        public static string GetSummaryFileName(string url, string webRoot)
        {
            throw (new Exception("This method is abrogated."));
        }

        public void SaveToDisk(string fileName)
        {
            throw (new Exception("This method is abrogated."));
        }
    }
}
