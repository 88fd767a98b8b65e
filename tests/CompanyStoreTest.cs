using System;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace AliBee.Tests
{
    [TestFixture, RequiresSTA]
    public class CompanyStoreTest
    {
        private string _dir;
        private FormMain _form;

        [SetUp]
        public void SetUp()
        {
            // A temp folder of its own per test, deleted in TearDown.
            _dir = Path.Combine(Path.GetTempPath(), "alibee-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            _form = Program.CreateMainWindow();
            _form.Show();
        }

        [TearDown]
        public void TearDown()
        {
            // Closing and disposing first lets the window release the database file before the
            // folder is deleted.
            _form.Close();
            _form.Dispose();
            Directory.Delete(_dir, true);
        }

        private string DbFile(string name)
        {
            return Path.Combine(_dir, name);
        }

        internal static CompanyInfo Company(string id, string name)
        {
            return new CompanyInfo { Id = id, CompanyName = name, Contactor = "张三", Mobile = "013800000000", AlibabaUrl = "http://" + id + ".example/" };
        }

        private static void AddCompanies(CompanyDatabase db, int count)
        {
            bool exists;
            for (int i = 0; i < count; i++)
                db.Insert(Company("id" + i.ToString("000"), "公司" + i), out exists);
        }

        [Test]
        public void CompaniesShowPageByPageAndSortByColumn()
        {
            _form.OpenDatabase(DbFile("a.db"));
            AddCompanies(_form.DbConn, 130);
            _form.ShowPage(1);
            // 130 rows with 30 on page 2 means 100 rows per page.
            Assert.AreEqual(FormMain.ItemsOfEveryPage, _form.CompanyList.Items.Count);
            _form.ShowPage(2);
            Assert.AreEqual(2, _form.Page);
            Assert.AreEqual(30, _form.CompanyList.Items.Count);
            _form.ShowPage(3);
            // A page past the end keeps the last page, 2.
            Assert.AreEqual(2, _form.Page);

            // OnColumnClick is protected, so a header click is raised by reflection.
            var click = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic);
            click.Invoke(_form.CompanyList, new object[] { new ColumnClickEventArgs(0) });
            // Sorting works on the shown page, id100 to id129: the first click puts id100 first,
            // the second puts id129 first.
            Assert.AreEqual("id100", _form.CompanyList.Items[0].Text);
            click.Invoke(_form.CompanyList, new object[] { new ColumnClickEventArgs(0) });
            Assert.AreEqual("id129", _form.CompanyList.Items[0].Text);
            Assert.AreEqual("013800000000", _form.CompanyList.Items[0].SubItems[5].Text);
        }

        [Test]
        public void InsertFlagsADuplicateIdAndKeepsTheFirst()
        {
            _form.OpenDatabase(DbFile("a.db"));
            bool exists;
            _form.DbConn.Insert(Company("x1", "甲"), out exists);
            Assert.IsFalse(exists);
            // A second insert with the same id sets exists and keeps the first row's name.
            _form.DbConn.Insert(Company("x1", "乙"), out exists);
            Assert.IsTrue(exists);
            Assert.AreEqual(1, _form.DbConn.GetTotalCount());
            Assert.AreEqual("甲", _form.DbConn.GetAllList()[0].CompanyName);
        }

        [Test]
        public void TheFileHasAPasswordAndSurvivesReopening()
        {
            string file = DbFile("a.db");
            _form.OpenDatabase(file);
            AddCompanies(_form.DbConn, 3);
            _form.DbConn.Close();
            // A connection without the password cannot read the table.
            using (var plain = new SQLiteConnection("Data Source=" + file))
            {
                plain.Open();
                var cmd = new SQLiteCommand("SELECT COUNT(*) FROM tbCompany", plain);
                Assert.Throws<SQLiteException>(() => cmd.ExecuteScalar());
            }
            _form.OpenDatabase(file);
            Assert.AreEqual(3, _form.DbConn.GetTotalCount());
        }

        [Test]
        public void OpeningAnOlderFileAddsTheMissingColumns()
        {
            string file = DbFile("old.db");
            // Builds an older file by hand, with only two columns and the default password.
            using (var conn = new SQLiteConnection("Data Source=" + file + ";Password=" + Database.DefaultPasswd))
            {
                conn.Open();
                new SQLiteCommand("CREATE TABLE tbCompany (cid TEXT(64), cpname TEXT(255)); INSERT INTO tbCompany VALUES ('o1', '旧公司')", conn).ExecuteNonQuery();
            }
            _form.OpenDatabase(file);
            bool exists;
            var info = Company("n1", "新公司");
            info.BrandName = "牌子";
            _form.DbConn.Insert(info, out exists);
            var list = _form.DbConn.GetAllList();
            Assert.AreEqual(2, list.Count);
            // The new row comes second and keeps a column the old table lacked.
            Assert.AreEqual("牌子", list[1].BrandName);
        }

        [Test]
        public void FilterMakesANewTableAndDropsTheLastOne()
        {
            _form.OpenDatabase(DbFile("a.db"));
            AddCompanies(_form.DbConn, 20);
            // 'id01%' matches id010 to id019: 10 rows.
            _form.Filte("cid LIKE 'id01%'");
            Assert.AreEqual(10, _form.CompanyList.Items.Count);
            string first = _form.DbConn.FilteTable_CreateNew("cid = 'id003'", null);
            string second = _form.DbConn.FilteTable_CreateNew("cid = 'id004'", first);
            // Passing the previous table drops it when the new one is made.
            Assert.IsFalse(_form.DbConn.TableExists(first));
            Assert.AreEqual(1, _form.DbConn.FilteTable_GetTotalCount(second));
            // An empty filter shows all 20 again.
            _form.Filte("");
            Assert.AreEqual(20, _form.CompanyList.Items.Count);
        }

        [Test]
        public void MarketingTaskKeepsEachCompanysRecordPerChannel()
        {
            _form.OpenDatabase(DbFile("a.db"));
            AddCompanies(_form.DbConn, 5);
            // 5 companies minus id004 leaves 4 in the task.
            _form.Filte("cid <> 'id004'");
            var task = _form.AddMarkingTask("春季推广");
            Assert.AreEqual(1, _form.TaskList.Items.Count);
            Assert.AreEqual("4", _form.TaskList.Items[0].SubItems[2].Text);

            var info = Company("id001", "公司1");
            info.SmsMarkingProcesses.Add(new MarkingProcess { Time = new DateTime(2026, 3, 1), Content = "短信一" });
            info.SmsMarkingProcesses.Add(new MarkingProcess { Time = new DateTime(2026, 3, 2), Content = "短信二" });
            info.MailMarkingProcesses.Add(new MarkingProcess { Time = new DateTime(2026, 3, 3), Content = "邮件" });
            _form.DbConn.UpdateMarkingMissionData(info, task.MissionTableName);

            _form.ShowMarkingTask(task);
            Assert.AreEqual(4, _form.CompanyList.Items.Count);
            ListViewItem row = null;
            foreach (ListViewItem item in _form.CompanyList.Items)
                if (item.Text == "id001")
                    row = item;
            // Columns 20, 22 and 23 hold the SMS count, the SMS contents each followed by "/", and
            // the mail count.
            Assert.AreEqual("2", row.SubItems[20].Text);
            Assert.AreEqual("短信一/短信二/", row.SubItems[22].Text);
            Assert.AreEqual("1", row.SubItems[23].Text);
            Assert.AreEqual("0", row.SubItems[17].Text);

            task.DoneCount = 1;
            _form.DbConn.UpdateMarkingTask(task);
            Assert.AreEqual(1, _form.DbConn.GetMarkingTaskDoneCount("春季推广"));
            // Removing a task also drops its mission table.
            _form.RemoveMarkingTask(task);
            Assert.AreEqual(0, _form.TaskList.Items.Count);
            Assert.IsFalse(_form.DbConn.TableExists(task.MissionTableName));
        }

        [Test]
        public void RemovingTheShownTaskTurnsTheListBackToTheCompanies()
        {
            _form.OpenDatabase(DbFile("a.db"));
            AddCompanies(_form.DbConn, 3);
            _form.Filte("cid = 'id001'");
            _form.AddMarkingTask("任务");
            var tasks = TestSetup.Field<TabPage>(_form, "tpTask");
            // Each button is clicked with its tab selected, as a user would.
            _form.Screens.SelectedTab = tasks;
            _form.TaskList.Items[0].Selected = true;
            TestSetup.Field<Button>(_form, "iShowTask").PerformClick();
            // Showing a task moves the view off the task tab.
            Assert.AreNotEqual(tasks, _form.Screens.SelectedTab);
            _form.Screens.SelectedTab = tasks;
            TestSetup.Field<Button>(_form, "iRemoveTask").PerformClick();
            _form.Screens.SelectedTab = TestSetup.Field<TabPage>(_form, "tpCompany");
            TestSetup.Field<Button>(_form, "iNextPage").PerformClick();
            // All three companies come back, not the one the removed task held.
            Assert.AreEqual(3, _form.CompanyList.Items.Count);
        }

        [Test]
        public void OpenWebsiteHandsTheAddressToTheDesktopsOpener()
        {
            string bin = Path.Combine(_dir, "bin"), opened = Path.Combine(_dir, "opened");
            Directory.CreateDirectory(bin);
            // A fake xdg-open earlier on PATH writes its first argument to a file. This needs a
            // Unix shell and chmod.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > '" + opened + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Prepended with Unix's ':' separator so the fake is found first.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                _form.OpenDatabase(DbFile("a.db"));
                AddCompanies(_form.DbConn, 1);
                _form.ShowPage(1);
                _form.CompanyList.Items[0].Selected = true;
                TestSetup.Field<ToolStripMenuItem>(_form, "miOpenWebsite").PerformClick();
                // The opener runs on its own, so the test polls up to 50 × 100 ms = 5 s.
                for (int i = 0; i < 50 && !File.Exists(opened); i++)
                    System.Threading.Thread.Sleep(100);
                Assert.AreEqual("http://id000.example/", File.ReadAllText(opened).Trim());
            }
            finally
            {
                // PATH is restored even when the test fails.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Test]
        public void MergeAddsOnlyTheCompaniesTheTargetLacks()
        {
            string other = DbFile("b.db");
            var src = Database.GetDBConnByMdbFile(other, Database.DefaultPasswd);
            src.Open();
            AddCompanies(src, 8);
            src.Close();
            _form.OpenDatabase(DbFile("a.db"));
            AddCompanies(_form.DbConn, 5);
            _form.MergeDatabases(new[] { other });
            // The source holds id000 to id007 and the target id000 to id004, so 3 are added for a
            // total of 8.
            Assert.AreEqual(8, _form.DbConn.GetTotalCount());
            Assert.AreEqual(8, _form.CompanyList.Items.Count);
        }
    }
}
