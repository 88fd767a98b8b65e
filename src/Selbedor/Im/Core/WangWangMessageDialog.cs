using System;
using System.Diagnostics;
using System.Threading;
using SelbeDor.Core.Ctrl;
using SelbeDor.Win32;

namespace SelbeDor.Core.IM
{
    /// <summary>
    /// A WangWang chat window with one contact: its message box and send button, found among the
    /// client process's windows by their classes.
    /// </summary>
    public class WangWangMessageDialog
    {
        public string TargetId { get; protected set; }

        public IntPtr DialogHandle { get; protected set; }

        protected Process MainProcess;

        protected virtual string DialogClassName { get { return "DlgFrame"; } }

        protected virtual string InputClassName { get { return "RichEditComponent"; } }

        protected virtual string SendButtonClassName { get { return "btnsend_Label"; } }

        /// <summary>
        /// Waits (up to 10 s) for the process's chat window whose title names the contact (by
        /// alias where one is given).
        /// </summary>
        public virtual void Initialize(Process mainProcess, string targetId, string groupName, string aliasName)
        {
            MainProcess = mainProcess;
            TargetId = targetId;
            string title = string.IsNullOrEmpty(aliasName) ? targetId : aliasName;
            for (int i = 0; i < 100 && DialogHandle == IntPtr.Zero && mainProcess != null; i++)
            {
                DialogHandle = WindowUtils.FindWindowsWithClass(mainProcess.Id, DialogClassName).Find(h => WindowUtils.GetClassText(h).Contains(title));
                if (DialogHandle == IntPtr.Zero)
                    Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Types the message into the chat window and presses its send button.
        /// </summary>
        public virtual bool Send(string message)
        {
            if (DialogHandle == IntPtr.Zero)
                return false;
            IntPtr input = SystemUtils.GetHandlesByPidAndClassName(DialogHandle, InputClassName);
            IntPtr send = SystemUtils.GetHandlesByPidAndClassName(DialogHandle, SendButtonClassName);
            if (input == IntPtr.Zero || send == IntPtr.Zero)
                return false;
            WinApi.SendMessage(input, WinMsg.WM_SETTEXT, IntPtr.Zero, message);
            WindowUtils.ClickWindow(send);
            return true;
        }
    }

    /// <summary>
    /// The chat window of the 2011 and later clients, whose controls carry other classes.
    /// </summary>
    public class WangWang2011MessageDialog : WangWangMessageDialog
    {
        protected override string InputClassName { get { return "_alw_chat_input_RichEdit"; } }

        protected override string SendButtonClassName { get { return "_alw_chat_send_Button"; } }
    }
}
