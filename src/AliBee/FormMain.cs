using System.Windows.Forms;
using AliBee.Update;

namespace AliBee
{
    /// <summary>
    /// Main window: a tab for each screen of the program.
    /// </summary>
    public class FormMain : Form
    {
        private TabControl tabScreens;
        private TabPage tpSmsLicence;
        private UCSMSLicViewer ucSmsLicViewer;

        public FormMain()
        {
            InitializeComponent();
        }

        public TabControl Screens
        {
            get { return tabScreens; }
        }

        private void InitializeComponent()
        {
            this.tabScreens = new TabControl();
            this.tpSmsLicence = new TabPage();
            this.ucSmsLicViewer = new UCSMSLicViewer();
            this.tabScreens.SuspendLayout();
            this.tpSmsLicence.SuspendLayout();
            this.SuspendLayout();
            this.tabScreens.Controls.Add(this.tpSmsLicence);
            this.tabScreens.Dock = DockStyle.Fill;
            this.tpSmsLicence.Controls.Add(this.ucSmsLicViewer);
            this.tpSmsLicence.Text = "短信许可";
            this.ucSmsLicViewer.Dock = DockStyle.Fill;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.tabScreens);
            this.Text = "营销助手";
            this.tpSmsLicence.ResumeLayout(false);
            this.tabScreens.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
