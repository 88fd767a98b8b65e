/*
 * A docked list that shows work-process messages in three columns: state, time and text. Each row
 * keeps its message in Tag, which UpdateMessage uses to find and rebuild that row. The two Show
 * properties and AdjustMessageColumnWidth change the columns after they are built.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SelbeDor.UI
{
    public class WorkProcessMessageListPanel : System.Windows.Forms.UserControl
    {
        #region Private Fields (7) 

        /// <summary>
        /// Holds the image list, and Dispose releases it together with the control.
        /// </summary>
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

        /// <summary>
        /// Sets the column widths to 70, 130 and 500 and gives the list the image list. No images
        /// are added to that list here.
        /// </summary>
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

        /// <summary>
        /// The subitems are added in the order of the column headers, so index 1 holds the time and
        /// index 2 holds the text.
        /// </summary>
        private static ListViewItem BuildListViewItem(WorkProcessMessage message) 
        {
            ListViewItem item = new ListViewItem(message.State.ToString());
            // A message that happened at 9:05:03 on the 7th of March 2021 shows as "2021-03-07
            // 09:05:03".
            item.SubItems.Add(message.HappenTime.ToString("yyyy-MM-dd HH:mm:ss"));
            item.SubItems.Add(message.Message);
            item.Tag = message;
            return item;
        }

        #endregion Private Methods 

        #region Public Properties (2) 

        /// <summary>
        /// Whether the list shows its column headers.
        /// </summary>
        public bool ShowHeader 
        {
            get 
            {
                return lvMessage.HeaderStyle != ColumnHeaderStyle.None;
            }
            set 
            {
                // A shown header can be clicked.
                lvMessage.HeaderStyle = value ? ColumnHeaderStyle.Clickable : ColumnHeaderStyle.None;
            }
        }

        /// <summary>
        /// Whether the time column is shown (a hidden one has no width).
        /// </summary>
        public bool ShowTimeColumn 
        {
            get 
            {
                return _showTimeColumn;
            }
            set 
            {
                _showTimeColumn = value;
                // A width of 0 hides the column. Showing it again always sets the width to 130,
                // not to any earlier width.
                colTime.Width = value ? 130 : 0;
            }
        }

        #endregion Public Properties 

        #region Public Constructors (1) 

        public WorkProcessMessageListPanel()
        {
            InitializeComponent();
            // The field is set directly, because InitializeComponent has already made the time
            // column 130 wide.
            _showTimeColumn = true;
        }

        #endregion Public Constructors 

        #region Public Methods (3) 

        /// <summary>
        /// The message column takes the width that the other columns leave.
        /// </summary>
        public void AdjustMessageColumnWidth()
        {
            // In a list 800 wide, the message column gets 800 - 70 - 130 = 600. If the other two
            // columns are wider than the list, Max keeps the width at 0.
            colMessage.Width = System.Math.Max(0, lvMessage.ClientSize.Width - colState.Width - colTime.Width);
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

        /// <summary>
        /// Shows the message's current state, time and text in its row.
        /// </summary>
        public void UpdateMessage(WorkProcessMessage message)
        {
            // Tag is matched by reference, so only the same message object qualifies. Every row
            // holding it is rebuilt in place at its position, and a message that is not listed
            // changes nothing.
            for (int i = 0; i < lvMessage.Items.Count; i++)
            {
                if (lvMessage.Items[i].Tag == message)
                    lvMessage.Items[i] = BuildListViewItem(message);
            }
        }

        #endregion Public Methods 
    }
}
