using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MiniExcelLibs;
using NUnit.Framework;

namespace AliBee.Tests
{
    /// <summary>
    /// Windows Forms controls need a single-threaded apartment thread.
    /// </summary>
    [TestFixture, RequiresSTA]
    public class ExportTest
    {
        private string _dir;
        private CompanyDatabase _db;

        [SetUp]
        public void SetUp()
        {
            // Each test gets a new folder, so the sorted file list in Export holds only what this
            // test exported.
            _dir = Path.Combine(TestSetup.Dir, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(_dir, "out"));
            _db = Database.GetDBConnByMdbFile(Path.Combine(_dir, "data.db"), Database.DefaultPasswd);
            _db.Open();
            bool exists;
            for (int i = 1; i <= 5; i++)
                _db.Insert(CompanyStoreTest.Company("c" + i, "公司\"" + i), out exists);
        }

        [TearDown]
        public void TearDown()
        {
            _db.Close();
        }


        /// <summary>
        /// Runs the form's export as its Start button does and waits for it to close.
        /// </summary>
        private string[] Export(string format, int spliteCount)
        {
            string outDir = Path.Combine(_dir, "out");
            using (var form = new FormDataOutput { DbConn = _db })
            {
                form.Show();
                // The folder typed into its box.
                TestSetup.Field<TextBox>(form, "tbOutDir").Text = outDir;
                TestSetup.Field<RadioButton>(form, format).Checked = true;
                TestSetup.Field<CheckBox>(form, "ckbSplite").Checked = spliteCount > 0;
                // The count is kept at 1 or more when splitting is off, so a zero never reaches
                // the box.
                TestSetup.Field<NumericUpDown>(form, "numMaxRec").Value = Math.Max(spliteCount, 1);
                TestSetup.Field<Button>(form, "iBegin").PerformClick();
                var end = DateTime.Now.AddSeconds(30);
                // Pumps the message loop for up to 30 seconds while the export runs. The form
                // hides when it ends, and the assert below tells an end apart from a timeout.
                while (!form.IsDisposed && form.Visible && DateTime.Now < end)
                    Application.DoEvents();
                Assert.IsFalse(form.Visible, "the export did not end");
            }
            // Sorted, so callers can compare names and take files by position.
            return Directory.GetFiles(outDir).OrderBy(f => f).ToArray();
        }

        private static int SqliteRows(string file)
        {
            using (var conn = new SQLiteConnection("Data Source=" + file))
            {
                conn.Open();
                return Convert.ToInt32(new SQLiteCommand("SELECT COUNT(*) FROM tbCompany", conn).ExecuteScalar());
            }
        }

        [Test]
        public void TextExportHasAHeaderAndATabSeparatedLineACompany()
        {
            var files = Export("rdTxt", 0);
            Assert.AreEqual(new[] { "data_tbCompany.txt" }, files.Select(Path.GetFileName).ToArray());
            var lines = File.ReadAllLines(files[0]);
            Assert.AreEqual(6, lines.Length);
            Assert.AreEqual("alibaba_id\t公司", string.Join("\t", lines[0].Split('\t').Take(2)));
            // The first 8 characters are "c1", a tab, 公司, the quote, "1" and a tab. The quote
            // stays as it is in text output.
            Assert.AreEqual("c1\t公司\"1\t", lines[1].Substring(0, 8));
        }

        [Test]
        public void CsvExportQuotesEachField()
        {
            var files = Export("rdCvs", 0);
            var lines = File.ReadAllLines(files[0]);
            Assert.AreEqual(6, lines.Length);
            // In CSV the quote is doubled inside a quoted field.
            StringAssert.StartsWith("\"c5\",\"公司\"\"5\",", lines[5]);
        }

        [Test]
        public void ExcelExportReadsBackWithItsHeaders()
        {
            var files = Export("rdXls", 0);
            Assert.AreEqual(".xlsx", Path.GetExtension(files[0]));
            var rows = MiniExcel.Query(files[0], useHeaderRow: true).Cast<System.Collections.Generic.IDictionary<string, object>>().ToList();
            Assert.AreEqual(5, rows.Count);
            Assert.AreEqual("c3", rows[2]["alibaba_id"]);
            // The phone number comes back as a string with its leading zero.
            Assert.AreEqual("013800000000", rows[2]["手机"]);
        }

        [Test]
        public void DatabaseExportIsAPlainCompanyDatabase()
        {
            var files = Export("rdMdb", 0);
            Assert.AreEqual(1, files.Length);
            Assert.AreEqual(5, SqliteRows(files[0]));
        }

        [Test]
        public void SplitExportWritesFilesOfAtMostTheCountEach()
        {
            var task = new MarkingTask { Name = "t", CreateTime = DateTime.Now };
            _db.InsertMarkingTask(task);
            // A marking task adds a mission table. With 5 companies at 2 per file, each table is
            // split into 3 files.
            _db.CreateMissionTable(task.MissionTableName, CompanyDatabase.CompanyInfoTableName);
            var files = Export("rdMdb", 2);
            Assert.AreEqual(new[] { "data_tbCompany_1.db", "data_tbCompany_2.db", "data_tbCompany_3.db",
                "data_tbMission1_1.db", "data_tbMission1_2.db", "data_tbMission1_3.db" }, files.Select(Path.GetFileName).ToArray());
            // 5 rows split 2 at a time give 2, 2 and 1.
            Assert.AreEqual(new[] { 2, 2, 1 }, files.Take(3).Select(SqliteRows).ToArray());
        }

        [Test]
        public void AWriterRefusesAMissingFolder()
        {
            _db.BeginDataIterator();
            var writer = new CsvDataWriter { OwnDataBase = _db, SourceDbFilePath = _db.FilePath, OutputDirPath = Path.Combine(_dir, "missing") };
            Assert.Throws<DirectoryNotFoundException>(writer.StartingWriteProcess);
            // The writer throws without creating the folder.
            Assert.IsFalse(Directory.Exists(Path.Combine(_dir, "missing")));
        }
    }
}
