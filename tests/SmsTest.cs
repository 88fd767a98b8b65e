using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NUnit.Framework;
using SelbeDor.MarketingPlatform.SMS.Data;
using SelbeDor.MarketingPlatform.SMS.Ui;

namespace AliBee.Tests
{
    [TestFixture, RequiresSTA]
    public class SmsTest
    {

        /// <summary>
        /// Uses reflection so that non-public handlers can be invoked. A name that does not resolve
        /// makes GetMethod return null, so the call throws instead of silently doing nothing.
        /// </summary>
        private static void Call(object owner, string name, params object[] args)
        {
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        private static TreeView Tree(FormMain form)
        {
            return TestSetup.Field<TreeView>(form.ContactorGroupView, "groupTreeView");
        }

        private static TreeNode GroupNode(FormMain form, string name)
        {
            // Looks only at top-level nodes and returns the first match by text, or null if none
            // exists. Contacts of the default group also sit at this level.
            return Tree(form).Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == name);
        }

        [SetUp]
        public void SetUp()
        {
            // Each test starts without a store, so groups and contacts from one test never leak
            // into another.
            if (File.Exists(AliBeeGlobal.SmsDbFileName))
                File.Delete(AliBeeGlobal.SmsDbFileName);
        }

        /// <summary>
        /// Imports the lines (GBK) into the group through the import form that the SMS page opens.
        /// </summary>
        private static void Import(FormMain form, string group, params string[] lines)
        {
            string file = Path.Combine(TestSetup.Dir, "contacts.txt");
            File.WriteAllLines(file, lines, Encoding.GetEncoding(936));
            using (var import = form.CreateImportForm())
            {
                import.Show();
                TestSetup.Field<TextBox>(import, "tbImportFile").Text = file;
                TestSetup.Field<ComboBox>(import, "cbbGroup").SelectedItem = group;
                var begin = TestSetup.Field<Button>(import, "biBeginImport");
                // PerformClick does nothing on a disabled button, and the button stays disabled
                // until a file and group are picked by the user.
                begin.Enabled = true;
                begin.PerformClick();
                import.Visible = false;
                var end = DateTime.Now.AddSeconds(30);
                while (!import.IsDisposed && DateTime.Now < end)
                    Application.DoEvents();
                Assert.IsTrue(import.IsDisposed, "the import did not end");
            }
            // Lets the main window process the tree updates that the import posted.
            Application.DoEvents();
        }

        [Test]
        public void StoreWithAPasswordKeepsGroupsContactsAndTasksByState()
        {
            string file = Path.Combine(TestSetup.Dir, "store.db");
            var db = new SqliteDbAccess(file, "pw");
            var contactors = new SMSContactorCollection(db);
            var group = new SMSContactorGroup("g1", "朋友");
            contactors.PutGroup(group);
            group.GroupName = "好友";
            // Putting a group whose id already exists updates it rather than adding a second one.
            contactors.PutGroup(group);
            Assert.AreEqual(1, contactors.GetAllGroup().Length);
            Assert.AreEqual("好友", contactors.GetAllGroup()[0].GroupName);

            Assert.AreEqual(2, contactors.PutRange(new[] {
                new SMSContactor { UserName = "甲", Mobile = "13800000001", GroupId = "g1" },
                new SMSContactor { UserName = "乙", Mobile = "13800000002" } }));
            // A contact whose mobile number already exists counts as 0 added, but its name
            // replaces the stored one.
            Assert.AreEqual(0, contactors.PutRange(new[] { new SMSContactor { UserName = "甲二", Mobile = "13800000001", GroupId = "g1" } }));
            Assert.AreEqual(2, contactors.Count);
            Assert.AreEqual("甲二", contactors.GetAllByGroup(group)[0].UserName);
            // A contact stored without a group id falls into the default group.
            Assert.AreEqual(SMSContactorGroup.TheDefaultGroupId, contactors.GetAll().First(c => c.UserName == "乙").GroupId);

            var waiting = new SMSTaskCollection(db, new[] { SMSTaskState.Waiting });
            var done = new SMSTaskCollection(db, new[] { SMSTaskState.Success, SMSTaskState.Failure });
            waiting.Put(new SMSTask { TaskId = "t1", SMSTaskName = "甲", ToMobiles = "13800000001", CurrentState = SMSTask.TaskState.Wait });
            // A task in the Complete state belongs to the done collection, not the waiting one,
            // and its done time must round-trip exactly.
            waiting.Put(new SMSTask { TaskId = "t2", SMSTaskName = "乙", ToMobiles = "13800000002", CurrentState = SMSTask.TaskState.Complete, DoneTime = new DateTime(2026, 5, 1, 8, 30, 0) });
            Assert.AreEqual(new[] { "t1" }, waiting.GetAll().Select(t => t.TaskId).ToArray());
            Assert.AreEqual(new DateTime(2026, 5, 1, 8, 30, 0), done.Get("t2").DoneTime);

            // Without the password the file cannot be read as plain SQLite, which shows the store
            // is encrypted.
            using (var plain = new SQLiteConnection("Data Source=" + file))
            {
                plain.Open();
                Assert.Throws<SQLiteException>(() => new SQLiteCommand("SELECT COUNT(*) FROM tbSMSStore", plain).ExecuteScalar());
            }
        }

