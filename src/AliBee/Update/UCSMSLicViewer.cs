using log4net;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AliBee.Update
{
    /// <summary>
    /// Control showing the SMS quota. Reset is its only public method besides the constructor, so
    /// hosts refresh it through Reset.
    /// </summary>
    public class UCSMSLicViewer : UserControl
    {
        private IContainer components = null;
        private Label lbCount;

        private Button biBuy;


        protected override void Dispose(bool disposing)
        {

        }

        private void InitializeComponent()
        {
        }

        public UCSMSLicViewer()
        {

        }

        public void Reset()
        {

        }

        private void biBuy_Click(object sender, EventArgs e)
        {

        }
    }
}
