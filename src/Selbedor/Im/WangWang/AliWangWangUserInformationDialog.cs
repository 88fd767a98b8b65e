/*
 * Reads a contact's profile through the client's information dialog and, in this class, also
 * scrapes the community list view shown with it. Initialize finds the dialog as the parent of a
 * title label under the main window. It then calls SetCommunityInfo, which locates the list view,
 * parses its item texts with ParseCommunityInfo, clicks a talk button and closes the history-chat
 * windows that open. Next ReadProfile fills the base fields, and finally the list view and the
 * dialog are closed. Show takes a shorter path: find the dialog, read the profile, close it.
 * dialogHandle, communityInfoDialogHandle and mainWindowHandle are shared state, so each lookup
 * must run before the parse and close steps that use its handle.
 */
using System;
using SelbeDor.Core.Ctrl;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;

using System.Threading;

namespace SelbeDor.Im.WangWang
{
    /// <summary>
    /// 包含对WangWang对话框的相关操作封装
    /// </summary>
    public class AliWangWangUserInformationDialog : WangWangUserInformationDialog
    {
        /// <summary>
        /// Handle of the community list view found by SetCommunityInfo; Initialize clears it before
        /// the search and closes the window afterwards only when it is nonzero.
        /// </summary>
        protected IntPtr communityInfoDialogHandle;

        /// <summary>
        /// 初始化UserInformationDialog类的新实例。
        /// </summary>
        public AliWangWangUserInformationDialog()
        {
            // No process or main window is known here, so mainWindowHandle stays zero for the
            // later lookups that search under it.
            this.mainWindowHandle = IntPtr.Zero;

            this.dialogHandle = IntPtr.Zero;
        }

        /// <summary>
        /// Binds the dialog to a running client, so GetUserInformationDialogHandle and
        /// SetCommunityInfo search under mainWind.
        /// </summary>
        public AliWangWangUserInformationDialog(Process mainProc, IntPtr mainWind)
        {
            this.mainProcess = mainProc;
            this.mainWindowHandle = mainWind;

            this.dialogHandle = IntPtr.Zero;
        }

        /// <summary>
        /// 显示对话框
        /// </summary>
        public override void Show()
        {
            // The handle is looked up again on each call, so a dialog opened after construction is
            // still found.
            dialogHandle = this.GetUserInformationDialogHandle();

            if (dialogHandle != IntPtr.Zero)
            {
                this.ReadProfile();

            }

            // Runs whether or not the dialog was found, and only after the profile has been read.
            WindowUtils.CloseWindow(dialogHandle);
        }

        /// <summary>
        /// 取得资料对话框句柄
        /// </summary>
        /// <returns></returns>
        protected virtual IntPtr GetUserInformationDialogHandle()
        {
            // The title label is found by its class name under the main window; the dialog itself
            // is that label's parent window.
            IntPtr result = SystemUtils.GetHandlesByPidAndClassName(
                this.mainWindowHandle, "_alw_contactinfo_dialog_Label_type_title");

            // No label means no open dialog; zero tells Show and Initialize to skip reading.
            if (result == IntPtr.Zero)
            {
                return IntPtr.Zero;
            }

            // Example: a label inside the profile dialog yields the dialog's own handle, which is
            // then what gets closed.
            IntPtr dlgHand = WindowUtils.GetParent(result);

            return dlgHand;
        }

        /// <summary>
        /// True only when none of the four label texts (password, the online switch key, save login
        /// state, save password) appears in a child of that class; a window showing any one of them
        /// is rejected.
        /// </summary>
        protected virtual bool IsUserInformationDialogHandle(IntPtr handle)
        {
            bool hasLable1 = WindowUtils.SeekSubWindowByClassText(handle,
                "<WindowsForms10.Window.8.app.0.141b42a_r18_ad1>",
                "password", 1);

            bool hasLable2 = WindowUtils.SeekSubWindowByClassText(handle,
                "<WindowsForms10.Window.8.app.0.141b42a_r18_ad1>",
                "在线切换键", 1);

            bool hasLable3 = WindowUtils.SeekSubWindowByClassText(handle,
                "<WindowsForms10.Window.8.app.0.141b42a_r18_ad1>",
                "保存登录状态", 1);

            bool hasLable4 = WindowUtils.SeekSubWindowByClassText(handle,
                "<WindowsForms10.Window.8.app.0.141b42a_r18_ad1>",
                "保存密码", 1);

            return !hasLable1 && !hasLable2 && !hasLable3 && !hasLable4;
        }



