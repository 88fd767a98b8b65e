using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Web;
using AliBee.Notices;
using SearchEngines.AlibabaChina;
using SelbeDor.Web;
using AliBee.MarketingWay;
using AliBee.SmsSender;
using SelbeDor.Im.WangWang;
using AliBee.Update;
using SelbeDor;
using SelbeDor.MarketingPlatform.SMS;
using SelbeDor.MarketingPlatform.SMS.Supplier;
using SelbeDor.UI;
using SelbeDor.MarketingPlatform.SMS.Data;
using SelbeDor.MarketingPlatform.SMS.Ui;

namespace AliBee
{
    /// <summary>
    /// Main window: a tab for each screen of the program, on the company database that is open.
    /// </summary>
    public class FormMain : Form
    {
        /// <summary>
        /// Page size for ShowPage and for the page count shown under the list.
        /// </summary>
        internal const int ItemsOfEveryPage = 100;
        private const string DbFileFilter = "数据库文件|*.db;*.mdb|所有文件|*.*";

        private MenuStrip menuMain;
        private ToolStripMenuItem miFile;
        private ToolStripMenuItem miNewDb;
        private ToolStripMenuItem miOpenDb;
        private ToolStripMenuItem miMergeDb;
        private ToolStripMenuItem miExport;
        private ToolStripMenuItem miTools;
        private ToolStripMenuItem miQuery;
        private ToolStripMenuItem miNewQuery;
        private ToolStripMenuItem miBlackUser;
        private TabControl tabScreens;
        private TabPage tpCompany;
        private TabPage tpTask;
        private TabPage tpSmsLicence;
        private Panel pnCompanyBar;
        private Button iPrevPage;
        private Button iNextPage;
        private Label lbPage;
        private TextBox tbFilte;
        private Button iFilte;
        private MarkingMissionListView lvCompany;
        private ContextMenuStrip cmCompany;
        private ToolStripMenuItem miOpenWebsite;
        private ToolStripMenuItem miMarkBlackUser;
        private Panel pnTaskBar;
        private TextBox tbTaskName;
        private Button iAddTask;
        private Button iRemoveTask;
        private Button iShowTask;
        private ComboBox cbSmsGateway;
        private TextBox tbSmsContent;
        private Button iSendTaskSms;
        private Button iStopTaskSms;
        private Button iSendTaskWangWang;
        private Label lbTaskSms;
        /// <summary>
        /// Written on the window thread by the stop button and read by the background marketing
        /// loop.
        /// </summary>
        private volatile bool _taskSmsStopping;
        private ListView lvTask;
        private UCSMSLicViewer ucSmsLicViewer;
        private TabPage tpSms;
        private Panel pnSmsBar;
        private Button iImportContactor;
        private TextBox tbGroupName;
        private Button iAddGroup;
        private Label lbSmsContent;
        private TextBox tbTaskSmsContent;
        private UCContactorGroupView ucContactorGroupView;
        private UCSMSTaskPanel ucSmsTaskPanel;
        private Button iStartSend;
        private Button iStopSend;
        private WorkProcessMessageListPanel ucSmsMessages;
        private MissionCenter _missionCenter;

        private SqliteDbAccess _smsDb;
        private SMSContactorCollection _contactors;
        private SMSTaskCollection _waitTasks;

        private CompanyDatabase _db;
        private IBrowseDatabase _browser;
        private string _sourceTableName;
        private string _filteTableName;
        /// <summary>
        /// Pages count from 1.
        /// </summary>
        private int _page = 1;
        private string _title = "营销助手";

        public FormMain()
        {
            InitializeComponent();
            OpenSmsStore();
        }

