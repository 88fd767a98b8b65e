namespace AliBee
{
    /// <summary>
    /// 导出数据接口
    /// </summary>
    interface IOutputDataWriter
    {
        string FileName { get; set; }

        /// <summary>
        /// The database whose current table is written.
        /// </summary>
        CompanyDatabase OwnDataBase { get; set; }

        string SourceDbFilePath { get; set; }

        string OutputDirPath { get; set; }

        bool EnableSplite { get; set; }

        int MaxSpliteCount { get; set; }

        int StartIndex { get; set; }

        /// <summary>
        /// Writes the current table of OwnDataBase into OutputDirPath: one file, or files of
        /// MaxSpliteCount records each when EnableSplite is set.
        /// </summary>
        void StartingWriteProcess();

        void Open();

        /// <summary>
        /// Writes a whole CompanyInfoCollection in one call.
        /// </summary>
        void WriteRange(CompanyInfoCollection infoList);

        void Close();
    }
}