        /// <summary>
        /// 初始化成员对象
        /// </summary>
        public override void Initialize()
        {
            // Initialize does its own lookup, so the client's profile dialog must already be open
            // under mainWindowHandle when it is called.
            this.dialogHandle = this.GetUserInformationDialogHandle();
            // Cleared before SetCommunityInfo, so the close step below acts only on a list view
            // found during this call.
            this.communityInfoDialogHandle = IntPtr.Zero;

            if (this.dialogHandle != IntPtr.Zero)
            {
                // The bool result is not checked here; the parsed values stay in this object's
                // properties.
                SetCommunityInfo();

                // Runs after the list has been parsed and its history windows closed, while the
                // profile dialog is still open.
                this.ReadProfile();

                // A list view that was never found is not closed, so a zero handle is never passed
                // on here.
                if (this.communityInfoDialogHandle != IntPtr.Zero)
                {
                    WindowUtils.CloseWindow(this.communityInfoDialogHandle);
                }


                // The profile dialog is closed last, after both reads.
                WindowUtils.CloseWindow(dialogHandle);
            }
        }

        /// <summary>
        /// 获取小秘书相关信息
        /// </summary>
        /// <returns></returns>
        protected virtual bool SetCommunityInfo()
        {
            bool result = false;
            // The list view is searched first under the main window and, only when that finds
            // nothing, under the profile dialog itself.
            this.communityInfoDialogHandle = SystemUtils.GetHandlesByPidAndClassName(this.mainWindowHandle, "<WindowsForms10.SysListView32.app.0.141b42a_r18_ad1>");//2012
            if ((this.communityInfoDialogHandle == null) || (this.communityInfoDialogHandle == IntPtr.Zero))
            {
                this.communityInfoDialogHandle = SystemUtils.GetHandlesByPidAndClassName(this.dialogHandle, "<WindowsForms10.SysListView32.app.0.141b42a_r18_ad1>");
            }
            if (this.communityInfoDialogHandle != IntPtr.Zero)
            {
                // Parsing runs before the talk button is clicked, while the list still shows the
                // contact's entries.
                result = ParseCommunityInfo(WindowUtils.GetListViewItemNames(this.communityInfoDialogHandle));
                IntPtr titHandle = SystemUtils.GetHandlesByPidAndClassName(this.communityInfoDialogHandle, "_talkComButton");

                if (titHandle != IntPtr.Zero)
                {
                    // Clicking the talk button opens a history-chat window; the fixed 2-second
                    // pause gives it time to appear before polling.
                    WindowUtils.ClickWindow(titHandle);
                    Thread.Sleep(TimeSpan.FromSeconds(2));

                    // Polls once a second for at most 40 seconds after that pause, stopping as
                    // soon as one window of that class with the history-chat text exists; if none
                    // appears, the loop simply runs out.
                    for (int i = 0; (i < 40) && (WindowUtils.FindWindowsWithClassText(this.communityInfoDialogHandle, "<WindowsForms10.Window.8.app.0.141b42a_r18_ad1>", "历史对话").Count < 1); i++)
                    {
                        Thread.Sleep(0x3e8);
                    }


                    // Every child of the list view is checked, so each matching history window is
                    // closed, not only the first one.
                    List<IntPtr> subHandles = WindowUtils.GetSubWindows(communityInfoDialogHandle);

                    foreach (var sub in subHandles)
                    {
                        string subClassName = WindowUtils.GetClassName(sub);
                        string subTitle = WindowUtils.GetClassText(sub);

                        // A window must match both the class and the history-chat text; other
                        // children of the list view are left open.
                        if (subClassName.Contains("<WindowsForms10.Window.8.app.0.141b42a_r18_ad1>")
                            && subTitle.Contains("历史对话"))
                        {
                            WindowUtils.CloseWindow(sub);
                        }

                    }


                }
            }

            // True only when ParseCommunityInfo found a delivery line; false when no list view was
            // found at all.
            return result;
        }

