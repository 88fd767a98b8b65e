/*
 * Sorts rows by the whole number in the SortInfo column instead of by its text, and keeps the base
 * class's flip for descending order.
 */
namespace SelbeDor.UI
{
    public class ListViewItemComparerByInt : ListViewItemComparer
    {
        #region Public Methods (1) 

        /// <summary>
        /// By the column's numbers; text that is no number counts as 0.
        /// </summary>
        public override int Compare(object x, object y)
        {
            int result = GetSubItemInt(x).CompareTo(GetSubItemInt(y));
            return SortInfo.Order == System.Windows.Forms.SortOrder.Descending ? -result : result;
        }

        #endregion Public Methods 

        #region Private Methods (1) 

        private int GetSubItemInt(object obj)
        {
            var item = (System.Windows.Forms.ListViewItem)obj;
            int value;
            // A missing cell, and text that int.TryParse rejects such as "abc" or "1.5", both
            // count as 0, so these rows tie with a real "0".
            return SortInfo.ColumnIndex < item.SubItems.Count && int.TryParse(item.SubItems[SortInfo.ColumnIndex].Text, out value) ? value : 0;
        }

        #endregion Private Methods 
    }
}