        /// <summary>
        /// The licence view is refreshed each time either SMS tab is shown.
        /// </summary>
        private void tabScreens_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabScreens.SelectedTab == tpSms || tabScreens.SelectedTab == tpSmsLicence)
                ucSmsLicViewer.Reset();
        }

        public TabControl Screens
        {
            get { return tabScreens; }
        }

        internal CompanyDatabase DbConn
        {
            get { return _db; }
        }

        internal MarkingMissionListView CompanyList
        {
            get { return lvCompany; }
        }

        internal ListView TaskList
        {
            get { return lvTask; }
        }

        internal int Page
        {
            get { return _page; }
        }

        /// <summary>
        /// Opens the company database in the file, making it when there is none, and shows its
        /// first page.
        /// </summary>
        internal void OpenDatabase(string fileName)
        {
            // The old database is closed before its connection is replaced.
            if (_db != null)
                _db.Close();
            _db = Database.GetDBConnByMdbFile(fileName, Database.DefaultPasswd);
            _db.Open();
            // Forget the filter table of the previous database, so the next filter does not pass
            // it on.
            _filteTableName = null;
            Text = _title + " - " + fileName;
            ShowTable(_db, CompanyDatabase.CompanyInfoTableName);
            LoadTasks();
        }

        internal void ShowTable(IBrowseDatabase browser, string sourceTableName)
        {
            _browser = browser;
            _sourceTableName = sourceTableName;
            ShowPage(1);
        }

        /// <summary>
        /// Shows the page (from 1) of the companies that the list browses.
        /// </summary>
        internal void ShowPage(int page)
        {
            int total = _browser.GetTotalCount();
            // Rounds up, e.g. 250 companies → 3 pages; an empty table still counts as 1 page.
            int pages = Math.Max(1, (total + ItemsOfEveryPage - 1) / ItemsOfEveryPage);
            // Clamped to 1..pages, so the previous and next buttons can never leave the range.
            _page = Math.Min(Math.Max(page, 1), pages);
            lvCompany.BeginUpdate();
            lvCompany.ClearItems();
            lvCompany.InsertRange(_browser.GetListFormPage(_page, ItemsOfEveryPage));
            lvCompany.EndUpdate();
            lbPage.Text = string.Format("第 {0}/{1} 页，共 {2} 条", _page, pages, total);
        }

        /// <summary>
        /// Shows the companies that meet the condition (SQL, as a WHERE clause takes it); an empty
        /// condition shows them all.
        /// </summary>
        internal void Filte(string where)
        {
            // An empty or blank condition goes back to the full company table.
            if (string.IsNullOrWhiteSpace(where))
            {
                ShowTable(_db, CompanyDatabase.CompanyInfoTableName);
                return;
            }
            // The previous filter table name is handed in and the returned name kept for the next
            // filter.
            _filteTableName = _db.FilteTable_CreateNew(where, _filteTableName);
            // A local copy is captured, so the browser keeps this filter's table even after
            // _filteTableName changes.
            string tableName = _filteTableName;
            ShowTable(new TableBrowser(() => _db.FilteTable_GetTotalCount(tableName),
                (page, size) => _db.FilteTable_GetListFormPage(tableName, page, size)), tableName);
        }

        /// <summary>
        /// Adds the companies of the other database files to the open one.
        /// </summary>
        internal void MergeDatabases(string[] srcFiles)
        {
            CompanyDatabase.MergeDatabase(_db.FilePath, srcFiles);
            // ShowPage counts again, so the page label shows the merged total.
            ShowPage(_page);
        }

        /// <summary>
        /// A marketing task on the companies that the list shows, with its mission table.
        /// </summary>
        internal MarkingTask AddMarkingTask(string name)
        {
            var task = new MarkingTask { Name = name, CreateTime = DateTime.Now, OpTime = DateTime.Now };
            _db.InsertMarkingTask(task);
            // The mission table is made from the table the list currently shows, so a filtered or
            // task view gives a task on just those rows.
            _db.CreateMissionTable(task.MissionTableName, _sourceTableName);
            // The count is stored only after the mission table exists.
            task.Count = _db.GetTotalMissionCount(task.MissionTableName, null);
            _db.UpdateMarkingTask(task);
            LoadTasks();
            return task;
        }

        internal void RemoveMarkingTask(MarkingTask task)
        {
            _db.RemoveMarkingTask(task);
            LoadTasks();
            // If the list was showing the removed task, go back to the company table.
            if (_sourceTableName == task.MissionTableName)
                ShowTable(_db, CompanyDatabase.CompanyInfoTableName);
        }

        /// <summary>
        /// Shows the companies of the task with their marketing records.
        /// </summary>
        internal void ShowMarkingTask(MarkingTask task)
        {
            string tableName = task.MissionTableName;
            ShowTable(new TableBrowser(() => _db.GetTotalMissionCount(tableName, null),
                (page, size) => _db.GetMissionListFormPage(tableName, null, page, size)), tableName);
            tabScreens.SelectedTab = tpCompany;
        }

        /// <summary>
        /// The SMS gateways that a task can be sent through, by name.
        /// </summary>
        internal static ISmsSenderFactory CreateSmsGateway(string name)
        {
            // Any other name, including 大掌柜 from the gateway list, gives DaZhangGuiSender.
            switch (name)
            {
                case "JXu":
                    return new JXuSmsSender();
                case "微娜多":
                    return new JXuSmsSender(new X.CommLib.AliBaBa.SmsSenders.SmsSenderFactory().GetBeexSender());
                default:
                    return new DaZhangGuiSender();
            }
        }

        /// <summary>
        /// One company's marketing: the text kept in its record (null passes it over), whether it
        /// went out, and otherwise why not.
        /// </summary>
        private delegate string MarketCompany(CompanyInfo info, out bool sent, out string note);

        /// <summary>
        /// Markets to each company of the task's mission table from the channel's resume index, in
        /// the background: each result goes to the company's record of the channel, the index and
        /// done count to the task. What the way throws ends the run and is shown.
        /// </summary>
        private Thread RunTaskMarketing(MarkingTask task, Func<int> index, Action next, Func<CompanyInfo, MarkingProcessCollection> records, MarketCompany market)
        {
            // Reset on each run, so an earlier stop does not end the new run at once.
            _taskSmsStopping = false;
            // Both buttons stay disabled until the run ends, so the buttons start only one run at
            // a time.
            iSendTaskSms.Enabled = iSendTaskWangWang.Enabled = false;
            var thread = new Thread(() =>
            {
                // The total is read once at the start, on the window thread like every database
                // call here.
                int total = (int)Invoke(new Func<int>(() => _db.GetTotalMissionCount(task.MissionTableName, null)));
                try
                {
                    // The stop flag is checked between companies; the company in hand is finished
                    // first.
                    while (index() < total && !_taskSmsStopping)
                    {
                        // Page index()+1 with size 1 is the row at the zero-based resume index,
                        // e.g. index 0 → page 1 → first row. An empty page throws here and ends
                        // the run.
                        var info = (CompanyInfo)Invoke(new Func<CompanyInfo>(() => _db.GetMissionListFormPage(task.MissionTableName, null, index() + 1, 1)[0]));
                        bool sent;
                        string note;
                        string message = market(info, out sent, out note);
                        // Invoke blocks, so the record, the index step and the task save are done
                        // before the next company is read.
                        Invoke(new MethodInvoker(() =>
                        {
                            // A null message leaves the company without a record and is not
                            // counted; a failed send with a message is recorded but not counted.
                            if (message != null)
                            {
                                records(info).Add(new MarkingProcess { Time = DateTime.Now, Content = message });
                                _db.UpdateMarkingMissionData(info, task.MissionTableName);
                                if (sent)
                                    task.DoneCount++;
                            }
                            // The index advances even when nothing was recorded, so a skipped
                            // company is not retried on resume.
                            next();
                            _db.UpdateMarkingTask(task);
                            lbTaskSms.Text = string.Format("{0}/{1} {2}", index(), total, message ?? note);
                        }));
                    }
                }
                catch (Exception e)
                {
                    OnUiThread(() => lbTaskSms.Text = e.Message);
                }
                // Runs after both a normal end and an exception, so the buttons are always enabled
                // again.
                OnUiThread(() =>
                {
                    iSendTaskSms.Enabled = iSendTaskWangWang.Enabled = true;
                    LoadTasks();
                    if (_sourceTableName == task.MissionTableName)
                        ShowPage(_page);
                });
            });
            // A background thread, so an open window close does not wait for the run.
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }

        /// <summary>
        /// Sends the content by SMS to the task's companies, each SMS sent a usage record; content
        /// that the sender refuses starts nothing.
        /// </summary>
        internal Thread SendTaskSms(MarkingTask task, ISmsSenderFactory sender, string content)
        {
            // Refused content starts no run and returns null.
            if (!sender.CheckContent(content))
            {
                lbTaskSms.Text = sender.ContentErrorMessage();
                return null;
            }
            var usage = new MarketingProcessRecord();
            return RunTaskMarketing(task, () => task.LastIndexMassSMS, () => task.LastIndexMassSMS++, info => info.SmsMarkingProcesses,
                (CompanyInfo info, out bool sent, out string note) =>
                {
                    sent = false;
                    note = null;
                    // Runs on the window thread. False skips the company, with the sender's
                    // message as the note and no record.
                    if (!(bool)Invoke(new Func<bool>(() => sender.SetSendData(info.Mobile, content))))
                    {
                        note = sender.ContentErrorMessage();
                        return null;
                    }
                    sender.SendSmsOpration();
                    sent = sender.Success();
                    if (sent)
                        usage.AddRecord(MarketingWayType.SMS, DateTime.Now, (int)Math.Ceiling(content.Length / 67.0), info.Mobile, content);
                    // A successful send records the content; a failed one records the sender's
                    // result message.
                    return sent ? content : sender.GetResultMsg();
                });
        }

        /// <summary>
        /// Sends the message by WangWang to each company's WangWang id (the company id), behind the
        /// WangWang trial; each message sent a usage record.
        /// </summary>
        internal Thread SendTaskWangWang(MarkingTask task, WangWangClient client, string message)
        {
            // The trial check is made once, before the run starts.
            if (!AccessContain.TryWangMarketing)
            {
                lbTaskSms.Text = "旺旺营销试用已结束，请购买正式版。";
                return null;
            }
            var usage = new MarketingProcessRecord();
            return RunTaskMarketing(task, () => task.LastIndexMassWW, () => task.LastIndexMassWW++, info => info.MarkingProcesses,
                (CompanyInfo info, out bool sent, out string note) =>
                {
                    note = null;
                    // The company id is used as the WangWang id.
                    var dialog = client.PrepareMessageDialog(info.Id, null, null);
                    if (dialog == null)
                        throw new InvalidOperationException("没有找到旺旺程序，旺旺营销未能进行。");
                    client.SendMessage(dialog, message);
                    // Counted as sent once SendMessage returns.
                    sent = true;
                    usage.AddRecord(MarketingWayType.WangWang, DateTime.Now, 1, info.Id, message);
                    return message;
                });
        }

        private void iSendTaskSms_Click(object sender, EventArgs e)
        {
            if (DbOpened() && SelectedTask != null)
                SendTaskSms(SelectedTask, CreateSmsGateway((string)cbSmsGateway.SelectedItem), tbTaskSmsContent.Text);
        }

        private void iSendTaskWangWang_Click(object sender, EventArgs e)
        {
            if (DbOpened() && SelectedTask != null)
                SendTaskWangWang(SelectedTask, WangWangClient.CreateInstalledClient(), tbTaskSmsContent.Text);
        }

        private void iStopTaskSms_Click(object sender, EventArgs e)
        {
            // Takes effect between companies, not in the middle of one.
            _taskSmsStopping = true;
        }

        /// <summary>
        /// Runs the query in the background: its result pages are read through the site, each
        /// company's profile parsed by the contactor kind that fits its page and the company put
        /// into the open database (a company it holds already is flagged as a duplicate); the
        /// notice tells how it goes, and the list shows the companies at the end.
        /// </summary>
        internal Thread RunQuery(AlibabaChinaSearchParams query)
        {
            var notice = new FormQueryStateNotice { State = "正在查询..." };
            notice.Show(this);
            var thread = new Thread(() =>
            {
                int found = 0, added = 0;
                try
                {
                    var browser = new HttpBrowser { BrowserCoding = Encoding.UTF8 };
                    // Follows each page's "next" link until a page has none.
                    for (string url = AlibabaUrlCreator.FirstUrlByCompanyCreator(query); !string.IsNullOrEmpty(url); )
                    {
                        browser.ReadResponseFromUrl(url);
                        string page = browser.DocumentSource;
                        foreach (HttpElement company in HttpElement.GetElementFromHtmlText(page, "a", e => e.GetAttribute("class") == "company"))
                        {
                            // Runs on the background thread and fetches the profile page, one
                            // request per company.
                            CompanyInfo info = ReadCompany(company);
                            bool exists = false;
                            // Invoke is synchronous, so exists is set before it is read below.
                            Invoke(new MethodInvoker(() => _db.Insert(info, out exists)));
                            found++;
                            if (!exists)
                                added++;
                            OnUiThread(() => notice.State = string.Format("已找到 {0} 家公司...", found));
                        }
                        HttpElementCollection next = HttpElement.GetElementFromHtmlText(page, "a", e => e.GetAttribute("class") == "next");
                        // The href is HTML-decoded, e.g. &amp; back to &.
                        url = next.Count > 0 ? HttpUtility.HtmlDecode(next[0].GetAttribute("href")) : null;
                    }
                    OnUiThread(() => notice.State = found == 0 ? "没有找到符合条件的公司。"
                        : string.Format("查询完成：找到 {0} 家公司，新增 {1} 家，重复 {2} 家。", found, added, found - added));
                }
                catch (Exception e)
                {
                    // Any exception ends the whole query; companies inserted before it stay in the
                    // database.
                    OnUiThread(() => notice.State = "查询出错：" + e.Message);
                }
                // Runs after both success and error, so the list always shows the companies found.
                OnUiThread(() => ShowPage(_page));
            });
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }

        /// <summary>
        /// A company of a result page with the contact of its profile page.
        /// </summary>
        private static CompanyInfo ReadCompany(HttpElement company)
        {
            string id = company.GetAttribute("data-member");
            bool trust = company.GetAttribute("data-trust") == "1";
            // The trust flag chooses between the trust and the free profile address.
            string page = HttpBrowser.GetResponseFromUrl(trust ? AlibabaUrlCreator.TrustConstructionUrlCreator(id) : AlibabaUrlCreator.FreeConstructionUrlCreator(id));
            // Order matters: a 旺铺 page wins even on a trust member, and the outside marker is
            // checked only for non-trust pages; anything else is parsed as a normal member.
            AliContactor contactor = page.Contains("旺铺") ? new AliWangPuContactor()
                : trust ? new AliTrustContactor()
                : page.Contains("<div style=\"margin:3px 0;\">联系人:") ? new AliOutsideContactor()
                : (AliContactor)new AliNormalContactor();
            contactor.InitializeFromHtml(page);
            return new CompanyInfo
            {
                Id = id,
                CompanyName = HttpUtility.HtmlDecode(company.InnerText.Trim()),
                AlibabaUrl = company.GetAttribute("href"),
                Contactor = contactor.Name,
                Gender = contactor.Sexual,
                Position = contactor.Position,
                Telephone = contactor.Telphone,
                Mobile = contactor.Mobile,
                Fax = contactor.Fax,
                Email = contactor.Emails,
                CompanyAddress = contactor.Address,
                TargetType = contactor.Type,
            };
        }

        private void miNewQuery_Click(object sender, EventArgs e)
        {
            if (!DbOpened())
                return;
            using (var wizard = new FormQueryWizard())
            {
                if (wizard.ShowDialog(this) == DialogResult.OK)
                    RunQuery(wizard.Query);
            }
        }

        private void LoadTasks()
        {
            lvTask.Items.Clear();
            foreach (var task in _db.GetAllMarkingTaskList())
            {
                var item = new ListViewItem(new[] { task.Name, task.CreateTime.ToString(), task.Count.ToString(), task.DoneCount.ToString() });
                item.Tag = task;
                lvTask.Items.Add(item);
            }
        }

        private MarkingTask SelectedTask
        {
            // MultiSelect is off, so the first selected item is the only one.
            get { return lvTask.SelectedItems.Count > 0 ? (MarkingTask)lvTask.SelectedItems[0].Tag : null; }
        }

        private bool DbOpened()
        {
            if (_db == null)
                MessageBox.Show(this, "请先打开数据库", Text);
            return _db != null;
        }

        private void miNewDb_Click(object sender, EventArgs e)
        {
            using (var dlg = new SaveFileDialog { Filter = DbFileFilter })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    OpenDatabase(dlg.FileName);
            }
        }

        private void miOpenDb_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog { Filter = DbFileFilter })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    OpenDatabase(dlg.FileName);
            }
        }

        private void miMergeDb_Click(object sender, EventArgs e)
        {
            if (!DbOpened())
                return;
            using (var dlg = new OpenFileDialog { Filter = DbFileFilter, Multiselect = true })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    MergeDatabases(dlg.FileNames);
            }
        }

        private void miExport_Click(object sender, EventArgs e)
        {
            if (!DbOpened())
                return;
            using (var form = new FormDataOutput { DbConn = _db })
                form.ShowDialog(this);
        }

        private void iPrevPage_Click(object sender, EventArgs e)
        {
            if (DbOpened())
                ShowPage(_page - 1);
        }

        private void iNextPage_Click(object sender, EventArgs e)
        {
            if (DbOpened())
                ShowPage(_page + 1);
        }

        private void iFilte_Click(object sender, EventArgs e)
        {
            if (DbOpened())
                Filte(tbFilte.Text);
        }

        private void miOpenWebsite_Click(object sender, EventArgs e)
        {
            lvCompany.OpenSelectedWebsite();
        }

        /// <summary>
        /// Adds the selected company's id to the black users.
        /// </summary>
        internal void MarkSelectedAsBlackUser()
        {
            var info = lvCompany.GetSelectedCompanyInfo();
            if (info == null)
                return;
            // The company id becomes the WangWang id and the company name the memo.
            var user = new BlackUser { WangWangId = info.Id, Memo = info.CompanyName };
            // Stored in the center database first, then the in-memory store, then the row is
            // marked.
            AliBeeGlobal.CenterDb.AddBlackUser(user);
            AliBeeGlobal.BlackUserStore.Add(user);
            lvCompany.MarkAsBlackUser(info.Id);
        }

        private void miMarkBlackUser_Click(object sender, EventArgs e)
        {
            MarkSelectedAsBlackUser();
        }

        private void miBlackUser_Click(object sender, EventArgs e)
        {
            using (var form = new FormBlackUserManager { CenterDb = AliBeeGlobal.CenterDb })
                form.ShowDialog(this);
            // Reloaded after the dialog, which edits the center database; the page is redrawn only
            // when a database is open.
            AliBeeGlobal.ReloadBlackUserStore();
            if (_db != null)
                ShowPage(_page);
        }

        private void iAddTask_Click(object sender, EventArgs e)
        {
            if (DbOpened() && tbTaskName.Text.Trim().Length > 0)
                AddMarkingTask(tbTaskName.Text.Trim());
        }

        private void iRemoveTask_Click(object sender, EventArgs e)
        {
            if (SelectedTask != null)
                RemoveMarkingTask(SelectedTask);
        }

        private void iShowTask_Click(object sender, EventArgs e)
        {
            if (SelectedTask != null)
                ShowMarkingTask(SelectedTask);
        }

        internal SMSContactorCollection Contactors
        {
            get { return _contactors; }
        }

        internal SMSTaskCollection WaitTasks
        {
            get { return _waitTasks; }
        }

        internal UCContactorGroupView ContactorGroupView
        {
            get { return ucContactorGroupView; }
        }

        internal UCSMSTaskPanel SmsTaskPanel
        {
            get { return ucSmsTaskPanel; }
        }

        /// <summary>
        /// Opens the SMS store (with the program's password) and shows its contacts and waiting
        /// tasks.
        /// </summary>
        private void OpenSmsStore()
        {
            // Opened in the constructor, whether or not a company database is open.
            _smsDb = new SqliteDbAccess(AliBeeGlobal.SmsDbFileName, Database.DefaultPasswd);
            _contactors = new SMSContactorCollection(_smsDb);
            _waitTasks = new SMSTaskCollection(_smsDb, new[] { SMSTaskState.Waiting });
            SMSContactorDataProvider.DbAccess = _smsDb;
            ucContactorGroupView.Initialize();
            ucSmsTaskPanel.AddTaskRange(new List<SMSTask>(_waitTasks.GetAll()));
        }

        internal void ReloadContactors()
        {
            ucContactorGroupView.ClearAll();
            ucContactorGroupView.Initialize();
        }

        internal FormImportData CreateImportForm()
        {
            var form = new FormImportData(_contactors);
            // The reload is queued on the window thread.
            form.ImportSuccess += (s, e) => OnUiThread(ReloadContactors);
            return form;
        }

        internal SMSContactorGroup AddContactorGroup(string name)
        {
            var group = new SMSContactorGroup(Guid.NewGuid().ToString(), name);
            _contactors.PutGroup(group);
            ucContactorGroupView.AddGroup(group);
            return group;
        }

        internal WorkProcessMessageListPanel SmsMessages
        {
            get { return ucSmsMessages; }
        }

        /// <summary>
        /// Sends the waiting tasks through the service in the background, showing its messages and
        /// each task that is done.
        /// </summary>
        internal MissionCenter StartSending(ISMSService service)
        {
            // Each start makes a new center and replaces the reference that StopSending uses.
            _missionCenter = new MissionCenter(service, _waitTasks);
            _missionCenter.TrigglingMessage += msg => OnUiThread(() => ucSmsMessages.AddMessage(msg));
            _missionCenter.SMSTaskDone += (task, e) => OnUiThread(() => ucSmsTaskPanel.MoveToDone((SMSTask)task));
            _missionCenter.CenterStopped += (s, e) => OnUiThread(() =>
            {
                iStartSend.Enabled = true;
                ucSmsLicViewer.Reset();
            });
            // Stays disabled until CenterStopped, so the button starts only one center at a time.
            iStartSend.Enabled = false;
            _missionCenter.Start();
            return _missionCenter;
        }

        /// <summary>
        /// Runs the action on the window's thread, unless the window is gone.
        /// </summary>
        private void OnUiThread(MethodInvoker action)
        {
            try
            {
                // BeginInvoke throws InvalidOperationException once the window handle is gone;
                // late updates from background threads are then dropped.
                BeginInvoke(action);
            }
            catch (InvalidOperationException)
            {
            }
        }

        internal void StopSending()
        {
            if (_missionCenter != null)
                _missionCenter.Stop();
        }

        private void iStartSend_Click(object sender, EventArgs e)
        {
            StartSending(new AliBee.MarketingWay.West263LicService());
        }

        private void iStopSend_Click(object sender, EventArgs e)
        {
            StopSending();
        }

        private void iImportContactor_Click(object sender, EventArgs e)
        {
            using (var form = CreateImportForm())
                form.ShowDialog(this);
        }

        private void iAddGroup_Click(object sender, EventArgs e)
        {
            if (tbGroupName.Text.Trim().Length > 0)
                AddContactorGroup(tbGroupName.Text.Trim());
            // Cleared even when the name was blank.
            tbGroupName.Clear();
        }

        /// <summary>
        /// Stores the new tasks, with the content typed on the page, and lists them as waiting.
        /// </summary>
        private void ucContactorGroupView_AddingNewSMSTasks(object sender, EventArgs e)
        {
            var tasks = ((SMSSendDataEventArgs)e).TaskList;
            foreach (var task in tasks)
            {
                // Every new task gets a fresh id, replacing any it had.
                task.TaskId = Guid.NewGuid().ToString();
                // The content comes from the SMS tab's box, not from the task tab's.
                task.SMSContent = tbSmsContent.Text;
            }
            _waitTasks.PutRange(tasks);
            ucSmsTaskPanel.AddTaskRange(new List<SMSTask>(tasks));
        }

        private void ucContactorGroupView_RemovingSMSContactors(object sender, EventArgs e)
        {
            _contactors.RemoveRange(((SMSSendContactEventArgs)e).ContactorList);
            ReloadContactors();
        }

        private void ucContactorGroupView_AfterRemoveGroup(object sender, EventArgs e)
        {
            var group = ((SMSSendGroupDeleteEventArgs)e).Group;
            if (group == null)
                return;
            _contactors.RemoveGroup(group);
            ReloadContactors();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Sending is stopped before the company database is closed.
            StopSending();
            if (_db != null)
                _db.Close();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Browses a table of the open database that is not the company table.
        /// </summary>
        private class TableBrowser : IBrowseDatabase
        {
            private readonly Func<int> _getTotalCount;
            private readonly Func<int, int, CompanyInfoCollection> _getListFormPage;

            public TableBrowser(Func<int> getTotalCount, Func<int, int, CompanyInfoCollection> getListFormPage)
            {
                _getTotalCount = getTotalCount;
                _getListFormPage = getListFormPage;
            }

            public int GetTotalCount()
            {
                return _getTotalCount();
            }

            public CompanyInfoCollection GetListFormPage(int page, int itemsOfEveryPage)
            {
                return _getListFormPage(page, itemsOfEveryPage);
            }
        }

        private void InitializeComponent()
        {
            this.menuMain = new MenuStrip();
            this.miFile = new ToolStripMenuItem("文件");
            this.miNewDb = new ToolStripMenuItem("新建数据库...", null, this.miNewDb_Click);
            this.miOpenDb = new ToolStripMenuItem("打开数据库...", null, this.miOpenDb_Click);
            this.miMergeDb = new ToolStripMenuItem("合并数据库...", null, this.miMergeDb_Click);
            this.miExport = new ToolStripMenuItem("导出数据...", null, this.miExport_Click);
            this.miTools = new ToolStripMenuItem("工具");
            this.miQuery = new ToolStripMenuItem("查询");
            this.miNewQuery = new ToolStripMenuItem("新建查询...", null, this.miNewQuery_Click);
            this.miBlackUser = new ToolStripMenuItem("黑名单管理...", null, this.miBlackUser_Click);
            this.tabScreens = new TabControl();
            this.tpCompany = new TabPage("公司");
            this.tpTask = new TabPage("营销任务");
            this.tpSmsLicence = new TabPage("短信许可");
            this.pnCompanyBar = new Panel();
            this.iPrevPage = new Button();
            this.iNextPage = new Button();
            this.lbPage = new Label();
            this.tbFilte = new TextBox();
            this.iFilte = new Button();
            this.lvCompany = new MarkingMissionListView();
            this.cmCompany = new ContextMenuStrip();
            this.miOpenWebsite = new ToolStripMenuItem("打开网站", null, this.miOpenWebsite_Click);
            this.miMarkBlackUser = new ToolStripMenuItem("加入黑名单", null, this.miMarkBlackUser_Click);
            this.pnTaskBar = new Panel();
            this.tbTaskName = new TextBox();
            this.iAddTask = new Button();
            this.iRemoveTask = new Button();
            this.iShowTask = new Button();
            this.lvTask = new ListView();
            this.cbSmsGateway = new ComboBox();
            this.tbSmsContent = new TextBox();
            this.iSendTaskSms = new Button();
            this.iStopTaskSms = new Button();
            this.iSendTaskWangWang = new Button();
            this.lbTaskSms = new Label();
            this.ucSmsLicViewer = new UCSMSLicViewer();
            this.tpSms = new TabPage("短信");
            this.pnSmsBar = new Panel();
            this.iImportContactor = new Button();
            this.tbGroupName = new TextBox();
            this.iAddGroup = new Button();
            this.lbSmsContent = new Label();
            this.tbTaskSmsContent = new TextBox();
            this.ucContactorGroupView = new UCContactorGroupView();
            this.ucSmsTaskPanel = new UCSMSTaskPanel();
            this.iStartSend = new Button();
            this.iStopSend = new Button();
            this.ucSmsMessages = new WorkProcessMessageListPanel();
            this.SuspendLayout();
            // menuMain
            this.miFile.DropDownItems.AddRange(new ToolStripItem[] { this.miNewDb, this.miOpenDb, this.miMergeDb, this.miExport });
            this.miTools.DropDownItems.Add(this.miBlackUser);
            this.miQuery.DropDownItems.Add(this.miNewQuery);
            this.menuMain.Items.AddRange(new ToolStripItem[] { this.miFile, this.miQuery, this.miTools });
            // pnCompanyBar
            this.pnCompanyBar.Dock = DockStyle.Top;
            this.pnCompanyBar.Height = 30;
            this.iPrevPage.Text = "上一页";
            this.iPrevPage.SetBounds(4, 3, 70, 24);
            this.iPrevPage.Click += this.iPrevPage_Click;
            this.iNextPage.Text = "下一页";
            this.iNextPage.SetBounds(78, 3, 70, 24);
            this.iNextPage.Click += this.iNextPage_Click;
            this.lbPage.SetBounds(154, 7, 200, 20);
            this.tbFilte.SetBounds(360, 4, 300, 22);
            this.iFilte.Text = "筛选";
            this.iFilte.SetBounds(664, 3, 70, 24);
            this.iFilte.Click += this.iFilte_Click;
            this.pnCompanyBar.Controls.AddRange(new Control[] { this.iPrevPage, this.iNextPage, this.lbPage, this.tbFilte, this.iFilte });
            // lvCompany
            this.cmCompany.Items.AddRange(new ToolStripItem[] { this.miOpenWebsite, this.miMarkBlackUser });
            this.lvCompany.ContextMenuStrip = this.cmCompany;
            this.lvCompany.Dock = DockStyle.Fill;
            this.tpCompany.Controls.Add(this.lvCompany);
            this.tpCompany.Controls.Add(this.pnCompanyBar);
            // pnTaskBar
            this.pnTaskBar.Dock = DockStyle.Top;
            this.pnTaskBar.Height = 58;
            this.tbTaskName.SetBounds(4, 4, 200, 22);
            this.iAddTask.Text = "新建任务";
            this.iAddTask.SetBounds(208, 3, 80, 24);
            this.iAddTask.Click += this.iAddTask_Click;
            this.iRemoveTask.Text = "删除任务";
            this.iRemoveTask.SetBounds(292, 3, 80, 24);
            this.iRemoveTask.Click += this.iRemoveTask_Click;
            this.iShowTask.Text = "查看任务";
            this.iShowTask.SetBounds(376, 3, 80, 24);
            this.iShowTask.Click += this.iShowTask_Click;
            this.cbSmsGateway.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSmsGateway.Items.AddRange(new object[] { "大掌柜", "JXu", "微娜多" });
            this.cbSmsGateway.SelectedIndex = 0;
            this.cbSmsGateway.SetBounds(4, 32, 80, 22);
            this.tbTaskSmsContent.SetBounds(88, 32, 300, 22);
            this.iSendTaskSms.Text = "短信营销";
            this.iSendTaskSms.SetBounds(392, 31, 80, 24);
            this.iSendTaskSms.Click += this.iSendTaskSms_Click;
            this.iSendTaskWangWang.Text = "旺旺营销";
            this.iSendTaskWangWang.SetBounds(476, 31, 80, 24);
            this.iSendTaskWangWang.Click += this.iSendTaskWangWang_Click;
            this.iStopTaskSms.Text = "停止";
            this.iStopTaskSms.SetBounds(560, 31, 60, 24);
            this.iStopTaskSms.Click += this.iStopTaskSms_Click;
            this.lbTaskSms.SetBounds(624, 35, 400, 20);
            this.pnTaskBar.Controls.AddRange(new Control[] { this.tbTaskName, this.iAddTask, this.iRemoveTask, this.iShowTask,
                this.cbSmsGateway, this.tbTaskSmsContent, this.iSendTaskSms, this.iSendTaskWangWang, this.iStopTaskSms, this.lbTaskSms });
            // lvTask
            this.lvTask.View = View.Details;
            this.lvTask.FullRowSelect = true;
            this.lvTask.MultiSelect = false;
            this.lvTask.Columns.Add("任务", 200);
            this.lvTask.Columns.Add("创建时间", 150);
            this.lvTask.Columns.Add("数量", 80);
            this.lvTask.Columns.Add("完成", 80);
            this.lvTask.Dock = DockStyle.Fill;
            this.tpTask.Controls.Add(this.lvTask);
            this.tpTask.Controls.Add(this.pnTaskBar);
            // pnSmsBar
            this.pnSmsBar.Dock = DockStyle.Top;
            this.pnSmsBar.Height = 30;
            this.iImportContactor.Text = "导入联系人...";
            this.iImportContactor.SetBounds(4, 3, 100, 24);
            this.iImportContactor.Click += this.iImportContactor_Click;
            this.tbGroupName.SetBounds(112, 4, 120, 22);
            this.iAddGroup.Text = "新建组";
            this.iAddGroup.SetBounds(236, 3, 70, 24);
            this.iAddGroup.Click += this.iAddGroup_Click;
            this.lbSmsContent.Text = "短信内容";
            this.lbSmsContent.SetBounds(316, 7, 60, 20);
            this.tbSmsContent.SetBounds(378, 4, 300, 22);
            this.iStartSend.Text = "开始发送";
            this.iStartSend.SetBounds(684, 3, 80, 24);
            this.iStartSend.Click += this.iStartSend_Click;
            this.tabScreens.SelectedIndexChanged += this.tabScreens_SelectedIndexChanged;
            this.iStopSend.Text = "停止发送";
            this.iStopSend.SetBounds(768, 3, 80, 24);
            this.iStopSend.Click += this.iStopSend_Click;
            this.pnSmsBar.Controls.AddRange(new Control[] { this.iImportContactor, this.tbGroupName, this.iAddGroup, this.lbSmsContent, this.tbSmsContent, this.iStartSend, this.iStopSend });
            this.ucSmsMessages.Dock = DockStyle.Bottom;
            this.ucSmsMessages.Height = 150;
            // ucContactorGroupView, ucSmsTaskPanel
            this.ucContactorGroupView.Dock = DockStyle.Left;
            this.ucContactorGroupView.Width = 300;
            this.ucContactorGroupView.AddingNewSMSTasks += this.ucContactorGroupView_AddingNewSMSTasks;
            this.ucContactorGroupView.RemovingSMSContactors += this.ucContactorGroupView_RemovingSMSContactors;
            this.ucContactorGroupView.AfterRemoveGroup += this.ucContactorGroupView_AfterRemoveGroup;
            this.ucSmsTaskPanel.Dock = DockStyle.Fill;
            this.tpSms.Controls.Add(this.ucSmsTaskPanel);
            this.tpSms.Controls.Add(this.ucSmsMessages);
            this.tpSms.Controls.Add(this.ucContactorGroupView);
            this.tpSms.Controls.Add(this.pnSmsBar);
            // ucSmsLicViewer
            this.ucSmsLicViewer.Dock = DockStyle.Fill;
            this.tpSmsLicence.Controls.Add(this.ucSmsLicViewer);
            // tabScreens
            this.tabScreens.Dock = DockStyle.Fill;
            this.tabScreens.TabPages.AddRange(new[] { this.tpCompany, this.tpTask, this.tpSms, this.tpSmsLicence });
            // FormMain
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.tabScreens);
            this.Controls.Add(this.menuMain);
            this.MainMenuStrip = this.menuMain;
            this.Text = "营销助手";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
