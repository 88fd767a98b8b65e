/*
 * Dialog that configures an AutoUpdateClient from KEY=value command-line arguments, lists the
 * client's messages, and closes itself when the update finishes. Client events arrive on the
 * update thread and are handed, with the form, to InvokeHelper.AfterInvokeExecution before the
 * list is touched. Cancel or closing the window stops the client. After an error the window stays
 * open with the message listed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelbeDor.AutoUpdate;

namespace SelbeDor.UI
{
	public class FormAutoUpdateClient : Form
	{
		/// <summary>
		/// The part of each argument before its first '=' is upper-cased and matched against these
		/// keys.
		/// </summary>
		private const string KeyOfServerAddress = "SA";

		private const string KeyOfServerPort = "SP";

		private const string KeyOfServerName = "SN";

		private const string KeyOfApplicationPath = "AP";

		private const string KeyOfCachePath = "CP";

		private IContainer components;

		private Button iCancel;

		private SortListView lvProcessInfo;

		private ColumnHeader columnHeader1;

		protected AutoUpdateClient updateClient;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.iCancel = new Button();
			this.lvProcessInfo = new SortListView();
			this.columnHeader1 = new ColumnHeader();
			this.SuspendLayout();
			// iCancel
			this.iCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.iCancel.Location = new Point(317, 231);
			this.iCancel.Name = "iCancel";
			this.iCancel.Size = new Size(75, 23);
			this.iCancel.TabIndex = 1;
			this.iCancel.Text = "取消";
			this.iCancel.UseVisualStyleBackColor = true;
			this.iCancel.Click += new EventHandler(this.iCancel_Click);
			// lvProcessInfo
			this.lvProcessInfo.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.lvProcessInfo.Columns.AddRange(new ColumnHeader[]
			{
				this.columnHeader1
			});
			this.lvProcessInfo.FullRowSelect = true;
			this.lvProcessInfo.HeaderStyle = ColumnHeaderStyle.None;
			this.lvProcessInfo.Location = new Point(12, 12);
			this.lvProcessInfo.Name = "lvProcessInfo";
			this.lvProcessInfo.Size = new Size(380, 213);
			this.lvProcessInfo.TabIndex = 0;
			this.lvProcessInfo.UseCompatibleStateImageBehavior = false;
			this.lvProcessInfo.View = View.Details;
			// columnHeader1
			this.columnHeader1.Width = 360;
			// FormAutoUpdateClient
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(404, 266);
			this.Controls.Add(this.lvProcessInfo);
			this.Controls.Add(this.iCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAutoUpdateClient";
			this.Text = "自动更新";
			this.FormClosing += new FormClosingEventHandler(this.FormAutoUpdateClient_FormClosing);
			this.ResumeLayout(false);
		}

		public FormAutoUpdateClient()
		{
			this.InitializeComponent();
			this.SetStartPosition();
			// Runs after the controls exist, so the client and its handlers are in place before
			// OnShown starts it.
			this.InitializeClient();
		}

		protected virtual void InitializeClient()
		{
			this.updateClient = new AutoUpdateClient();
			this.SetClientParamFromArguemnt();
			this.updateClient.ProcessMessage += this.updateClient_ProcessMessage;
			this.updateClient.UpdateException += this.updateClient_UpdateException;
			this.updateClient.UpdateDone += this.updateClient_UpdateDone;
		}

		/// <summary>
		/// The update starts once the window is shown, so that its messages reach a window whose
		/// handle exists and are passed to the window's thread.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			this.updateClient.Start();
		}

		protected virtual void SetClientParamFromArguemnt()
		{
			Dictionary<string, string> param = this.BuildParamDictionary();
			if (param.ContainsKey(KeyOfServerAddress))
			{
				this.updateClient.Server = param[KeyOfServerAddress];
			}
			// A port that is missing or not an int leaves Port unchanged.
			int port;
			if (param.ContainsKey(KeyOfServerPort) && int.TryParse(param[KeyOfServerPort], out port))
			{
				this.updateClient.Port = port;
			}
			if (param.ContainsKey(KeyOfServerName))
			{
				this.updateClient.ServiceName = param[KeyOfServerName];
			}
			if (param.ContainsKey(KeyOfApplicationPath))
			{
				this.updateClient.ApplicationPath = param[KeyOfApplicationPath];
			}
			if (param.ContainsKey(KeyOfCachePath))
			{
				this.updateClient.CachePath = param[KeyOfCachePath];
			}
		}

		protected virtual Dictionary<string, string> BuildParamDictionary()
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			string[] args = Environment.GetCommandLineArgs();
			// Starts at 1 because index 0 is the program itself. An argument with no '=', or with
			// '=' first, is skipped. For sp=8080 the key is SP and the value 8080, and a later
			// duplicate replaces an earlier one.
			for (int i = 1; i < args.Length; i++)
			{
				int index = args[i].IndexOf('=');
				if (index > 0)
				{
					dictionary[args[i].Substring(0, index).ToUpper()] = args[i].Substring(index + 1);
				}
			}
			return dictionary;
		}

		private void FormAutoUpdateClient_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.updateClient != null)
			{
				// Also reached from Cancel's Close; that second Stop finds no thread and does
				// nothing.
				this.updateClient.Stop();
			}
		}

		private void iCancel_Click(object sender, EventArgs e)
		{
			if (this.updateClient != null)
			{
				// Stops first, then runs the OnAbortUpdate hook, then closes. Closing fires
				// FormClosing, whose Stop finds no thread.
				this.updateClient.Stop();
			}
			this.OnAbortUpdate();
			this.Close();
		}

		protected virtual void SetStartPosition()
		{
			this.StartPosition = FormStartPosition.CenterScreen;
		}

		protected virtual void OnAbortUpdate()
		{
		}

		protected void SafeCloseWindow()
		{
			// Avoids closing a form that has already been disposed, for example after Cancel.
			if (!this.IsDisposed)
			{
				this.Close();
			}
		}

		protected virtual void InsertMessage(string msg)
		{
			ListViewItem item = this.lvProcessInfo.Items.Add(msg);
			// Scrolls so the newest message is visible.
			item.EnsureVisible();
		}

		private void updateClient_ProcessMessage(object sender, StringEventArgs e)
		{
			// The hook and the list insert both run inside the delegate handed to InvokeHelper.
			InvokeHelper.AfterInvokeExecution(new MethodInvoker(delegate
			{
				this.OnProcessMessage(e.Text);
				this.InsertMessage(e.Text);
			}), this);
		}


		private void updateClient_UpdateException(object sender, ExceptionEventArgs e)
		{
			InvokeHelper.AfterInvokeExecution(new MethodInvoker(delegate
			{
				this.OnException(e.Description, e.Exception);
				this.InsertMessage("Exception: " + e.Description + " " + e.Exception.Message);
			}), this);
		}


		private void updateClient_UpdateDone(object sender, EventArgs e)
		{
			InvokeHelper.AfterInvokeExecution(new MethodInvoker(delegate
			{
				this.OnUpdateDone();
				// Only success closes the window; UpdateException has no matching close.
				this.SafeCloseWindow();
			}), this);
		}

		/// <summary>
		/// Empty hooks for subclasses, each called before the matching list update or close.
		/// </summary>
		protected virtual void OnProcessMessage(string msg)
		{
		}


		protected virtual void OnException(string msg, Exception e)
		{
		}


		protected virtual void OnUpdateDone()
		{
		}
	}
}
