/*
 * A fixed dialog that lists blacklisted users from CenterDb, with fields to add one and a button
 * to remove the selected ones. CenterDb must be set before the form loads, since Load fills the
 * list from it. Each list row keeps its BlackUser in Tag, so removal hands the database the object
 * the row was built from. Adding writes to the database before the list changes.
 */
using log4net;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AliBee
{
    public class FormBlackUserManager : Form
    {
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

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.groupBox1 = new GroupBox();
            this.lvBlackUser = new SelbeDor.UI.SortListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.tbWangWangId = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.tbMemo = new TextBox();
            this.iAdd = new Button();
            this.iRemove = new Button();
            this.imageList1 = new ImageList(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // lvBlackUser
            this.columnHeader1.Text = "旺旺号";
            this.columnHeader1.Width = 150;
            this.columnHeader2.Text = "备注";
            this.columnHeader2.Width = 220;
            this.lvBlackUser.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
            this.lvBlackUser.SetBounds(12, 12, 400, 260);
            this.lvBlackUser.SmallImageList = this.imageList1;
            // groupBox1
            this.label1.Text = "旺旺号";
            this.label1.SetBounds(10, 24, 50, 20);
            this.tbWangWangId.SetBounds(64, 21, 120, 22);
            this.label2.Text = "备注";
            this.label2.SetBounds(190, 24, 40, 20);
            this.tbMemo.SetBounds(232, 21, 156, 22);
            this.iAdd.Text = "添加";
            this.iAdd.SetBounds(232, 50, 75, 24);
            this.iAdd.Click += new EventHandler(this.iAdd_Click);
            this.iRemove.Text = "删除";
            this.iRemove.SetBounds(313, 50, 75, 24);
            this.iRemove.Click += new EventHandler(this.iRemove_Click);
            this.groupBox1.Controls.AddRange(new Control[] { this.label1, this.tbWangWangId, this.label2, this.tbMemo, this.iAdd, this.iRemove });
            this.groupBox1.Text = "黑名单用户";
            this.groupBox1.SetBounds(12, 280, 400, 84);
            // FormBlackUserManager
            this.ClientSize = new System.Drawing.Size(424, 376);
            this.Controls.Add(this.lvBlackUser);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "黑名单管理";
            this.Load += new EventHandler(this.FormBlackUserManager_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        public CenterDatabase CenterDb
        {
            get
            {
                return _centerDb;
            }
            set
            {
                _centerDb = value;
            }
        }

        public FormBlackUserManager()
        {
            InitializeComponent();
        }

        private void FormBlackUserManager_Load(object sender, EventArgs e)
        {
            // A null CenterDb makes loading throw NullReferenceException.
            InsertBlackUserRange(CenterDb.GetBlackUsers());
        }

        private void iAdd_Click(object sender, EventArgs e)
        {
            string id = tbWangWangId.Text.Trim();
            // A blank or whitespace-only id does nothing; the memo may be empty.
            if (id.Length == 0)
                return;
            var user = new BlackUser { WangWangId = id, Memo = tbMemo.Text.Trim() };
            CenterDb.AddBlackUser(user);
            // Any row already showing this id is taken out, so the id appears only once after the
            // new row is added.
            foreach (ListViewItem item in lvBlackUser.Items)
            {
                if (item.Text == id)
                    item.Remove();
            }
            InsertBlackUser(user);
            tbWangWangId.Clear();
            tbMemo.Clear();
        }

        private void iRemove_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvBlackUser.SelectedItems)
            {
                // Each selected row's BlackUser leaves the database before its row leaves the
                // list.
                CenterDb.RemoveBlackUser((BlackUser)item.Tag);
                item.Remove();
            }
        }

        protected void InsertBlackUser(BlackUser user)
        {
            lvBlackUser.Items.Add(BuildListViewItemFromBlackUser(user));
        }

        protected void InsertBlackUserRange(BlackUserCollection userList)
        {
            foreach (var user in userList)
                InsertBlackUser(user);
        }

        private ListViewItem BuildListViewItemFromBlackUser(BlackUser user)
        {
            var item = new ListViewItem(new[] { user.WangWangId, user.Memo });
            // Tag carries the user so that iRemove_Click can pass it back.
            item.Tag = user;
            return item;
        }
    }
}
