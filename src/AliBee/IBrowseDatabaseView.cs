/*
 * Defines how company records are shown: added singly or in batches, or all cleared.
 */
namespace AliBee
{
    /// <summary>
    /// 视图
    /// </summary>
    public interface IBrowseDatabaseView
    {
        void InsertRange(CompanyInfoCollection infoList);

        void Insert(CompanyInfo info);

        void ClearItems();

        int MaxLines { set; get; }
    }
}
