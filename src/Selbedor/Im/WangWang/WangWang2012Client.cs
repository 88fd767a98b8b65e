/*
 * Adapts the client to the 2012 release, whose process may run as AliimCmdTrs_alitmp or
 * AliimCmdTrs. Its captcha search covers both names and then also looks for a check-code dialog
 * under the main window. Its account lister reads the nickname button's text as shown, without the
 * label parsing of earlier versions. Message dialogs and the login flow are inherited from the
 * 2011 and 2009 clients.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using SelbeDor.Core.Ctrl;
using SelbeDor.Core.IM;
using System.Windows.Forms;

namespace SelbeDor.Im.WangWang
{
    /// <summary>
    /// 阿里旺旺2012客户端采集组件
    /// </summary>
    public class WangWang2012Client : WangWang2011Client
    {
        public override string ClientTitle
        {
            get
            {
                return "阿里旺旺(淘宝2012版)";
            }
        }
        /// <summary>
        /// 获取主进程对象的名称
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        protected override string GetMainProcessName(string uid)
        {
            // The _alitmp name is the one IsStartSuccess and IsLoginSuccess require of the running
            // process.
            return "AliimCmdTrs_alitmp";
        }



        public override IntPtr ExistAuthWindow()
        {//2012 的验证码验证框
            List<string> procMames = new List<string>();
            procMames.Add(this.GetMainProcessName(this.UserId).Trim());

            // Adding the second name makes the search cover both forms of the process.
            if (this.GetMainProcessName(this.UserId).Trim().ToLower() != "AliimCmdTrs".Trim().ToLower())
            {
                procMames.Add("AliimCmdTrs");
            }

            foreach (string procName in procMames)
            {
                Process[] imClients = SystemUtils.GetProcessesByName(procName);

                if (imClients.Length == 0)
                {
                    continue;
                }

                foreach (Process imclient in imClients)
                {
                    List<IntPtr> hands = WindowUtils.FindWindowsWithClass(imclient.Id, "DlgFrame");

                    if (hands.Count != 0)
                    {
                        foreach (IntPtr hand in hands)
                        {

                            // IsAuthCodeDialog here is the 2009 check, which needs all three
                            // captcha controls.
                            if (IsAuthCodeDialog(hand))
                            {
                                return hand;
                            }
                        }
                    }
                }
            }


            // The fallback runs only when a main window handle is known, and the dialog found
            // there must still pass the same control check.
            if (this.mainWindowHandle != IntPtr.Zero)
            {
                IntPtr dlgHand = SystemUtils.GetHandlesByPidAndClassName(
                           this.mainWindowHandle, "_alw_checkcode_dialog_Dialog");
                if (dlgHand != IntPtr.Zero)
                {
                    if (this.IsAuthCodeDialog(dlgHand))
                    {
                        return dlgHand;
                    }
                }
            }
            return IntPtr.Zero;
        }

        public static List<string> EnumAllLogin2012Client()
        {
            List<string> result = new List<string>();
            // Both process names are searched, the _alitmp one first, so its accounts come first
            // in the list.
            string[] procs ={ "AliimCmdTrs_alitmp", "AliimCmdTrs" };
            foreach (string procTemp in procs)
            {
                Process[] imClients = SystemUtils.GetProcessesByName(procTemp);

                foreach (Process imclient in imClients)
                {
                    List<IntPtr> hands = WindowUtils.FindWindowsWithClass(imclient.Id, "DlgFrame");

                    if (hands.Count != 0)
                    {
                        foreach (IntPtr hand in hands)
                        {
                            // 同一账号只列一次
                            {
                                string uid = Get2012Beta1LoginUserId(hand);
                                if (!string.IsNullOrEmpty(uid) && !result.Contains(uid))
                                    result.Add(uid);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取2012的UID
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        protected static string Get2012Beta1LoginUserId(IntPtr handle)
        {
            // The text is the account as shown, only trimmed; no label is stripped and no
            // @taobao.com suffix removed.
            IntPtr titleHandle = SystemUtils.GetHandlesByPidAndClassName(handle, "bannerMiddleButton_header_button_EcomenceNick");

            string title = WindowUtils.GetClassText(titleHandle);

            if (!string.IsNullOrEmpty(title))
            {
                return title.Trim();
            }
            else
            {
                return string.Empty;
            }

        }
    }
}
