using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using AliBee.Properties;
using SelbeDor;
using Component = System.ComponentModel.Component;

namespace AliBee
{
    /// <summary>
    /// Export dialog that reopens the database from the file behind DbConn, writes each table on a
    /// thread-pool thread, then closes itself.
    /// </summary>
    public class FormDataOutput : Form
    {
        private IContainer components;
        private TextBox tbOutDir;
        private Button iBrowseDir;
        private GroupBox groupBox1;
        private RadioButton rdTxt;
        private RadioButton rdXls;
        private GroupBox groupBox2;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private Label label2;
        private NumericUpDown numMaxRec;
        private GroupBox groupBox3;
        private Label label1;
        private PictureBox pictureBox3;
        private CheckBox ckbSplite;
        private Button iCancel;
        private Button iBegin;
        private RadioButton rdMdb;
        private RadioButton rdCvs;
        private CompanyDatabase _dbConn;
        private string _outputDirectory;
        private bool _enableSplite;
        private int _maxSpliteCount;
        private bool _outputSourceDbFile;
        public FormDataOutput()
        {
            InitializeComponent();
            tbOutDir.Text = _outputDirectory;
            MaximizeBox = false;
        }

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
            this.tbOutDir = new TextBox();
            this.iBrowseDir = new Button();
            this.groupBox1 = new GroupBox();
            this.rdTxt = new RadioButton();
            this.rdXls = new RadioButton();
            this.rdMdb = new RadioButton();
            this.rdCvs = new RadioButton();
            this.pictureBox1 = new PictureBox();
            this.groupBox2 = new GroupBox();
            this.ckbSplite = new CheckBox();
            this.label2 = new Label();
            this.numMaxRec = new NumericUpDown();
            this.pictureBox2 = new PictureBox();
            this.groupBox3 = new GroupBox();
            this.label1 = new Label();
            this.pictureBox3 = new PictureBox();
            this.iCancel = new Button();
            this.iBegin = new Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize)(this.numMaxRec)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pictureBox3);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.tbOutDir);
            this.groupBox3.Controls.Add(this.iBrowseDir);
            this.groupBox3.Location = new System.Drawing.Point(12, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(450, 55);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "输出目录";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Location = new System.Drawing.Point(10, 20);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(20, 20);
            this.pictureBox3.TabIndex = 0;
            this.pictureBox3.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(36, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "目录：";
            // 
            // tbOutDir
            // 
            this.tbOutDir.Location = new System.Drawing.Point(83, 20);
            this.tbOutDir.Name = "tbOutDir";
            this.tbOutDir.Size = new System.Drawing.Size(270, 21);
            this.tbOutDir.TabIndex = 2;
            // 
            // iBrowseDir
            // 
            this.iBrowseDir.Location = new System.Drawing.Point(362, 18);
            this.iBrowseDir.Name = "iBrowseDir";
            this.iBrowseDir.Size = new System.Drawing.Size(75, 23);
            this.iBrowseDir.TabIndex = 3;
            this.iBrowseDir.Text = "浏览...";
            this.iBrowseDir.UseVisualStyleBackColor = true;
            this.iBrowseDir.Click += new EventHandler(this.iBrowseDir_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.rdTxt);
            this.groupBox1.Controls.Add(this.rdXls);
            this.groupBox1.Controls.Add(this.rdMdb);
            this.groupBox1.Controls.Add(this.rdCvs);
            this.groupBox1.Location = new System.Drawing.Point(12, 73);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(450, 55);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "输出格式";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(10, 20);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // rdTxt
            // 
            this.rdTxt.AutoSize = true;
            this.rdTxt.Checked = true;
            this.rdTxt.Location = new System.Drawing.Point(40, 22);
            this.rdTxt.Name = "rdTxt";
            this.rdTxt.Size = new System.Drawing.Size(47, 16);
            this.rdTxt.TabIndex = 1;
            this.rdTxt.TabStop = true;
            this.rdTxt.Text = "文本";
            this.rdTxt.UseVisualStyleBackColor = true;
            // 
            // rdXls
            // 
            this.rdXls.AutoSize = true;
            this.rdXls.Location = new System.Drawing.Point(140, 22);
            this.rdXls.Name = "rdXls";
            this.rdXls.Size = new System.Drawing.Size(53, 16);
            this.rdXls.TabIndex = 2;
            this.rdXls.Text = "Excel";
            this.rdXls.UseVisualStyleBackColor = true;
            // 
            // rdMdb
            // 
            this.rdMdb.AutoSize = true;
            this.rdMdb.Location = new System.Drawing.Point(240, 22);
            this.rdMdb.Name = "rdMdb";
            this.rdMdb.Size = new System.Drawing.Size(59, 16);
            this.rdMdb.TabIndex = 3;
            this.rdMdb.Text = "数据库";
            this.rdMdb.UseVisualStyleBackColor = true;
            // 
            // rdCvs
            // 
            this.rdCvs.AutoSize = true;
            this.rdCvs.Location = new System.Drawing.Point(340, 22);
            this.rdCvs.Name = "rdCvs";
            this.rdCvs.Size = new System.Drawing.Size(41, 16);
            this.rdCvs.TabIndex = 4;
            this.rdCvs.Text = "CSV";
            this.rdCvs.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pictureBox2);
            this.groupBox2.Controls.Add(this.ckbSplite);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.numMaxRec);
            this.groupBox2.Location = new System.Drawing.Point(12, 134);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(450, 55);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "文件分割";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(10, 20);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(20, 20);
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // ckbSplite
            // 
            this.ckbSplite.AutoSize = true;
            this.ckbSplite.Location = new System.Drawing.Point(40, 22);
            this.ckbSplite.Name = "ckbSplite";
            this.ckbSplite.Size = new System.Drawing.Size(72, 16);
            this.ckbSplite.TabIndex = 1;
            this.ckbSplite.Text = "分割文件";
            this.ckbSplite.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(160, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "每个文件记录数：";
            // 
            // numMaxRec
            // 
            this.numMaxRec.Location = new System.Drawing.Point(270, 20);
            this.numMaxRec.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numMaxRec.Name = "numMaxRec";
            this.numMaxRec.Size = new System.Drawing.Size(100, 21);
            this.numMaxRec.TabIndex = 3;
            this.numMaxRec.Value = new decimal(new int[] { 10000, 0, 0, 0 });
            // 
            // iBegin
            // 
            this.iBegin.Location = new System.Drawing.Point(306, 200);
            this.iBegin.Name = "iBegin";
            this.iBegin.Size = new System.Drawing.Size(75, 23);
            this.iBegin.TabIndex = 3;
            this.iBegin.Text = "开始";
            this.iBegin.UseVisualStyleBackColor = true;
            this.iBegin.Click += new EventHandler(this.iBegin_Click);
            // 
            // iCancel
            // 
            this.iCancel.DialogResult = DialogResult.Cancel;
            this.iCancel.Location = new System.Drawing.Point(387, 200);
            this.iCancel.Name = "iCancel";
            this.iCancel.Size = new System.Drawing.Size(75, 23);
            this.iCancel.TabIndex = 4;
            this.iCancel.Text = "取消";
            this.iCancel.UseVisualStyleBackColor = true;
            // 
            // FormDataOutput
            // 
            this.AcceptButton = this.iBegin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.iCancel;
            this.ClientSize = new System.Drawing.Size(474, 235);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.iBegin);
            this.Controls.Add(this.iCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FormDataOutput";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "数据导出";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((ISupportInitialize)(this.numMaxRec)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            ((ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
        }


        internal CompanyDatabase DbConn
        {
            get { return _dbConn; }
            set { _dbConn = value; }
        }


        protected string OutputDirectory
        {
            get { return _outputDirectory; }
            set { _outputDirectory = value; }
        }


        protected bool EnableSplite
        {
            get { return _enableSplite; }
            set { _enableSplite = value; }
        }


        protected int MaxSpliteCount
        {
            get { return _maxSpliteCount; }
            set { _maxSpliteCount = value; }
        }


        protected bool OutputSourceDbFile
        {
            get { return _outputSourceDbFile; }
            set { _outputSourceDbFile = value; }
        }

        private void iBrowseDir_Click(object sender, EventArgs e)
        {
            using (var fod = new FolderBrowserDialog())
            {
                if (fod.ShowDialog() == DialogResult.OK)
                {
                    tbOutDir.Text = OutputDirectory = fod.SelectedPath;
                }
            }
        }

        private void iBegin_Click(object sender, EventArgs e)
        {
            // Disabling the whole form blocks a second start while the worker runs; the worker
            // closes the form instead of re-enabling it.
            Enabled = false;
            // The folder as it stands in the box, typed or browsed.
            OutputDirectory = tbOutDir.Text;
            EnableSplite = ckbSplite.Checked;
            int maxSpliteCount = 0;
            // TryParse leaves 0 when the text does not parse.
            int.TryParse(numMaxRec.Text, out maxSpliteCount);
            MaxSpliteCount = maxSpliteCount;
            var useSqlite = Program.UseSqlite;
            CompanyDatabase dbConn = null;
            if(useSqlite)
                dbConn= Database.GetDBConnByMdbFile(_dbConn.FilePath, _dbConn.FilePasswd);
            if(!useSqlite)
                dbConn = Database.GetDBConnByMdbFile(_dbConn.FilePath, _dbConn.FilePasswd);
            // With no new connection returned, the export keeps using the one passed in through
            // DbConn; the new one keeps the original file path.
            if (dbConn != null)
            {
                dbConn.FullDatabaseFilePath = _dbConn.FilePath;
                _dbConn = dbConn;
                _dbConn.Open();
            }
            // The boxed 0 is unboxed as the first table index in OutputProcess.
            ThreadPool.QueueUserWorkItem(OutputProcess, 0);
        }

        private void SafeClose()
        {
            // Close has to run on the UI thread; Invoke blocks the worker until it has run. Mono
            // ignores Close on a disabled form, so the form is enabled again first.
            Invoke(new Action(() => { Enabled = true; Close(); }));
        }

        /// <summary>
        /// Builds and runs one writer per table, then advances the iterator. A writer's failure
        /// goes to the error log, and the finally closes the dialog either way.
        /// </summary>
        private void OutputProcess(object startInfo)
        {
            try
            {
                int startIndex = (int)startInfo;
                var writer = _dbConn.BeginDataIterator();
                for (int i = startIndex; i < writer.Count; i++)
                {
                    IOutputDataWriter wr = BuilderDataWriter(i);
                    // DbConn returns _dbConn, which by now is the connection opened in
                    // iBegin_Click.
                    wr.OwnDataBase = DbConn;
                    wr.StartingWriteProcess();
                    _dbConn.MoveToNextTable();
                }
                _dbConn.Dispose();
            }
            catch (Exception ex)
            {
                // An exception left on this pool thread would end the program.
                log4net.LogManager.GetLogger(typeof(FormDataOutput)).Error("导出数据失败", ex);
            }
            finally
            {
                SafeClose();
            }
        }

        private IOutputDataWriter BuilderDataWriter(int startIndex)
        {
            IOutputDataWriter wr = null;
            if (Program.UseSqlite)
            {
                if (rdTxt.Checked)
                {
                    wr = new TxtDataWriter();
                }
                else if (rdXls.Checked)
                {
                    wr = new ExcelDataWriter();
                }
                else if (rdMdb.Checked)
                {
                    wr = new SqliteDataWriter();
                }
                else if (rdCvs.Checked)
                {
                    wr = new CsvDataWriter();
                }
                else
                {
                    // rdTxt starts checked, so this is reached only if every option is cleared.
                    throw new InvalidOperationException("No output format selected");
                }
            }
            else
            {
                if (rdTxt.Checked)
                {
                    wr = new TxtDataWriter();
                }
                else if (rdXls.Checked)
                {
                    wr = new ExcelDataWriter();
                }
                else if (rdMdb.Checked)
                {
                    wr = new SqliteDataWriter();
                }
                else if (rdCvs.Checked)
                {
                    wr = new CsvDataWriter();
                }
                else
                {
                    throw new InvalidOperationException("No output format selected");
                }
            }
            
            // Every writer gets the same output directory and split settings; only StartIndex
            // differs.
            wr.SourceDbFilePath = _dbConn.FilePath;
            wr.OutputDirPath = _outputDirectory;
            wr.EnableSplite = EnableSplite;
            wr.MaxSpliteCount = MaxSpliteCount;
            wr.StartIndex = startIndex;
            return wr;
        }
    }
}
