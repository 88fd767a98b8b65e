using log4net;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AliBee
{
    /// <summary>
    /// Form for the contact blacklist. The database comes in through the public CenterDb property,
    /// not from the constructor.
    /// </summary>
    public class FormBlackUserManager : Form
    {
        /// <summary>
        /// Starts null. The designer container for non-visual parts such as imageList1.
        /// </summary>
        private IContainer components = null;

        private GroupBox groupBox1;

        private SelbeDor.UI.SortListView lvBlackUser;

        private ColumnHeader columnHeader1;

        private ColumnHeader columnHeader2;

        private TextBox tbWangWangId;

        private Label label1;

        private Label label2;

        private TextBox tbMemo;

        private Button iAdd;

        private Button iRemove;

        private ImageList imageList1;

        private CenterDatabase _centerDb;

        /// <summary>
        /// disposing is true only when called through Dispose(), and false from the finalizer.
        /// Managed members like components may be released only when it is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

        }

        private void InitializeComponent()
        {
        }

        public CenterDatabase CenterDb
        {
            get
            {
                return null;
            }
            set
            {

            }
        }

        public FormBlackUserManager()
        {

        }

        private void FormBlackUserManager_Load(object sender, EventArgs e)
        {

        }

        private void iAdd_Click(object sender, EventArgs e)
        {

        }

        private void iRemove_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// InsertBlackUserRange takes a whole BlackUserCollection, so use it for batches rather
        /// than calling this once per user.
        /// </summary>
        protected void InsertBlackUser(BlackUser user)
        {

        }

        protected void InsertBlackUserRange(BlackUserCollection userList)
        {

        }

        private ListViewItem BuildListViewItemFromBlackUser(BlackUser user)
        {
            return null;
        }
    }
}
