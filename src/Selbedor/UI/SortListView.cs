using System.Windows.Forms;

namespace SelbeDor.UI
{
    /// <summary>
    /// Details ListView that sorts by the clicked column, ascending then descending at each click.
    /// Owner drawing, where a subclass turns it on, draws the default look.
    /// </summary>
    public class SortListView : ListView
    {
        private readonly ListViewColumnSortInfo _sortInfo = new ListViewColumnSortInfo();

        public SortListView()
        {
            View = View.Details;
            FullRowSelect = true;
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            base.OnColumnClick(e);
            _sortInfo.Order = _sortInfo.ColumnIndex == e.Column ? ListViewColumnSortInfo.ChangeSortOrder(_sortInfo.Order) : SortOrder.Ascending;
            _sortInfo.ColumnIndex = e.Column;
            ListViewItemSorter = new ListViewItemComparer(_sortInfo);
            Sort();
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawSubItem(e);
        }
    }
}
