/*
 * Owner-drawn sortable list of companies, one row per CompanyInfo with 32 columns. CreateNewItem
 * builds a row of 32 empty subitems and SetItemData fills them by fixed index, so the column order
 * set up in InitializeComponent and these indices must stay in step. For each of four contact
 * channels a row shows the send count, the time of the last entry after sorting, and all contents
 * joined. Insert adds rows at the top and trims the list to MaxLines, and rows of blacklisted ids
 * are colored with BlackUserColor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SelbeDor.UI;
using System.Windows.Forms;
using AliBee.Update;
using System.Drawing;

namespace AliBee
{
    class MarkingMissionListView : SortListView, IBrowseDatabaseView
    {
        /// <summary>
        /// Zero or less means Insert keeps every row.
        /// </summary>
        int _maxLines;

        public int MaxLines
        {
            get
            {
                return this._maxLines;
            }
            set
            {
                this._maxLines = value;
            }
        }

        /// <summary>
        /// Changing the color recolors no existing row; it applies only to rows filled afterwards
        /// and to MarkAsBlackUser calls.
        /// </summary>
        private Color _blackUserColor = Color.LightPink;
        public Color BlackUserColor
        {
            get
            {
                return _blackUserColor;
            }
            set
            {
                _blackUserColor = value;
            }
        }

        public MarkingMissionListView()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Each header's position in the Columns array, not its field name, decides which subitem
        /// it shows.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader colCompany;
        private System.Windows.Forms.ColumnHeader colMainBus;
        private System.Windows.Forms.ColumnHeader colMan;
        private System.Windows.Forms.ColumnHeader colTel;
        private System.Windows.Forms.ColumnHeader colMobile;
        private System.Windows.Forms.ColumnHeader colFax;
        private System.Windows.Forms.ColumnHeader colEmail;
        private System.Windows.Forms.ColumnHeader colWW;
        private System.Windows.Forms.ColumnHeader colContactWWCnt;
        private System.Windows.Forms.ColumnHeader colContactWWTm;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader colContactWWNr;
        private System.Windows.Forms.ColumnHeader colContactSMSCnt;
        private System.Windows.Forms.ColumnHeader colContactSMSTm;
        private System.Windows.Forms.ColumnHeader colContactSMSNr;
        private System.Windows.Forms.ColumnHeader colContactPMCnt;
        private System.Windows.Forms.ColumnHeader colContactPMTm;
        private System.Windows.Forms.ColumnHeader colContactPMNr;
        private System.Windows.Forms.ColumnHeader colContactEMCnt;
        private System.Windows.Forms.ColumnHeader colContactEMTm;
        private System.Windows.Forms.ColumnHeader colContactEMNr;
        private System.Windows.Forms.ColumnHeader colBrandName;
        private System.Windows.Forms.ColumnHeader colCerSystem;
        private System.Windows.Forms.ColumnHeader colEmployeesNum;
        private System.Windows.Forms.ColumnHeader colLegalPerson;
        private System.Windows.Forms.ColumnHeader colAddress;
        private System.Windows.Forms.ColumnHeader colRunModel;
        private System.Windows.Forms.ColumnHeader colSex;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.ColumnHeader colFunding;
        private ColumnHeader colPos;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds the 32 column headers and the two-image list used for row icons. The order of
        /// Columns.AddRange must match the subitem indices used by CreateNewItem and SetItemData,
        /// from alibaba_id at 0 to colPos at 31; a reordered or inserted column would show another
        /// field's data.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarkingMissionListView));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.colCompany = new System.Windows.Forms.ColumnHeader();
            this.colMainBus = new System.Windows.Forms.ColumnHeader();
            this.colMan = new System.Windows.Forms.ColumnHeader();
            this.colTel = new System.Windows.Forms.ColumnHeader();
            this.colMobile = new System.Windows.Forms.ColumnHeader();
            this.colFax = new System.Windows.Forms.ColumnHeader();
            this.colEmail = new System.Windows.Forms.ColumnHeader();
            this.colWW = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.colBrandName = new System.Windows.Forms.ColumnHeader();
            this.colCerSystem = new System.Windows.Forms.ColumnHeader();
            this.colEmployeesNum = new System.Windows.Forms.ColumnHeader();
            this.colLegalPerson = new System.Windows.Forms.ColumnHeader();
            this.colAddress = new System.Windows.Forms.ColumnHeader();
            this.colRunModel = new System.Windows.Forms.ColumnHeader();
            this.colSex = new System.Windows.Forms.ColumnHeader();
            this.colContactWWCnt = new System.Windows.Forms.ColumnHeader();
            this.colContactWWTm = new System.Windows.Forms.ColumnHeader();
            this.colContactWWNr = new System.Windows.Forms.ColumnHeader();
            this.colContactSMSCnt = new System.Windows.Forms.ColumnHeader();
            this.colContactSMSTm = new System.Windows.Forms.ColumnHeader();
            this.colContactSMSNr = new System.Windows.Forms.ColumnHeader();
            this.colContactPMCnt = new System.Windows.Forms.ColumnHeader();
            this.colContactPMTm = new System.Windows.Forms.ColumnHeader();
            this.colContactPMNr = new System.Windows.Forms.ColumnHeader();
            this.colContactEMCnt = new System.Windows.Forms.ColumnHeader();
            this.colContactEMTm = new System.Windows.Forms.ColumnHeader();
            this.colContactEMNr = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colFunding = new System.Windows.Forms.ColumnHeader();
            this.colPos = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Alibaba_16.ico");
            this.imageList1.Images.SetKeyName(1, "1688,ico.png");
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "alibaba_id";
            this.columnHeader1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader1.Width = 77;
            // 
            // colCompany
            // 
            this.colCompany.Text = "公司";
            this.colCompany.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colCompany.Width = 129;
            // 
            // colMainBus
            // 
            this.colMainBus.Text = "主营业务";
            this.colMainBus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colMainBus.Width = 87;
            // 
            // colMan
            // 
            this.colMan.Text = "联系人";
            this.colMan.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colMan.Width = 109;
            // 
            // colTel
            // 
            this.colTel.Text = "固话";
            this.colTel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colTel.Width = 102;
            // 
            // colMobile
            // 
            this.colMobile.Text = "手机";
            this.colMobile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colMobile.Width = 101;
            // 
            // colFax
            // 
            this.colFax.Text = "传真";
            this.colFax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colFax.Width = 104;
            // 
            // colEmail
            // 
            this.colEmail.Text = "Email";
            this.colEmail.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colEmail.Width = 94;
            // 
            // colWW
            // 
            this.colWW.Text = "旺旺";
            this.colWW.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "网址";
            this.columnHeader10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader10.Width = 80;
            // 
            // colBrandName
            // 
            this.colBrandName.Text = "品牌";
            this.colBrandName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colBrandName.Width = 84;
            // 
            // colCerSystem
            // 
            this.colCerSystem.Text = "认证体系";
            this.colCerSystem.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colCerSystem.Width = 92;
            // 
            // colEmployeesNum
            // 
            this.colEmployeesNum.Text = "员工";
            this.colEmployeesNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colEmployeesNum.Width = 92;
            // 
            // colLegalPerson
            // 
            this.colLegalPerson.Text = "法人代表";
            this.colLegalPerson.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colLegalPerson.Width = 72;
            // 
            // colAddress
            // 
            this.colAddress.Text = "地址";
            this.colAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colAddress.Width = 109;
            // 
            // colRunModel
            // 
            this.colRunModel.Text = "经营";
            this.colRunModel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colRunModel.Width = 72;
            // 
            // colSex
            // 
            this.colSex.Text = "性别";
            this.colSex.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colSex.Width = 48;
            // 
            // colContactWWCnt
            // 
            this.colContactWWCnt.Text = "阿里发送";
            this.colContactWWCnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // colContactWWTm
            // 
            this.colContactWWTm.Text = "时间";
            this.colContactWWTm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colContactWWTm.Width = 80;
            // 
            // colContactWWNr
            // 
            this.colContactWWNr.Text = "内容";
            this.colContactWWNr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colContactWWNr.Width = 70;
            // 
            // colContactSMSCnt
            // 
            this.colContactSMSCnt.Text = "短信发送";
            this.colContactSMSCnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // colContactSMSTm
            // 
            this.colContactSMSTm.Text = "时间";
            this.colContactSMSTm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colContactSMSTm.Width = 80;
            // 
            // colContactSMSNr
            // 
            this.colContactSMSNr.Text = "内容";
            this.colContactSMSNr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colContactSMSNr.Width = 70;
            // 
            // colContactPMCnt
            // 
            this.colContactPMCnt.Text = "邮箱发送次数";
            this.colContactPMCnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // colContactPMTm
            // 
            this.colContactPMTm.Text = "上次发送时间";
            this.colContactPMTm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colContactPMTm.Width = 80;
            // 
            // colContactPMNr
            // 
            this.colContactPMNr.Text = "内容";
            this.colContactPMNr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colContactPMNr.Width = 70;
            // 
            // colContactEMCnt
            // 
            this.colContactEMCnt.Text = "商务通发送次数";
            this.colContactEMCnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // colContactEMTm
            // 
            this.colContactEMTm.Text = "上次发送时间";
            this.colContactEMTm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colContactEMTm.Width = 80;
            // 
            // colContactEMNr
            // 
            this.colContactEMNr.Text = "内容";
            this.colContactEMNr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colContactEMNr.Width = 70;
            // 
            // colType
            // 
            this.colType.Text = "类型";
            this.colType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colType.Width = 145;
            // 
            // colFunding
            // 
            this.colFunding.Text = "资金";
            this.colFunding.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // colPos
            // 
            this.colPos.Text = "国家";
            this.colPos.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // MarkingMissionListView
            // 
            this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.colCompany,
            this.colMainBus,
            this.colMan,
            this.colTel,
            this.colMobile,
            this.colFax,
            this.colEmail,
            this.colWW,
            this.columnHeader10,
            this.colBrandName,
            this.colCerSystem,
            this.colEmployeesNum,
            this.colLegalPerson,
            this.colAddress,
            this.colRunModel,
            this.colSex,
            this.colContactWWCnt,
            this.colContactWWTm,
            this.colContactWWNr,
            this.colContactSMSCnt,
            this.colContactSMSTm,
            this.colContactSMSNr,
            this.colContactPMCnt,
            this.colContactPMTm,
            this.colContactPMNr,
            this.colContactEMCnt,
            this.colContactEMTm,
            this.colContactEMNr,
            this.colType,
            this.colFunding,
            this.colPos});
            this.OwnerDraw = true;
            this.SmallImageList = this.imageList1;
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Only the first selected row counts; null when nothing is selected or its Tag is not a
        /// CompanyInfo.
        /// </summary>
        public CompanyInfo GetSelectedCompanyInfo()
        {
            CompanyInfo compInfo = null;
            if (this.SelectedItems.Count > 0 && this.SelectedItems[0] != null)
            {
                compInfo = this.SelectedItems[0].Tag as CompanyInfo;
            }
            return compInfo;
        }

        /// <summary>
        /// Compares each row's first column text exactly with id; EndUpdate in finally resumes
        /// drawing even when the loop throws. Only rows already present change; rows added later
        /// get the color in SetItemData.
        /// </summary>
        public void MarkAsBlackUser(string id)
        {
            BeginUpdate();
            try
            {
                foreach (ListViewItem item in Items)
                {
                    if (item.Text == id)
                    {
                        item.ForeColor = _blackUserColor;
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Each item goes to the top, so the collection ends up reversed: A, B, C leaves C first.
        /// </summary>
        public void InsertRange(CompanyInfoCollection infoList)
        {
            foreach (CompanyInfo info in infoList)
            {
                this.Insert(info);
            }
        }

        private ListViewItem CreateDataItem(CompanyInfo info)
        {
            ListViewItem item = this.CreateNewItem();
            this.SetItemData(item, info);
            return item;
        }

        /// <summary>
        /// Example: MaxLines 3 with three rows; inserting gives four, and RemoveAt(3) drops the
        /// bottom, oldest row. Rows past the limit are always cut from the bottom.
        /// </summary>
        public void Insert(CompanyInfo info)
        {
            Items.Insert(0, CreateDataItem(info));
            if (MaxLines > 0)
            {
                while (Items.Count > MaxLines)
                {
                    Items.RemoveAt(MaxLines);
                }
            }
        }

        public void ClearItems()
        {
            Items.Clear();
        }

        /// <summary>
        /// A new ListViewItem already has subitem 0, so 31 Adds give 32; the Tags hold field names,
        /// while SetItemData addresses subitems only by index.
        /// </summary>
        private ListViewItem CreateNewItem()
        {
            ListViewItem item = new ListViewItem();
            item.SubItems[0].Text = "";
            item.SubItems[0].Tag = "alibaba_id";
            item.SubItems.Add("");
            item.SubItems[1].Tag = "company";
            item.SubItems.Add("");
            item.SubItems[2].Tag = "mainBus";
            item.SubItems.Add("");
            item.SubItems[3].Tag = "man";
            item.SubItems.Add("");
            item.SubItems[4].Tag = "tel";
            item.SubItems.Add("");
            item.SubItems[5].Tag = "mobile";
            item.SubItems.Add("");
            item.SubItems[6].Tag = "fax";
            item.SubItems.Add("");
            item.SubItems[7].Tag = "email";
            item.SubItems.Add("");
            item.SubItems[8].Tag = "wangwang";
            item.SubItems.Add("");
            item.SubItems[9].Tag = "alibaba_url";
            item.SubItems.Add("");
            item.SubItems[10].Tag = "brand_name";
            item.SubItems.Add("");
            item.SubItems[11].Tag = "cer_sys";
            item.SubItems.Add("");
            item.SubItems[12].Tag = "employeesNum";
            item.SubItems.Add("");
            item.SubItems[13].Tag = "legalPerson";
            item.SubItems.Add("");
            item.SubItems[14].Tag = "address";
            item.SubItems.Add("");
            item.SubItems[15].Tag = "busiPatt";
            item.SubItems.Add("");
            item.SubItems[16].Tag = "sex";
            //WW
            item.SubItems.Add("");
            item.SubItems[17].Tag = "ww_last_cnt";
            item.SubItems.Add("");
            item.SubItems[18].Tag = "ww_last_tm";
            item.SubItems.Add("");
            item.SubItems[19].Tag = "ww_last_cnt_content";
            //SMS
            item.SubItems.Add("");
            item.SubItems[20].Tag = "sms_last_cnt";
            item.SubItems.Add("");
            item.SubItems[21].Tag = "sms_last_tm";
            item.SubItems.Add("");
            item.SubItems[22].Tag = "sms_last_cnt_content";
            //PM
            item.SubItems.Add("");
            item.SubItems[23].Tag = "pm_last_cnt";
            item.SubItems.Add("");
            item.SubItems[24].Tag = "pm_last_tm";
            item.SubItems.Add("");
            item.SubItems[25].Tag = "pm_last_cnt_content";
            //EM
            item.SubItems.Add("");
            item.SubItems[26].Tag = "em_last_cnt";
            item.SubItems.Add("");
            item.SubItems[27].Tag = "em_last_tm";
            item.SubItems.Add("");
            item.SubItems[28].Tag = "em_last_cnt_content";
            //Type
            item.SubItems.Add("");
            item.SubItems[29].Tag = "type";
            //funding
            item.SubItems.Add("");
            item.SubItems[30].Tag = "funding";
            //position
            item.SubItems.Add("");
            item.SubItems[31].Tag = "pos";
            return item;
        }

        /// <summary>
        /// Tag holds the CompanyInfo so GetSelectedCompanyInfo can return it; texts not set below
        /// keep the empty strings from CreateNewItem.
        /// </summary>
        private void SetItemData(ListViewItem item, CompanyInfo info)
        {
            item.ImageIndex = 0;
            item.Tag = info;
            item.SubItems[0].Text = info.Id;
            item.SubItems[0].Tag = info.Id;
            item.SubItems[1].Text = info.CompanyName;
            item.SubItems[2].Text = info.MainBusiness;
            item.SubItems[3].Text = info.Contactor;
            item.SubItems[4].Text = info.Telephone;
            item.SubItems[5].Text = info.Mobile;

            item.SubItems[6].Text = info.Fax;
            item.SubItems[7].Text = info.Email;
            item.SubItems[8].Text = info.WangWanrNo;
            item.SubItems[9].Text = info.AlibabaUrl;
            item.SubItems[10].Text = info.BrandName;
            item.SubItems[11].Text = info.CertificationSystem;
            item.SubItems[12].Text = info.EmployeesNum;
            item.SubItems[13].Text = info.LegalPerson;
            item.SubItems[14].Text = info.CompanyAddress;
            item.SubItems[15].Text = info.BusinessPattern;
            item.SubItems[16].Text = info.Gender;

            var sentWangList = info.MarkingProcesses;

            // The count is taken before sorting; the time shown comes from the element that is
            // last after Sort.
            item.SubItems[17].Text = sentWangList.Count.ToString();
            sentWangList.Sort();
            // When HasTime or HasContent is false, the time or content column stays empty.
            if (sentWangList.HasTime)
            {
                item.SubItems[18].Text = GetTime(sentWangList[sentWangList.Count - 1].Time);
            }

            if (sentWangList.HasContent)
            {
                // Contents are joined with a trailing slash, e.g. "a" and "b" give "a/b/".
                item.SubItems[19].Text = GetMarkingProcess(sentWangList);
            }
            //SMS
            var smsList = info.SmsMarkingProcesses;
            item.SubItems[20].Text = smsList.Count.ToString();

            smsList.Sort();
            if (smsList.HasTime)
            {
                item.SubItems[21].Text = GetTime(smsList[smsList.Count - 1].Time);
            }

            if (smsList.HasContent)
            {
                item.SubItems[22].Text = GetMarkingProcess(smsList);
            }
            //PM
            var pmList = info.MailMarkingProcesses;
            item.SubItems[23].Text = pmList.Count.ToString();

            pmList.Sort();
            if (pmList.HasTime)
            {
                item.SubItems[24].Text = GetTime(pmList[pmList.Count - 1].Time);
            }

            if (pmList.HasContent)
            {
                item.SubItems[25].Text = GetMarkingProcess(pmList);
            }
            //EM
            var emList = info.EmMarkingProcesses;
            item.SubItems[26].Text = emList.Count.ToString();

            emList.Sort();
            if (emList.HasTime)
            {
                item.SubItems[27].Text = GetTime(emList[emList.Count - 1].Time);
            }

            if (emList.HasContent)
            {
                item.SubItems[28].Text = GetMarkingProcess(emList);
            }
            //Type 
            item.SubItems[29].Text = ((int)info.TargetType).ToString();
            // Premium suppliers get image 1 instead of the default image 0 set above.
            if (info.WebTargetType == WebTargetType.GongYingPreMium)
            {
                item.ImageIndex = 1;
            }
            item.SubItems[30].Text = info.Funding;
            item.SubItems[31].Text = info.Position;

            // An exact type match, so subclasses are not colored red; the blacklist check after it
            // overrides red.
            if (info.GetType() == typeof(GongYingBlackListCompanyInfo))
            {
                item.ForeColor = Color.Red;
            }
            if (IsBlackUser(item.Text))
            {
                item.ForeColor = _blackUserColor;
            }
        }

        /// <summary>
        /// Default ToString, formatted by the current culture.
        /// </summary>
        static string GetTime(DateTime t)
        {
            return t.ToString();
        }

        static string GetMarkingProcess(MarkingProcessCollection mkpList)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (var mkp in mkpList)
            {
                sb.Append(mkp.Content);
                sb.Append("/");
            }
            return sb.ToString();
        }

        /// <summary>
        /// The shared store is queried on every row fill, so a row added after its id was
        /// blacklisted is colored at once.
        /// </summary>
        private static bool IsBlackUser(string id)
        {
            return AliBeeGlobal.BlackUserStore.IsBlackUser(id);
        }

        /// <summary>
        /// Acts only when exactly one row is selected and its website column, subitem 9, is not
        /// blank.
        /// </summary>
        public void OpenSelectedWebsite()
        {
            if (this.SelectedItems.Count == 1)
            {
                string url = this.SelectedItems[0].SubItems[9].Text;
                if (!string.IsNullOrWhiteSpace(url))
                {
                    AliBeeGlobal.OpenPage(url);
                }
            }
        }
    }
}
