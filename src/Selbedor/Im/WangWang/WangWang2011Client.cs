/*
 * Adapts the inherited client to the 2011 release, with aliimcmd as process name, the 阿里旺旺 title
 * and a banner nickname control for listing logged-in accounts. Chat windows use a 2011-specific
 * message dialog type. The captcha search inherited from the 2009 client therefore covers
 * aliimcmd, then WWCmdClient.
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
    /// 包含对阿里旺旺2011客户端的核心操作封装
    /// </summary>
    public class WangWang2011Client : WangWang2010Client
    {
        public override string ClientTitle
        {
            get
            {
                return "阿里旺旺";
            }
        }

        /// <summary>
        /// IsStartSuccess and IsLoginSuccess, inherited unchanged, require the running client to
        /// have this process name.
        /// </summary>
        protected override string GetMainProcessName(string uid)
        {
            return "aliimcmd";
        }

        /// <summary>
        /// Lists the accounts shown in the DlgFrame windows of aliimcmd processes, each once and in
        /// first-seen order.
        /// </summary>
        public static List<string> EnumAllLogin2011Client()
        {
            List<string> result = new List<string>();

            Process[] imClients = SystemUtils.GetProcessesByName("aliimcmd");

            foreach (Process imclient in imClients)
            {
                List<IntPtr> hands = WindowUtils.FindWindowsWithClass(imclient.Id, "DlgFrame");

                if (hands.Count != 0)
                {
                    foreach (IntPtr hand in hands)
                    {
                        // 同一账号只列一次
                        {
                            string uid = Get2011LoginUserId(hand);

                            if (!string.IsNullOrEmpty(uid) && !result.Contains(uid))
                            {
                                result.Add(uid);
                            }
                        }
                    }

                }
            }

            return result;
        }

        /// <summary>
        /// 获取2011的UID
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        protected static string Get2011LoginUserId(IntPtr handle)
        {
            // Only the control class differs from the earlier versions; the same label is stripped
            // and a trailing @taobao.com removed.
            IntPtr titleHandle = SystemUtils.GetHandlesByPidAndClassName(handle, "_bannerNickName");

            string title = WindowUtils.GetClassText(titleHandle);

            if (!string.IsNullOrEmpty(title))
            {

                int pos1 = title.ToLower().IndexOf("登录账号：");
                int pos2 = title.ToLower().IndexOf("登录账号:");

                if (pos1 != -1)
                {
                    pos1 = pos1 + "登录账号：".Length;
                }
                else if (pos2 != -1)
                {
                    pos2 = pos2 + "登录账号:".Length;
                }
                else
                {
                    return string.Empty;
                }

                if (pos1 > pos2)
                {
                    title = title.Substring(pos1);
                }
                else
                {
                    title = title.Substring(pos2);
                }


                if (title.Trim().ToLower().EndsWith("@taobao.com"))
                {
                    return title.Trim().Substring(0, title.Trim().Length - "@taobao.com".Length);
                }
                else
                {
                    return title.Trim();
                }

            }
            else
            {
                return string.Empty;
            }

        }


        /// <summary>
        /// Only the dialog type differs from the 2009 version; it is bound to mainProcess in the
        /// same way, and the 2012 client inherits it.
        /// </summary>
        protected override WangWangMessageDialog GetMessageDialog(string targetId, string groupName, string aliasName)
        {
            WangWang2011MessageDialog dialog = new WangWang2011MessageDialog();
            dialog.Initialize(this.mainProcess, targetId, groupName, aliasName);
            return dialog;
        }
    }
}
