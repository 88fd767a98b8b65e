using System.ComponentModel;
using System.Windows.Forms;

namespace SelbeDor.UI
{
    /// <summary>
    /// Lists progress messages in lvMessage, with a state icon, a time column and a message column.
    /// </summary>
    public class WorkProcessMessageListPanel : System.Windows.Forms.UserControl
    {
        #region Private Fields (7) 

        private IContainer components;
        private SortListView lvMessage;
        private ColumnHeader colState;
        private ColumnHeader colTime;
        private ColumnHeader colMessage;
        private ImageList imageList1;
        private bool _showTimeColumn;

        #endregion Private Fields 

        #region Protected Methods (1) 

        protected override void Dispose(bool disposing)
        {
        }

        #endregion Protected Methods 

        #region Private Methods (2) 

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Returns null for every message, so there is never an item to insert.
        /// </summary>
        private static ListViewItem BuildListViewItem(WorkProcessMessage message) 
        {
            return null;
        }

        #endregion Private Methods 

        #region Public Properties (2) 

        /// <summary>
        /// Always reads as true; any assigned value is discarded.
        /// </summary>
        public bool ShowHeader 
        {
            get 
            {
                return true;
            }
            set 
            {
            }
        }

        /// <summary>
        /// Reads as true whatever was assigned, so the time column is always reported shown.
        /// </summary>
        public bool ShowTimeColumn 
        {
            get 
            {
                return true;
            }
            set 
            {
            }
        }

        #endregion Public Properties 

        #region Public Constructors (1) 

        public WorkProcessMessageListPanel()
        {
        }

        #endregion Public Constructors 

        #region Public Methods (3) 

        public void AdjustMessageColumnWidth()
        {
        }

        /// <summary>
        /// The body is empty, so the list is left unchanged.
        /// </summary>
        public void AddMessage(WorkProcessMessage message)
        {
        }

        public void UpdateMessage(WorkProcessMessage message)
        {
        }

        #endregion Public Methods 
    }
}
