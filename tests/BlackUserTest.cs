using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace AliBee.Tests
{
    /// <summary>
    /// The tests drive real forms, which need a single-threaded apartment.
    /// </summary>
    [TestFixture, RequiresSTA]
    public class BlackUserTest
    {

        private static void Add(FormBlackUserManager form, string id, string memo)
        {
            TestSetup.Field<TextBox>(form, "tbWangWangId").Text = id;
            TestSetup.Field<TextBox>(form, "tbMemo").Text = memo;
            TestSetup.Field<Button>(form, "iAdd").PerformClick();
        }

        [Test]
        public void ManagerAddsAndRemovesBlackUsersThatOutliveTheWindow()
        {
            string file = Path.Combine(TestSetup.Dir, "manager.db");
            var db = new CenterDatabase();
            db.Open(file);
            using (var form = new FormBlackUserManager { CenterDb = db })
            {
                form.Show();
                Add(form, "ww1", "骗子");
                Add(form, "ww2", "广告");
                // Adding ww1 again adds no row; the reopened file below shows it took the new
                // memo.
                Add(form, "ww1", "重复");
                var list = TestSetup.Field<ListView>(form, "lvBlackUser");
                Assert.AreEqual(2, list.Items.Count);
                // Only ww1 is left after reopening, so the first row here has to be ww2.
                list.Items[0].Selected = true;
                TestSetup.Field<Button>(form, "iRemove").PerformClick();
                Assert.AreEqual(1, list.Items.Count);
            }
            // Closing and reopening the same file proves the rows were stored, not just held by
            // the window.
            db.Close();

            db.Open(file);
            using (var form = new FormBlackUserManager { CenterDb = db })
            {
                form.Show();
                var list = TestSetup.Field<ListView>(form, "lvBlackUser");
                Assert.AreEqual(1, list.Items.Count);
                Assert.AreEqual("ww1", list.Items[0].Text);
                Assert.AreEqual("重复", list.Items[0].SubItems[1].Text);
            }
            db.Close();
        }

        /// <summary>
        /// Works on the global AliBeeGlobal.CenterDb, so the black users added here remain for any
        /// later test that uses it.
        /// </summary>
        [Test]
        public void CompanyListColoursBlackUsers()
        {
            var form = Program.CreateMainWindow();
            form.Show();
            try
            {
                AliBeeGlobal.CenterDb.AddBlackUser(new BlackUser { WangWangId = "bad1", Memo = "" });
                // The store is reloaded after the add; the list colours rows from the reloaded
                // store.
                AliBeeGlobal.ReloadBlackUserStore();
                form.OpenDatabase(Path.Combine(TestSetup.Dir, "colour.db"));
                bool exists;
                form.DbConn.Insert(CompanyStoreTest.Company("bad1", "坏公司"), out exists);
                form.DbConn.Insert(CompanyStoreTest.Company("good", "好公司"), out exists);
                form.ShowPage(1);
                var list = form.CompanyList;
                // Row order is not fixed, so each row is picked by its id.
                ListViewItem bad = list.Items[0].Text == "bad1" ? list.Items[0] : list.Items[1];
                ListViewItem good = bad == list.Items[0] ? list.Items[1] : list.Items[0];
                Assert.AreEqual(list.BlackUserColor, bad.ForeColor);
                Assert.AreNotEqual(list.BlackUserColor, good.ForeColor);

                good.Selected = true;
                // Marking must both recolour the row and record the user in the central database.
                form.MarkSelectedAsBlackUser();
                Assert.AreEqual(list.BlackUserColor, good.ForeColor);
                Assert.IsTrue(AliBeeGlobal.CenterDb.GetBlackUsers().IsBlackUser("good"));
            }
            finally
            {
                form.Close();
            }
        }
    }
}
