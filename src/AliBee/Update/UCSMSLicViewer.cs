/*
 * A control that shows the SMS pieces left under the licence, with a button that opens the
 * purchase page.
 */
using log4net;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AliBee.Update
{
    public class UCSMSLicViewer : UserControl
    {
        private IContainer components = null;
        private Label lbCount;

        private Button biBuy;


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
            this.lbCount = new Label();
            this.biBuy = new Button();
            this.SuspendLayout();
            // lbCount
            this.lbCount.Location = new System.Drawing.Point(12, 16);
            this.lbCount.Size = new System.Drawing.Size(240, 20);
            this.lbCount.Name = "lbCount";
            // biBuy
            this.biBuy.Location = new System.Drawing.Point(12, 44);
            this.biBuy.Size = new System.Drawing.Size(90, 25);
            this.biBuy.Name = "biBuy";
            this.biBuy.Text = "购买短信";
            this.biBuy.Click += new EventHandler(this.biBuy_Click);
            // UCSMSLicViewer
            this.Controls.Add(this.lbCount);
            this.Controls.Add(this.biBuy);
            this.Name = "UCSMSLicViewer";
            this.ResumeLayout(false);
        }

        public UCSMSLicViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the SMS pieces that the licensed service has left.
        /// </summary>
        public void Reset()
        {
            // Each call makes a new West263LicService and reads LeftPermitAmount once; the label
            // stays blank until Reset runs.
            lbCount.Text = string.Format("剩余短信：{0} 条", new AliBee.MarketingWay.West263LicService().LeftPermitAmount);
        }

        private void biBuy_Click(object sender, EventArgs e)
        {
            // The page address comes from the SMSBuyPage setting.
            AliBeeGlobal.OpenPage(AliBee.Properties.Settings.Default.SMSBuyPage);
        }
    }
}
