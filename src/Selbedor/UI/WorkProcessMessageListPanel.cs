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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Protected Methods 

        #region Private Methods (2) 

        private void InitializeComponent()
        {
            this.components = new Container();
            this.lvMessage = new SortListView();
            this.colState = new ColumnHeader();
            this.colTime = new ColumnHeader();
            this.colMessage = new ColumnHeader();
            this.imageList1 = new ImageList(this.components);
            this.SuspendLayout();
            // 
            // lvMessage
            // 
            this.colState.Text = "状态";
            this.colState.Width = 70;
            this.colTime.Text = "时间";
            this.colTime.Width = 130;
            this.colMessage.Text = "信息";
            this.colMessage.Width = 500;
            this.lvMessage.Columns.AddRange(new ColumnHeader[] { this.colState, this.colTime, this.colMessage });
            this.lvMessage.Dock = DockStyle.Fill;
            this.lvMessage.SmallImageList = this.imageList1;
            // 
            // WorkProcessMessageListPanel
            // 
            this.Controls.Add(this.lvMessage);
            this.Name = "WorkProcessMessageListPanel";
            this.ResumeLayout(false);
        }

        private static ListViewItem BuildListViewItem(WorkProcessMessage message) 
        {
            ListViewItem item = new ListViewItem(message.State.ToString());
            item.SubItems.Add(message.HappenTime.ToString("yyyy-MM-dd HH:mm:ss"));
            item.SubItems.Add(message.Message);
            item.Tag = message;
            return item;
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
            InitializeComponent();
        }

        #endregion Public Constructors 

        #region Public Methods (3) 

        public void AdjustMessageColumnWidth()
        {
        }

        /// <summary>
        /// Lists the message last; a null message is passed over.
        /// </summary>
        public void AddMessage(WorkProcessMessage message)
        {
            if (message == null)
                return;
            lvMessage.Items.Add(BuildListViewItem(message));
        }

        public void UpdateMessage(WorkProcessMessage message)
        {
        }

        #endregion Public Methods 
    }
}