        /// <summary>
        /// 社区信息: what the community list shows of the contact.
        /// </summary>
        public string SendDate { get; private set; }
        /// <summary>
        /// Set from the item five places after the delivery line with its percent sign removed,
        /// e.g. "3.5%" becomes 3.5.
        /// </summary>
        public decimal RebateRate { get; private set; }
        /// <summary>
        /// Text of the member line with the 会员等级： prefix removed.
        /// </summary>
        public string MemberLevel { get; private set; }
        /// <summary>
        /// Text of the rebate line with the 返点： prefix removed.
        /// </summary>
        public string RebateLevel { get; private set; }
        /// <summary>
        /// Text of the credit line with every 级 removed.
        /// </summary>
        public string CreditLevel { get; private set; }
        /// <summary>
        /// Number after the 累计评价次数： prefix.
        /// </summary>
        public int EvaluationCount { get; private set; }
        /// <summary>
        /// Number after the 信用分： prefix.
        /// </summary>
        public int ScoresNumber { get; private set; }

        /// <summary>
        /// Keeps what the community list's texts say; true where it shows a delivery ("送货")
        /// line, whose rebate rate stands five items on.
        /// </summary>
        public bool ParseCommunityInfo(IList<string> lines)
        {
            // Properties are only assigned, never cleared, so values from an earlier call remain
            // when a later list lacks that line.
            bool result = false;
            for (int i = 0; i < lines.Count; i++)
            {
                // Branches are tried in order, so each line is assigned only to the first keyword
                // it contains.
                if (lines[i].Contains("送货"))
                {
                    SendDate = lines[i];
                    // Bounds check: with 8 lines and the delivery line at index 3, index 8 is out
                    // of range and RebateRate keeps its old value.
                    if (i + 5 < lines.Count && !String.IsNullOrEmpty(lines[i + 5]))
                    {
                        // decimal.Parse uses the current culture and throws FormatException when
                        // the text is not a number once the percent sign is gone; that exception
                        // leaves ParseCommunityInfo, SetCommunityInfo and Initialize.
                        RebateRate = decimal.Parse(lines[i + 5].Replace("%", ""));
                    }
                    result = true;
                }
                else if (lines[i].Contains("会员"))
                {
                    MemberLevel = lines[i].Replace("会员等级：", "");
                }
                else if (lines[i].Contains("返点"))
                {
                    RebateLevel = lines[i].Replace("返点：", "");
                }
                // 信用分 before 信用, which it also contains.
                else if (lines[i].Contains("信用分"))
                {
                    // int.Parse throws when anything but digits remains after the prefix is
                    // removed.
                    ScoresNumber = int.Parse(lines[i].Replace("信用分：", ""));
                }
                else if (lines[i].Contains("信用"))
                {
                    // Only the character 级 is removed, so any label before the level stays in
                    // CreditLevel.
                    CreditLevel = lines[i].Replace("级", "");
                }
                else if (lines[i].Contains("评价"))
                {
                    // As with the credit score, a non-numeric remainder makes int.Parse throw.
                    EvaluationCount = int.Parse(lines[i].Replace("累计评价次数：", ""));
                }
            }
            // When several lines contain 送货, the last one sets SendDate.
            return result;
        }

        private static int GetActiveLevel(string text)
        {
            // Takes the first run of digits, e.g. "等级 12 级" gives 12; with no digits m.Value is
            // empty and Convert.ToInt32 throws.
            Match m = Regex.Match(text, @"\d+");
            return Convert.ToInt32(m.Value);
        }

        private static int GetActiveNumber(string text)
        {
            int length = text.Length;
            // Drops four characters from each end, e.g. "ABCD123WXYZ" (length 11) gives
            // Substring(4, 3) = "123"; text shorter than 8 characters makes Substring throw.
            return Convert.ToInt32(text.Substring(4, length - 8));
        }

        /// <summary>
        /// Does nothing in this class; subclasses may override it.
        /// </summary>
        protected virtual void SetNormalInfo()
        {
        }
    }

}
