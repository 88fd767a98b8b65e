/*
 * Records how one ListView column is sorted, as a SortOrder and a column index, which start as
 * SortOrder.None and -1 until set through the properties or the second constructor. The static
 * ChangeSortOrder works apart from any instance: it only maps a given order to the next one, so a
 * caller stores its result into Order itself.
 */
using System.Windows.Forms;

namespace SelbeDor.UI
{
    /// <summary>
    /// ListView列排序信息类
    /// </summary>
    public class ListViewColumnSortInfo
    {
        #region 字段和属性
     
        /// <summary>
        /// 列顺序.
        /// </summary>
        private SortOrder _order = SortOrder.None;
        /// <summary>
        /// 列顺序.
        /// </summary>
        public SortOrder Order
        {
            get { return _order; }
            set { _order = value; }
        }


        /// <summary>
        /// 列索引.
        /// </summary>
        private int _columnIndex = -1;
        /// <summary>
        /// 列索引.
        /// </summary>
        public int ColumnIndex
        {
            get { return _columnIndex; }
            set { _columnIndex = value; }
        }  
        #endregion

        #region 构造方法

        /// <summary>
        /// 构造方法.
        /// </summary>
        public ListViewColumnSortInfo() { }

        /// <summary>
        /// 构造方法.
        /// </summary>
        /// <param name="order">列顺序</param>
        /// <param name="colIndex">列索引</param>
        public ListViewColumnSortInfo(SortOrder order, int colIndex)
        {
            _order = order;
            _columnIndex = colIndex;
        }
        #endregion
        
        /// <summary>
        /// 改变列排序状态.
        /// </summary>
        /// <param name="order">原始排序顺序.</param>
        /// <returns>返回原始排序顺序的下一个排序顺序.</returns>
        public static SortOrder ChangeSortOrder(SortOrder order)
        {
            SortOrder retOrder;
            switch (order)
            {
                // None and Descending both lead to Ascending, so from None repeated calls give
                // Ascending, Descending, Ascending, and never return None.
                case SortOrder.None:
                    retOrder = SortOrder.Ascending; 
                    break;
                case SortOrder.Ascending:
                    retOrder = SortOrder.Descending;
                    break;
                case SortOrder.Descending:
                    retOrder = SortOrder.Ascending;
                    break;
                // Only a value outside the three named members reaches here, and it maps to None.
                default:
                    retOrder = SortOrder.None;
                    break;
            }

            return retOrder;
        }
    }
}
