namespace AliBee
{
    /// <summary>
    /// 导出数据接口
    /// </summary>
    interface IOutputDataWriter
    {
        string FileName { get; set; }

        void Open();

        /// <summary>
        /// Writes a whole CompanyInfoCollection in one call.
        /// </summary>
        void WriteRange(CompanyInfoCollection infoList);

        void Close();
    }
}
