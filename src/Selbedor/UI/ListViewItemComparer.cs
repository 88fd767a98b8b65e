/*
 * Sorts ListView rows by the text of one column, read through SortInfo: the texts are compared
 * with the current culture's rules, and the sign is flipped for a descending order. SortInfo must
 * be set, through the constructor or the property, before Compare runs, because both Compare and
 * the text lookup read it.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace SelbeDor.UI
{
    public class ListViewItemComparer : IComparer
    {
        #region Private Fields (1) 

        private ListViewColumnSortInfo _sortInfo;

        #endregion Private Fields 

        #region Public Properties (1) 

        public ListViewColumnSortInfo SortInfo
        {
            get
            {
                return _sortInfo;
            }
            set
            {
                _sortInfo = value;
            }
        }

        #endregion Public Properties 

        #region Public Constructors (2) 

        public ListViewItemComparer()
        {
        }

        public ListViewItemComparer(ListViewColumnSortInfo sortInfo)
        {
            _sortInfo = sortInfo;
        }

        #endregion Public Constructors 

        #region Public Methods (1) 

        /// <summary>
        /// Both arguments must be ListViewItems, or the cast throws. For the texts "b" and "a",
        /// string.Compare gives a positive value; a descending order turns it negative, so "b"
        /// sorts first.
        /// </summary>
        public virtual int Compare(Object x, Object y)
        {
            int result = string.Compare(GetSubItemText(x), GetSubItemText(y), StringComparison.CurrentCulture);
            return _sortInfo.Order == System.Windows.Forms.SortOrder.Descending ? -result : result;
        }

        #endregion Public Methods 

        #region Private Methods (1) 

        private string GetSubItemText(object obj)
        {
            var item = (System.Windows.Forms.ListViewItem)obj;
            // A row with fewer subitems than ColumnIndex + 1 counts as empty text, so it sorts
            // ahead of rows with text when the order is ascending.
            return _sortInfo.ColumnIndex < item.SubItems.Count ? item.SubItems[_sortInfo.ColumnIndex].Text : string.Empty;
        }

        #endregion Private Methods 
    }
}