        [Test]
        public void ImportedContactsShowInTheirGroupAndSurviveARestart()
        {
            var form = Program.CreateMainWindow();
            form.Show();
            form.AddContactorGroup("客户");
            // Full-width digits are normalised to ASCII, the line without a mobile number is
            // skipped, and a trailing third field does not reject a line.
            Import(form, "客户", "张三 13800000001", "李四 １３８００００００02 北京", "坏行", "王五 13800000003");
            var node = GroupNode(form, "客户");
            Assert.IsNotNull(node);
            CollectionAssert.AreEqual(new[] { "张三", "李四", "王五" }, node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            Assert.AreEqual("13800000002", ((SMSContactor)node.Nodes[1].Tag).Mobile);
            form.Close();

            // A fresh window reads only what was written to the store file.
            form = Program.CreateMainWindow();
            form.Show();
            Assert.AreEqual(3, GroupNode(form, "客户").Nodes.Count);
            form.Close();
        }

        [Test]
        public void GroupsAreRenamedAndRemovedAndContactsRemoved()
        {
            var form = Program.CreateMainWindow();
            form.Show();
            form.AddContactorGroup("甲组");
            form.AddContactorGroup("乙组");
            Import(form, "甲组", "张三 13800000001", "李四 13800000002");
            Import(form, "乙组", "王五 13800000003");

            var tree = Tree(form);
            var node = GroupNode(form, "甲组");
            // Label editing cannot be driven from a test, so the private after-edit handler is
            // called with the new text.
            Call(form.ContactorGroupView, "groupTreeView_AfterLabelEdit", tree, new NodeLabelEditEventArgs(node, "新甲组"));
            Assert.IsTrue(form.Contactors.GetAllGroup().Any(g => g.GroupName == "新甲组"));

            tree.SelectedNode = GroupNode(form, "乙组");
            // Removing a group moves its contacts to the default group instead of deleting them.
            form.ContactorGroupView.miRemoveGroup_Click(null, EventArgs.Empty);
            Assert.IsFalse(form.Contactors.GetAllGroup().Any(g => g.GroupName == "乙组"));
            Assert.IsNull(GroupNode(form, "乙组"));
            Assert.AreEqual("王五", GroupNode(form, "未分组").Nodes[0].Text);

            tree.SelectedNode = GroupNode(form, "新甲组");
            // With a group node selected, its contacts are removed. That drops the count from 3 to
            // 1, and the emptied group node disappears.
            form.ContactorGroupView.miRemoveContactor_Click(null, EventArgs.Empty);
            Assert.AreEqual(1, form.Contactors.Count);
            Assert.IsNull(GroupNode(form, "新甲组"));
            form.Close();
        }

        [Test]
        public void TasksMadeForAGroupWaitInTheListAndTheStore()
        {
            var form = Program.CreateMainWindow();
            form.Show();
            form.AddContactorGroup("客户");
            Import(form, "客户", "张三 13800000001", "李四 13800000002");
            TestSetup.Field<TextBox>(form, "tbSmsContent").Text = "新品上市";
            Tree(form).SelectedNode = GroupNode(form, "客户");
            form.ContactorGroupView.miCreateTask_Click(null, EventArgs.Empty);

            var waitList = TestSetup.Field<ListView>(form.SmsTaskPanel, "waitTaskListView");
            Assert.AreEqual(2, waitList.Items.Count);
            // Column 1 of the wait list shows the mobile number and column 2 the content.
            Assert.AreEqual("13800000001", waitList.Items[0].SubItems[1].Text);
            Assert.AreEqual("新品上市", waitList.Items[0].SubItems[2].Text);
            form.Close();

            form = Program.CreateMainWindow();
            form.Show();
            Assert.AreEqual(2, TestSetup.Field<ListView>(form.SmsTaskPanel, "waitTaskListView").Items.Count);
            // The created tasks are persisted as Waiting, so they reload after a restart.
            Assert.IsTrue(form.WaitTasks.GetAll().All(t => t.SMSContent == "新品上市" && t.CurrentState == SMSTaskState.Waiting));
            form.Close();
        }
            [Test]
        public void AStoredTableGainsTheColumnsItLacks()
        {
            var db = new SqliteDbAccess(Path.Combine(TestSetup.Dir, "alter.db"));
            db.CreateTable("tbNote", new[] { new DataColumn("Id", typeof(int)) });
            // "Note" stands in the table's name, "Id" is there already.
            db.AlterTable("tbNote", new[] { new DataColumn("Id", typeof(int)), new DataColumn("Note", typeof(string)) { MaxLength = 20 } });
            CollectionAssert.AreEqual(new[] { "Id", "Note" }, db.ExecuteWithDataTable("PRAGMA table_info(tbNote)").Rows.Cast<DataRow>().Select(r => r["name"]).ToArray());
        }

        [Test]
        public void AContactAtTheRootIsNoGroupAndAGroupComesWithItsContactsOnce()
        {
            var form = Program.CreateMainWindow();
            form.Show();
            var view = form.ContactorGroupView;
            // Contacts of the default group are placed at the root rather than under a group node.
            view.AddContactorRange(new[] { new SMSContactor { UserId = "u9", UserName = "赵六", Mobile = "13800000009" } },
                new SMSContactorGroup(SMSContactorGroup.TheDefaultGroupId, SMSContactorGroup.TheDefaultGroupName));
            var tree = Tree(form);
            tree.SelectedNode = GroupNode(form, "赵六");
            view.miCreateTask_Click(null, EventArgs.Empty);
            view.miEditGroup_Click(null, EventArgs.Empty);
            // With a root contact selected, there is no group to rename, so label editing stays
            // off.
            Assert.IsFalse(tree.LabelEdit, "no group to rename");

            var group = new SMSContactorGroup("g9", "新组");
            group.AddContactor(new SMSContactor { UserId = "a", UserName = "甲", Mobile = "13800000001" });
            group.AddContactor(new SMSContactor { UserId = "b", UserName = "乙", Mobile = "13800000002" });
            view.AddGroup(group);
            Assert.AreEqual(1, tree.Nodes.Cast<TreeNode>().Count(n => n.Text == "新组"));
            Assert.AreEqual(2, GroupNode(form, "新组").Nodes.Count);
            tree.SelectedNode = GroupNode(form, "新组");
            view.miCreateTask_Click(null, EventArgs.Empty);
            // Two tasks for the group's two contacts: the earlier create-task call on the root
            // contact added none.
            Assert.AreEqual(2, TestSetup.Field<ListView>(form.SmsTaskPanel, "waitTaskListView").Items.Count);
            form.Close();
        }
    }
}
