using System;
using System.Drawing;
using System.Windows.Forms;
using SearchEngines.AlibabaChina;
using SelbeDor;

namespace AliBee
{
    /// <summary>
    /// 查询向导: the query (keywords, or province and industry) and then its filter, stepped
    /// through with 上一步/下一步/完成.
    /// </summary>
    internal class FormQueryWizard : Form, IWizardButtonPanel
    {
        /// <summary>
        /// Indexes into buttons and the value passed to ButtonClick; the order must match the texts
        /// array in the constructor.
        /// </summary>
        internal const int BackButton = 0, NextButton = 1, FinishButton = 2;

        private readonly TabControl tabSteps = new TabControl { Dock = DockStyle.Top, Height = 150 };
        private readonly WizardTabPage tpQuery = new WizardTabPage { Text = "查询" };
        private readonly WizardFilteTabPage tpFilte = new WizardFilteTabPage { Text = "筛选" };
        private readonly Button[] buttons = new Button[3];
        internal readonly RadioButton ByKeywords = new RadioButton { Text = "按关键词", Checked = true, Location = new Point(12, 10), AutoSize = true };
        internal readonly RadioButton ByIndustry = new RadioButton { Text = "按省份和行业", Location = new Point(120, 10), AutoSize = true };
        internal readonly TextBox Keywords = new TextBox { Location = new Point(90, 40), Width = 200 };
        internal readonly ComboBox Province = new ComboBox { Location = new Point(90, 70), Width = 120 };
        /// <summary>
        /// DropDownList allows only the listed Industry items, which the cast in Query relies on;
        /// Province stays editable, so any typed text is accepted.
        /// </summary>
        internal readonly ComboBox IndustryList = new ComboBox { Location = new Point(90, 100), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };

        public event MethodInvokerIntHandle ButtonClick;

        public FormQueryWizard()
        {
            Text = "新建查询";
            ClientSize = new Size(400, 200);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Province.Items.AddRange(new object[] { "浙江", "广东", "江苏", "福建" });
            IndustryList.Items.AddRange(new object[] { new Industry("服装", "1"), new Industry("五金", "2"), new Industry("茶叶", "3"), new Industry("电子", "4") });
            tpQuery.Controls.AddRange(new Control[] { ByKeywords, ByIndustry, new Label { Text = "关键词：", Location = new Point(12, 43), AutoSize = true }, Keywords,
                new Label { Text = "省份：", Location = new Point(12, 73), AutoSize = true }, Province, new Label { Text = "行业：", Location = new Point(12, 103), AutoSize = true }, IndustryList });
            tabSteps.TabPages.AddRange(new TabPage[] { tpQuery, tpFilte });
            Controls.Add(tabSteps);
            string[] texts = { "上一步", "下一步", "完成" };
            for (int i = 0; i < buttons.Length; i++)
            {
                // A per-iteration copy is needed because a C# for loop shares one variable, so
                // without it every lambda would pass 3.
                int index = i;
                buttons[i] = new Button { Text = texts[i], Location = new Point(150 + 80 * i, 165), Width = 75 };
                buttons[i].Click += (s, e) => OnButtonClick(index);
                Controls.Add(buttons[i]);
            }
            // Step subscribes before any outside handler, so it runs first on each click.
            ButtonClick += Step;
            ShowStep(0);
        }

        public void SetButtonState(int index, string text, bool enable, bool visiable)
        {
            buttons[index].Text = text;
            buttons[index].Enabled = enable;
            buttons[index].Visible = visiable;
        }

        /// <summary>
        /// Always has at least Step as a subscriber once the constructor has run.
        /// </summary>
        internal void OnButtonClick(int index)
        {
            if (ButtonClick != null)
                ButtonClick(index);
        }

        private void Step(int index)
        {
            if (index == FinishButton)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            // Back subtracts one; ShowStep disables Back on the first page and Next on the last,
            // so the index stays within the tab range.
            ShowStep(tabSteps.SelectedIndex + (index == NextButton ? 1 : -1));
        }

        private void ShowStep(int step)
        {
            tabSteps.SelectedIndex = step;
            ((WizardTabPage)tabSteps.SelectedTab).Initialize();
            SetButtonState(BackButton, "上一步", step > 0, true);
            SetButtonState(NextButton, "下一步", step < tabSteps.TabCount - 1, true);
            // With two tabs, step 0 enables only Next and step 1 enables Back and Finish.
            SetButtonState(FinishButton, "完成", step == tabSteps.TabCount - 1, true);
        }

        /// <summary>
        /// The query as the wizard holds it.
        /// </summary>
        internal AlibabaChinaSearchParams Query
        {
            get
            {
                // A new object is built on each read, and keyword and province fields are both
                // filled whatever SearchType is; the industry stays null when none is chosen.
                return new AlibabaChinaSearchParams
                {
                    SearchType = ByKeywords.Checked ? SearchType.KeyWord : SearchType.ProvinceAndIndustry,
                    KeywordsUrlType = KeywordsUrlType.CompanySearch,
                    Keywords = Keywords.Text.Trim(),
                    TrustassertChecked = tpFilte.TrustOnly.Checked,
                    ProvinceSelected = Province.Text,
                    CitySelected = tpFilte.City.Text,
                    IndustryTypeSelected = IndustryList.SelectedItem == null ? null : ((Industry)IndustryList.SelectedItem).Name,
                };
            }
        }
    }
}
