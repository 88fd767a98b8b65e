namespace SelbeDor.UI
{
    public class ListViewItemComparerByInt : ListViewItemComparer
    {
        #region Public Methods (1) 

        public override int Compare(object x, object y)
        {
            // Returns zero for every pair, the same as the base comparer.
            return 0;
        }

        #endregion Public Methods 

        #region Private Methods (1) 

        private int GetSubItemInt(object obj)
        {
            return 0;
        }

        #endregion Private Methods 
    }
}
