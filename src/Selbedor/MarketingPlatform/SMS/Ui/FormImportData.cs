/*
 * Lets the user pick a text file and a group, then imports one contact per line into an
 * SMSContactorCollection on a worker thread. The click handler starts ImportProcess with the file
 * path and group name; it resolves the name to a group id, parses each line into a contact with a
 * name and a mobile, and hands the batch to PutRange, which inserts new contacts and updates
 * stored ones. Messages go through SetMessage and Invoke, so the text box is only touched on the
 * UI thread. After an import that throws nothing, ImportSuccess is raised and the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SelbeDor.MarketingPlatform.SMS.Data;

namespace SelbeDor.MarketingPlatform.SMS.Ui
{
    public partial class FormImportData : Form
    {
        private IContainer components;
        private Label label1;
        private TextBox tbImportFile;
        private Button biSelectFile;
        private Button biBeginImport;
        private TextBox tbMessage;
        private Label label2;
        /// <summary>
        /// Must be set, through the constructor or SMSContactorTable, before the form loads,
        /// because Load and the import both read groups from it.
        /// </summary>
        private SMSContactorCollection _smsContactorTable;
        private ComboBox cbbGroup;
        private LinkLabel linkLabel1;
        private PictureBox pictureBox1;
        /// <summary>
        /// Set by ImportProcess and read by ImportContactorFromFile, both on the worker thread;
        /// null means each contact keeps its own empty group.
        /// </summary>
        protected string TargetGroupId;

        public SMSContactorCollection SMSContactorTable
        {
            get { return _smsContactorTable; }
            set { _smsContactorTable = value; }
        }

        #region event
        public event EventHandler ImportSuccess;
        /// <summary>
        /// Raised from the import worker thread, so handlers that touch controls must marshal to
        /// the UI thread themselves.
        /// </summary>
        protected virtual void OnImportSuccess()
        {
            if (this.ImportSuccess != null)
            {
                this.ImportSuccess(this, new EventArgs());
            }
        }
        #endregion


        public FormImportData()
        {
            this.InitializeComponent();
        }

        public FormImportData(SMSContactorCollection smsDbTable) : this()
        {
            this.SMSContactorTable = smsDbTable;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Initializer
        private void FormImportData_Load(object sender, EventArgs e)
        {
            // Import stays disabled until a file has been chosen.
            biBeginImport.Enabled = false;
            SetMessage("请选择导入文件!");
            cbbGroup.Items.Clear();
            // The default group is listed first and selected; its name matches no stored group
            // unless one has the same name.
            cbbGroup.Items.Add(SMSContactorGroup.TheDefaultGroupName);
            foreach (SMSContactorGroup g in SMSContactorTable.GetAllGroup())
            {
                cbbGroup.Items.Add(g.GroupName);
            }
            cbbGroup.SelectedIndex = 0;
        } 
        #endregion

        private void biSelectFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = @"服务器列表文件(*.txt)|*.txt|全部文件(*.*)|*.*";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    this.tbImportFile.Text = ofd.FileName;
                    SetMessage("须知事项：\r\n" +
                        "导入文件保持每行一个联系人 每行各个信息以空格分隔开\r\n" +
                        "导入文件的格式如下：\r\n" +
                        "姓名 电话 QQ E-Mail 地址\r\n" +
                        "在上面的信息中 除了姓名和电话是必须的 其他字段都可以为空 但是如果存在其他字段 则必须与上面的顺序全部相同\r\n" +
                        "编码格式：仅限ANSI编码的文件\r\n" +
                        "现在你可以创建分组并且点击开始导入来导入资料了！" +
                        "");
                    this.biBeginImport.Enabled = true;
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("导入文件出错，请检查路径是否正确！");
                }
            } 
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linkLabel1.LinkVisited = true;
            // Opens a fixed web page with the system's default handler.
            System.Diagnostics.Process.Start("http://s.click.taobao.com/t?e=YOUR_AFFILIATE_ID");
        }

        private void biBeginImport_Click(object sender, EventArgs e)
        {
            // Only an empty path is rejected here; a missing or unreadable file is reported by the
            // worker.
            if (this.tbImportFile.Text == "")
            { 
                this.tbImportFile.Focus();
                MessageBox.Show("请选择要导入的文件");
                return;
            }

            // The path and group name are read here on the UI thread and passed as a two-element
            // string array; the new thread is a foreground thread and keeps the process alive
            // until it ends.
            ParameterizedThreadStart threadStart = new ParameterizedThreadStart(ImportProcess);
            Thread thread = new Thread(threadStart);
            thread.Start(new string[]{this.tbImportFile.Text, cbbGroup.Text});
        }
        private void ImportProcess(object startInfo)
        {
            // When the configuration asks for automatic contact updates, nothing is imported and
            // the form stays open.
            if (AliBeeConfig.Config.AutoUpdateData)
            {
                try
                {
                    this.Invoke((MethodInvoker)delegate { MessageBox.Show("您设置了自动创建更新联系人，因此不能执行导入。"); });
                }
                catch (Exception)
                { 
                }
                return;
            }

            SetMessage("正在导入数据");
            string fileName = ((string[])startInfo)[0];
            string groupName = ((string[])startInfo)[1];
            // Reset on each run; if no stored group has the selected name, as with the default
            // entry, it stays null and PutRange puts the contacts into the default group.
            TargetGroupId = null;
            foreach (SMSContactorGroup g in SMSContactorTable.GetAllGroup())
            {
                if (g.GroupName == groupName)
                {
                    TargetGroupId = g.UserId;
                    break;
                }
            }
            SetMessage("正在读取数据文件：{0}", fileName);

            // importCount is PutRange's result, which counts new contacts only; a file of 10
            // contacts with 4 already stored reports at most 6.
            int importCount = 0;
            try
            {
                //解析导入文件
                importCount = ImportContactorFromFile(fileName);
            }
            catch (Exception)
            {
                // On failure the form stays open with this message, and ImportSuccess is not
                // raised.
                SetMessage("导入失败 请检查导入文件是否被占用或错误！");
                return;
            }
            OnImportDone();
            try
            {
                // Invoke runs the box and Close on the UI thread; errors from it, such as when the
                // form is already closed, are ignored.
                this.Invoke((MethodInvoker)delegate 
                    {
                        if (this.Visible)
                        {
                            MessageBox.Show(string.Format("导入完成，导入了{0}条联系人(已存在有联系人会更新)！\r\n", importCount));
                        }
                        this.Close();
                    });
            }
            catch (Exception)
            { 
            }
        }

        private int ImportContactorFromFile(string fileName)
        {
            List<SMSContactor> contactors = new List<SMSContactor>();
            // Code page 936 is the Simplified Chinese ANSI encoding; files in any other encoding
            // are still decoded as 936.
            StreamReader sr = new StreamReader(fileName, Encoding.GetEncoding(936));   //导入的文件应该存为ANSI格式的
            string str;
            str = sr.ReadLine();
            while (str != null)
            {
                SMSContactor contactor = ConvertLineToContactor(str);
                if (contactor != null)
                {
                    // The chosen group overrides the contact's group, which ConvertLineToContactor
                    // never sets.
                    if(!string.IsNullOrEmpty(TargetGroupId))
                    {
                        contactor.GroupId = TargetGroupId;
                    }
                    contactors.Add(contactor);
                }
                str = sr.ReadLine();
            }
            sr.Close();
            // The whole file is read into memory before a single PutRange call writes it.
            return this.SMSContactorTable.PutRange(contactors.ToArray());
        }

        private SMSContactor ConvertLineToContactor(string line)
        {
            // A blank line, or a line without a second field, gives null and is skipped by the
            // caller.
            if (line == "") return null;
            line = ToDBC(line);     //转换全角的数字为半角
            SMSContactor contactor = new SMSContactor();
            // Splits on plain spaces only, after ToDBC has turned full-width spaces into plain
            // ones; a line with a tab between name and mobile is one field and is skipped, and
            // extra fields are ignored, so 'Tom 123 x' gives name Tom and mobile 123.
            string[] fieldArray = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            for (int fieldIndex = 0; fieldIndex < fieldArray.Length;++fieldIndex)
            {
                string f = fieldArray[fieldIndex].Trim();
                if (fieldIndex == 0 && f != "")
                {
                    //联系人 必须字段
                    contactor.UserName = f;
                }
                else if (fieldIndex == 1 && f != "")
                {
                    //手机 必须字段
                    contactor.Mobile = f;
                }
            }

            if (string.IsNullOrEmpty(contactor.Mobile)) return null;
            return contactor;
        }

        private static string ToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // U+3000, the ideographic space, becomes an ordinary space.
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                // Full-width forms U+FF01 to U+FF5E map to ASCII 0x21 to 0x7E by subtracting
                // 0xFEE0 (65248), so full-width '１' (65297) becomes '1' (49).
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        private void OnImportDone()
        {
            this.OnImportSuccess();
        }
        /// <summary>
        /// Calls with only a string bind to the overload below and skip string.Format, so braces
        /// are shown as they are; with arguments, placeholders such as {0} are filled in first.
        /// </summary>
        private void SetMessage(string format, params object[] args)
        {
            string sMessage = string.Format(format, args);
            this.SetMessage(sMessage);
        }
        private void SetMessage(string message)
        {
            // From the worker thread the update is marshalled with a blocking Invoke; on the UI
            // thread the text is set directly.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.tbMessage.Text = message;
                });
            }
            else
            {
                this.tbMessage.Text = message;
            }
        }
    }
}
