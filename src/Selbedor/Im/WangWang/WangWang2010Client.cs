/*
 * Adapts the 2009 client to the 2010 release by changing its process name to wangwangcmd and its
 * title. It adds a lister of logged-in accounts that reads the 2010 banner's nickname control.
 * Start, login and chat all come from WangWang2009Client through the overridden
 * GetMainProcessName.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using SelbeDor.Core.Ctrl;
using SelbeDor.Core.IM;
using System.Windows.Forms;
using SelbeDor.Base;
using Microsoft.Win32;

namespace SelbeDor.Im.WangWang
{
	/// <summary>
	/// 旺旺2010客户端采集组件
	/// </summary>
    public class WangWang2010Client : WangWang2009Client
    {
        public override string ClientTitle
        {
            get
            {
                return "旺旺(淘宝2010版)";
            }
        }

        /// <summary>
        /// Because this name differs from WWCmdClient, the inherited ExistAuthWindow searches both.
        /// </summary>
        protected override string GetMainProcessName(string uid)
        {
            return "wangwangcmd";
        }

        /// <summary>
        /// Same as the 2009 lister, but over wangwangcmd processes and Get2010LoginUserId; repeats
        /// and empty ids are skipped.
        /// </summary>
        public static List<string> EnumAllLogin2010Client()
        {
            List<string> result = new List<string>();

            Process[] imClients = SystemUtils.GetProcessesByName("wangwangcmd");

            foreach (Process imclient in imClients)
            {
                List<IntPtr> hands = WindowUtils.FindWindowsWithClass(imclient.Id, "DlgFrame");

                if (hands.Count != 0)
                {
                    foreach (IntPtr hand in hands)
                    {
                        // 同一账号只列一次
                        {
                            string uid = Get2010LoginUserId(hand);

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
        /// 获取2010的UID
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        protected static string Get2010LoginUserId(IntPtr handle)
        {
            // Only the control class differs from Get2009LoginUserId; the label parsing and suffix
            // trimming are the same.
            IntPtr titleHandle = SystemUtils.GetHandlesByPidAndClassName(handle, "_banner_nickname");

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

                // With only the ASCII-colon label, e.g. "登录账号:abc", pos1 stays -1 and pos2 becomes
                // 5, so Substring(5) gives abc.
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
    }
}
