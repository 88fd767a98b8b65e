namespace AliBee
{
    /// <summary>
    /// 数据浏览器接口
    /// </summary>
    public interface IBrowseDatabase
    {
        /// <summary>
        /// 获取数据总数
        /// </summary>
        /// <returns></returns>
        int GetTotalCount();


        /// <summary>
        /// 获取列表从第1页开始
        /// </summary>
        /// <param name="page"></param>
        /// <param name="itemsOfEveryPage"></param>
        /// <returns></returns>
        CompanyInfoCollection GetListFormPage(int page, int itemsOfEveryPage);

    }
}
