/*
 * Drives a WangWang 2009 client: finding its program file, logging in through its login window,
 * watching for the outcome, listing accounts logged in on this machine and opening chat windows. A
 * login flows through the base class's LoginThread, which calls GetImProgramFileName (registry
 * first, then the install folder), IsStartSuccess, InputLoginInformation and IsLoginSuccess in
 * that order. IsLoginSuccess then polls for the process, a captcha dialog, a failure notice and
 * the success window. Version details such as the process name come from virtual members that the
 * later client classes override, so this same flow serves them. mainProcess and mainWindowHandle,
 * set during start or JoinLogin, are the state the other steps rely on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using SelbeDor.Core.Ctrl;
using SelbeDor.Core.IM;
using System.Threading;
using System.Windows.Forms;
using SelbeDor.Base;
using Microsoft.Win32;
using System.IO;

namespace SelbeDor.Im.WangWang
{
    /// <summary>
    /// 旺旺2009客户端采集组件
    /// </summary>
    public class WangWang2009Client : WangWangClient
    {
        /// <summary>
        /// Display name of this client version; each later version overrides it with its own title.
        /// </summary>
        public virtual string ClientTitle
        {
            get
            {
                return "旺旺(淘宝2009版)";
            }
        }
        /// <summary>
        /// 初始化客户端应用
        /// </summary>
        /// <param name="uid"></param>
        public override void Initialize(string uid)
        {
            // The base call sets UserId first; a fresh plain profile dialog then replaces any
            // earlier one.
            base.Initialize(uid);
            this.UserInfoDialog = new WangWangUserInformationDialog();
            // The plain dialog's Initialize only clears its dialog handle.
            this.UserInfoDialog.Initialize();
        }
        /// <summary>
        /// Joins this client to the account uid that is logged in here: the account, and the
        /// version's main process that its chat windows belong to.
        /// </summary>
        internal WangWangClient JoinLogin(string uid)
        {
            // Initialize runs first so UserId is set before GetMainProcessName is asked for it.
            this.Initialize(uid);
            Process[] imPros = SystemUtils.GetProcessesByName(this.GetMainProcessName(uid));
            if (imPros.Length > 0)
            {
                // With several processes of that name the first one returned is used; with none,
                // mainProcess keeps its previous value.
                this.mainProcess = imPros[0];
            }
            // Returns this so CreateInstalledClient can construct and join in one expression.
            return this;
        }

        /// <summary>
        /// 获取主进程对象的名称
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        protected virtual string GetMainProcessName(string uid)
        {
            // Overridden by each later version; IsStartSuccess, IsLoginSuccess, ExistAuthWindow
            // and JoinLogin all depend on this name.
            return "WWCmdClient";
        }
        /// <summary>
        /// 构造多个窗体句柄的消息提示
        /// </summary>
        /// <param name="handleGroup"></param>
        /// <param name="procName"></param>
        /// <returns></returns>
        protected virtual string BuildMulitHandleMessage(List<IntPtr> handleGroup, string procName)
        {
            StringBuilder winInfo = new StringBuilder();
            // Each handle is written in hex, followed by its process name and id when the owner is
            // found, and entries are joined by full-width commas, e.g.
            // 1A2B(WWCmdClient,4321)，3C4D.
            foreach (IntPtr handle in handleGroup)
            {
                if (winInfo.Length > 0)
                {
                    winInfo.Append("，");
                }
                winInfo.Append(handle.ToString("X"));
                Process winProc = SystemUtils.GetWindowProcess(handle);
                if (winProc != null)
                {
                    winInfo.AppendFormat("({0},{1})", winProc.ProcessName, winProc.Id);
                }

            }

            // The message names the process and lists every window found, so the user can tell
            // which copies to close.
            string message = string.Format("系统存在多个{0}进程（{1}），导致操作失败，请关闭比对后，重新执行!", procName, winInfo.ToString());
            return message;
        }
        /// <summary>
        /// 获取要启动的旺旺程序文件名
        /// </summary>
        /// <returns></returns>
        protected override string GetImProgramFileName()
        {
            // The registry lookup comes first; the install folder is tried only when it yields
            // nothing.
            string procFileName = GetImProgramFileNameFromRegist();

            if (string.IsNullOrEmpty(procFileName))
            {
                procFileName = GetImProgramFileNameFromAliIm();
            }
            return procFileName;
        }

        /// <summary>
        /// 从注册表中获得旺旺的文件名
        /// </summary>
        /// <returns></returns>
        protected static string GetImProgramFileNameFromRegist()
        {
            // The command registered to open conversations holds the program path; the versioned
            // key is tried when the plain one is empty.
            string procFileName = RegistryUtils.GetLocalMachineValue(null, @"Software\Classes\Wangwang.Conversation\shell\open\command", true);

            if (string.IsNullOrEmpty(procFileName))
            {
                procFileName = RegistryUtils.GetLocalMachineValue(null, @"Software\Classes\Wangwang.Conversation.1\shell\open\command", true);
            }

            if (!string.IsNullOrEmpty(procFileName))
            {
                //从命令行中获得旺旺程序路径
                int pos = procFileName.ToLower().IndexOf("\"-a");
                if (pos > 0)
                {
                    procFileName = procFileName.Substring(0, pos);
                }
                if (procFileName.StartsWith("\""))
                {
                    procFileName = procFileName.Substring(1, procFileName.Length - 2);
                }
            }
            return procFileName;
        }

        /// <summary>
        /// 从阿里旺旺安装目录中获得文件
        /// </summary>
        /// <returns></returns>
        protected static string GetImProgramFileNameFromAliIm()
        {
            // The ChinaAlim key's value is taken as the install folder, and AliIM.exe must exist
            // there.
            string procFileName = RegistryUtils.GetLocalMachineValue(null, @"SOFTWARE\ChinaAlim", true);

            if (!string.IsNullOrEmpty(procFileName))
            {
                procFileName = procFileName + "\\AliIM.exe";

                // A missing file gives an empty string, so callers treat it the same as no
                // install.
                if (!File.Exists(procFileName))
                {
                    return string.Empty;
                }
            }

            // When the key is empty, its null or empty value is passed through unchanged.
            return procFileName;

        }

        /// <summary>
        /// 验证是否正确地执行完Start函数
        /// </summary>
        /// <returns></returns>
        protected override bool IsStartSuccess()
        {

            Debug.WriteLine(" Checking Login State... ");

            // The code treats a DlgFrame handle equal to mainWindowHandle as a sign that the
            // started process has exited, and aborts the login by throwing.
            IntPtr wMainHandle = SystemUtils.GetHandlesByPidAndClassName(0, "DlgFrame");
            if (this.mainWindowHandle == wMainHandle)
            {
                Debug.WriteLine(" Process IsClosed.");
                throw new Exception("进程已退出,未能正常执行登录");
            }

            // Replaces mainProcess with the process that owns the main window, whose name must
            // then match this version's process name.
            this.mainProcess = SystemUtils.GetWindowProcess(this.mainWindowHandle);
            wMainHandle = this.mainWindowHandle;

            string procName = this.GetMainProcessName(this.UserId);

            // A name mismatch throws; LoginThread reports it as WangWangLoginState.Exception with
            // this message.
            if (procName != this.mainProcess.ProcessName)
            {
                Debug.WriteLine("未正确启动旺旺.");
                throw new Exception("未正确启动旺旺通讯工具");
            }

            // Reaching here always means success; every failure path throws instead of returning
            // false.
            return true;
        }


        /// <summary>
        /// 向登录窗体输入登录信息
        /// </summary>
        /// <returns></returns>
        protected override bool InputLoginInformation()
        {
            // A null dialog makes LoginThread report FailedToInputLoginInfo.
            WangWangLoginDialog loginEngine = this.GetWangWangLoginDialog();
            if (loginEngine == null)
            {
                return false;
            }
            loginEngine.UserName = this.UserId;
            loginEngine.Password = this.Password;
            // Saving the password and auto-login are always turned off; only the hidden flag
            // follows HiddenLogin.
            loginEngine.AutoLogin = false;
            loginEngine.SavePassword = false;
            loginEngine.HideLogin = this.HiddenLogin;
            // The fields must be filled before BeginLogin clicks the login button.
            loginEngine.FillLoginParam();

            loginEngine.BeginLogin();

            return true;
        }

        /// <summary>
        /// 获取一个WangWang的登录引擎上下文
        /// </summary>
        /// <returns></returns>
        protected override WangWangLoginDialog GetWangWangLoginDialog()
        {
            WangWangLoginDialog dialog = new WangWangLoginDialog();
            // mainProcess must be set before this, since Initialize reads its Id.
            dialog.Initialize(this.mainProcess);
            return dialog;
        }

        /// <summary>
        /// 判断登陆是否正确执行
        /// </summary>
        /// <param name="waitTime"></param>
        /// <returns></returns>
        protected override WangWangLoginState IsLoginSuccess(TimeSpan waitTime)
        {
            // The expected title is computed once, before the loop.
            string succedTitle = GetLoginSuccessTitle();

            DateTime startWait = DateTime.Now;

            // Polls about every 100 ms until waitTime has passed; a MaxLoginWait of 30 s allows at
            // most about 300 rounds before WaitTimeOut.
            while (DateTime.Now.Subtract(startWait) <= waitTime)
            {
                // The process vanishing at any point ends the wait with an exception rather than
                // with a state.
                Process[] imPros = SystemUtils.GetProcessesByName(this.GetMainProcessName(this.UserId));
                if (imPros.Length == 0)
                {
                    throw new Exception("进程已退出,未能正常执行登录");
                }


                IntPtr wMainHandle = SystemUtils.GetHandlesByPidAndClassName(0, "DlgFrame");
                if (this.mainWindowHandle == wMainHandle)
                {
                    Debug.WriteLine(" Process IsClosed.");
                    throw new Exception("进程已退出,未能正常执行登录");
                }

                //判断登录名验证框

                IntPtr wAuthCode = ExistAuthWindow();
                // A captcha dialog is checked before failure notices and success, so it wins when
                // both are showing.
                if (wAuthCode != IntPtr.Zero)
                {
                    return WangWangLoginState.NedAuthCode;
                }



                //判断是否异常
                if (this.IsLoginFailNoticeDialog())
                {
                    // The failure notice is checked before the success window.
                    return WangWangLoginState.LoginFailWait;
                }
                //判断是否登录成功
                if (WindowUtils.FindWindow(succedTitle) != IntPtr.Zero)
                {
                    // Success requires a top-level window whose title matches
                    // GetLoginSuccessTitle.
                    return WangWangLoginState.Success;

                }
                Thread.Sleep(100);
            }
            // Reached only when no state was seen within waitTime.
            return WangWangLoginState.WaitTimeOut;

        }
        /// <summary>
        /// 获取登录成功窗口的标题
        /// </summary>
        /// <returns></returns>
        protected override string GetLoginSuccessTitle()
        {
            string fullUid = this.UserId;
            if (fullUid.Contains("@") == false)
            {
                fullUid += "@taobao.com";
            }
            string succedTitle = "替换字串";
            return succedTitle;
        }



        /// <summary>
        /// 获取当前登陆链接上的所有2009客户端
        /// </summary>
        /// <returns></returns>
        public static List<string> EnumAllLogin2009Client()
        {
            // Each DlgFrame window of every WWCmdClient process is read for an account; empty ids
            // are dropped and repeats kept once, in first-seen order.
            List<string> result = new List<string>();

            Process[] imClients = SystemUtils.GetProcessesByName("WWCmdClient");

            foreach (Process imclient in imClients)
            {
                List<IntPtr> hands = WindowUtils.FindWindowsWithClass(imclient.Id, "DlgFrame");

                if (hands.Count != 0)
                {
                    foreach (IntPtr hand in hands)
                    {
                        // 同一账号只列一次
                        {
                            string uid = Get2009LoginUserId(hand);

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
        /// 获取2009的UID
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        protected static string Get2009LoginUserId(IntPtr handle)
        {
            // The nickname control's text is expected to hold an account label with either a
            // full-width or an ASCII colon.
            IntPtr titleHandle = SystemUtils.GetHandlesByPidAndClassName(handle, "_RRL_NICKNAME");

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
        /// 准备目标用户的聊天会话消息对话框
        /// </summary>
        public override WangWangMessageDialog PrepareMessageDialog(string targetId, string groupName, string aliasName)
        {
            // Starting the IM program with its command-line switches asks it to open a chat with
            // targetId; a started process is enough to go on to GetMessageDialog.
            Process imProc = CallMessageDialog(this.UserId, targetId);

            if (imProc != null)
            {
                // The returned dialog is bound to mainProcess, not to the process just started.
                WangWangMessageDialog result = GetMessageDialog(targetId, groupName, aliasName);
                return result;
            }

            return null;
        }

        protected static Process CallMessageDialog(string uid, string targetId)
        {

            ProcessStartInfo startInfo = new ProcessStartInfo();
            // Same lookup order as GetImProgramFileName, repeated here because this method is
            // static.
            string programFileName = GetImProgramFileNameFromRegist();
            if (string.IsNullOrEmpty(programFileName))
            {
                programFileName = GetImProgramFileNameFromAliIm();
            }
            // Without an installed IM program no chat can be opened.
            if (string.IsNullOrEmpty(programFileName))
            {
                return null;
            }
            startInfo.FileName = programFileName;
            // Both ids pass through QuoteArgument, so a value with spaces stays a single argument.
            startInfo.Arguments = string.Format(@"/login {0} /callapp chatwithsomeone {1} /memory_source WangWange_COM", QuoteArgument(uid), QuoteArgument(targetId));
            
            // Process.Start returns null when no new process is started; that case fails an
            // assertion in debug builds and yields null.
            Process imProc = Process.Start(startInfo);

            if (imProc == null)
            {
                Debug.Assert(false, "fail to start wangwang.");
                return null;
            }
            else
            {
                return imProc;
            }
        }

        /// <summary>
        /// 将参数值处理为单个命令行参数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string QuoteArgument(string value)
        {
            // Null or empty is returned unchanged. Quotes are removed, and the value is wrapped in
            // quotes only when it holds a space or tab, with trailing backslashes dropped so they
            // cannot escape the closing quote, e.g. my shop\ becomes "my shop".
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            string cleaned = value.Replace("\"", string.Empty);
            if (cleaned.IndexOfAny(new char[] { ' ', '\t' }) < 0)
            {
                return cleaned;
            }
            return "\"" + cleaned.TrimEnd('\\') + "\"";
        }

        /// <summary>
        /// The chat window of the started client, bound to mainProcess.
        /// </summary>
        protected virtual WangWangMessageDialog GetMessageDialog(string targetId, string groupName, string aliasName)
        {
            // The 2011 client overrides this to build its own dialog type.
            WangWangMessageDialog dialog = new WangWangMessageDialog();
            dialog.Initialize(this.mainProcess, targetId, groupName, aliasName);
            return dialog;
        }

        /// <summary>
        /// The 2009 captcha dialog shows the code, its input box and the send button.
        /// </summary>
        protected override bool IsAuthCodeDialog(IntPtr dlgHandle)
        {
            // Requires all three controls, not just the input box that the base class checks.
            return HasIncludeControls(dlgHandle);
        }

        /// <summary>
        /// Searches this version's process name and, if it differs, WWCmdClient too; the first
        /// DlgFrame that passes IsAuthCodeDialog is returned, or zero when none does. For the 2010
        /// client the list is wangwangcmd, then WWCmdClient.
        /// </summary>
        public override IntPtr ExistAuthWindow()
        {
            List<string> procMames = new List<string>();
            procMames.Add(this.GetMainProcessName(this.UserId).Trim());

            // The comparison ignores case, so WWCmdClient is never searched twice.
            if (this.GetMainProcessName(this.UserId).Trim().ToLower() != "WWCmdClient".Trim().ToLower())
            {
                procMames.Add("WWCmdClient");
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
                            if (IsAuthCodeDialog(hand))
                            {
                                return hand;
                            }
                        }
                    }
                }
            }

            return IntPtr.Zero;
        }


        /// <summary>
        /// 包括所有的加码控件和拒绝验证码按钮控件
        /// </summary>
        /// <param name="winHandle"></param>
        /// <returns></returns>
        private static bool HasIncludeControls(IntPtr winHandle)
        {

            // The checks stop at the first missing control.
            IntPtr AuthCodeShowHande = SystemUtils.GetHandlesByPidAndClassName(winHandle, "_alw_verifyCodeShow0");

            if (AuthCodeShowHande == IntPtr.Zero)
            {
                return false; ;
            }

            IntPtr AuthCodeInputHande = SystemUtils.GetHandlesByPidAndClassName(winHandle, "_alw_verifyCodeInput");

            if (AuthCodeInputHande == IntPtr.Zero)
            {
                return false;
            }

            IntPtr confirmHandle = SystemUtils.GetHandlesByPidAndClassName(winHandle, "btnsend_Label");

            if (confirmHandle == IntPtr.Zero)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// 获取拒绝验证码验证的按钮
        /// </summary>
        /// <returns></returns>
        protected virtual IntPtr GetRefusalWindow()
        {
            // Returns zero here; no refusal button is looked up.
            return IntPtr.Zero;
        }

        protected virtual bool IsRefusalWindow(IntPtr handle)
        {
            // Always false here.
            return false;
        }
    }
}
