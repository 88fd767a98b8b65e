using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MiniExcelLibs;

namespace AliBee
{
    /// <summary>
    /// Base of the export writers: the settings that FormDataOutput gives them, and the writing of
    /// a table into one file or several.
    /// </summary>
    internal abstract class DataWriter : IOutputDataWriter
    {
        /// <summary>
        /// The exported columns: header and value.
        /// </summary>
        protected static readonly KeyValuePair<string, Func<CompanyInfo, string>>[] Columns =
        {
            Column("alibaba_id", c => c.Id),
            Column("公司", c => c.CompanyName),
            Column("主营业务", c => c.MainBusiness),
            Column("联系人", c => c.Contactor),
            Column("固话", c => c.Telephone),
            Column("手机", c => c.Mobile),
            Column("传真", c => c.Fax),
            Column("Email", c => c.Email),
            Column("旺旺", c => c.WangWanrNo),
            Column("网址", c => c.AlibabaUrl),
            Column("品牌", c => c.BrandName),
            Column("认证体系", c => c.CertificationSystem),
            Column("员工", c => c.EmployeesNum),
            Column("法人代表", c => c.LegalPerson),
            Column("地址", c => c.CompanyAddress),
            Column("经营", c => c.BusinessPattern),
            Column("性别", c => c.Gender),
            Column("资金", c => c.Funding),
        };

        private static KeyValuePair<string, Func<CompanyInfo, string>> Column(string header, Func<CompanyInfo, string> value)
        {
            return new KeyValuePair<string, Func<CompanyInfo, string>>(header, value);
        }

        public string FileName { get; set; }
        public CompanyDatabase OwnDataBase { get; set; }
        public string SourceDbFilePath { get; set; }
        public string OutputDirPath { get; set; }
        public bool EnableSplite { get; set; }
        public int MaxSpliteCount { get; set; }
        public int StartIndex { get; set; }

        protected abstract string Extension { get; }

        /// <summary>
        /// The subclass's Extension decides the file suffix.
        /// </summary>
        public void StartingWriteProcess()
        {
            WriteProcess(this, Extension);
        }

        /// <summary>
        /// Writes the current table of wr.OwnDataBase into files named after the source database
        /// and the table, numbered from 1 when split.
        /// </summary>
        internal static void WriteProcess(IOutputDataWriter wr, string extension)
        {
            var companies = wr.OwnDataBase.GetCurrentTableList();
            string name = Path.GetFileNameWithoutExtension(wr.SourceDbFilePath) + "_" + wr.OwnDataBase.CurrentTableName;
            // Split only when enabled with a positive maximum; otherwise every row goes into one
            // file without a part number.
            bool split = wr.EnableSplite && wr.MaxSpliteCount > 0;
            // Never 0, so the loop step always advances even on an empty table.
            int size = split ? wr.MaxSpliteCount : Math.Max(companies.Count, 1);
            // "start == 0" makes an empty table still write one file. Example: 250 companies, max
            // 100 → parts _1, _2, _3 with 100, 100 and 50 rows.
            for (int start = 0, part = 1; start == 0 || start < companies.Count; start += size, part++)
            {
                var range = new CompanyInfoCollection();
                range.AddRange(companies.Skip(start).Take(size));
                // Set before Open, because Open writes to FileName.
                wr.FileName = Path.Combine(wr.OutputDirPath, name + (split ? "_" + part : "") + extension);
                wr.Open();
                wr.WriteRange(range);
                wr.Close();
            }
        }

        public abstract void Open();
        public abstract void WriteRange(CompanyInfoCollection infoList);
        public abstract void Close();
    }

    /// <summary>
    /// Text with a separator between the columns and a header line, UTF-8.
    /// </summary>
    internal abstract class TextDataWriter : DataWriter
    {
        private StreamWriter _writer;

        protected abstract string Separator { get; }

        protected abstract string Field(string value);

        public override void Open()
        {
            // Overwrites any existing file; StreamWriter with Encoding.UTF8 writes a byte-order
            // mark first.
            _writer = new StreamWriter(FileName, false, Encoding.UTF8);
            // Header and rows both follow the order of Columns, so adding a column there changes
            // every format at once.
            _writer.WriteLine(string.Join(Separator, Columns.Select(c => Field(c.Key))));
        }

        public override void WriteRange(CompanyInfoCollection infoList)
        {
            foreach (var info in infoList)
                _writer.WriteLine(string.Join(Separator, Columns.Select(c => Field(c.Value(info)))));
        }

        public override void Close()
        {
            _writer.Dispose();
        }
    }

    /// <summary>
    /// 文本: tab separated.
    /// </summary>
    internal class TxtDataWriter : TextDataWriter
    {
        protected override string Extension
        {
            get { return ".txt"; }
        }

        protected override string Separator
        {
            get { return "\t"; }
        }

        protected override string Field(string value)
        {
            // Tabs and line breaks become spaces so that each company stays one line with fixed
            // columns; null becomes empty.
            return (value ?? string.Empty).Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
        }
    }

    /// <summary>
    /// CSV: comma separated, each field quoted.
    /// </summary>
    internal class CsvDataWriter : TextDataWriter
    {
        protected override string Extension
        {
            get { return ".csv"; }
        }

        protected override string Separator
        {
            get { return ","; }
        }

        protected override string Field(string value)
        {
            // Embedded quotes are doubled and every field quoted, so commas and line breaks stay
            // inside the field.
            return "\"" + (value ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }
    }

    /// <summary>
    /// Excel: an .xlsx workbook, written by MiniExcel.
    /// </summary>
    internal class ExcelDataWriter : DataWriter
    {
        private List<Dictionary<string, object>> _rows;

        protected override string Extension
        {
            get { return ".xlsx"; }
        }

        public override void Open()
        {
            _rows = new List<Dictionary<string, object>>();
        }

        public override void WriteRange(CompanyInfoCollection infoList)
        {
            foreach (var info in infoList)
                _rows.Add(Columns.ToDictionary(c => c.Key, c => (object)c.Value(info)));
        }

        public override void Close()
        {
            // All rows are held in memory until here; an existing file is replaced.
            MiniExcel.SaveAs(FileName, _rows, overwriteFile: true);
        }
    }

    /// <summary>
    /// 数据库: a company database (SQLite, no password) a file.
    /// </summary>
    internal class SqliteDataWriter : CompanyDatabase
    {
        public SqliteDataWriter()
        {
            // Only switches the database to SQLite; no writer methods of its own.
            UseSqlite = true;
        }
    }
}
