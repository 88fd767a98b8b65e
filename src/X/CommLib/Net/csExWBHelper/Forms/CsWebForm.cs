/*
 * A browser form with a navigation toolbar: the toolbar button sends the text box's address to the
 * hosted browser control as typed. It derives from AutoHiddenForm.
 */
using System;
using System.Windows.Forms;
using X.CommLib.Ctrl.Forms;
using X.CommLib.Delegates;
using X.CommLib.Threader;
using X.CommLib.Logs;
using System.Security.Permissions;
using X.CommLib.Ctrl.SqliteAide;
using System.Data.SQLite;

namespace X.CommLib.Net.csExWBHelper.Forms
{
	public partial class CsWebForm : AutoHiddenForm
	{
		public CsWebForm()
		{
			InitializeComponent();
		}
		
		public void ShowStatusMessage(string message)
		{
			
		}
		
		void CsWebForm_Load(object sender, EventArgs e)
		{
			
		}
		
		void navigationToolButton_Click(object sender, EventArgs e)
		{
this.webBrowserControl.Navigate(this.navigationToolTextBox.Text);			
		}
	}
}
