/*
 * Base class of the WangWang clients: it holds the account, password, login options and handles,
 * and runs the login on a background thread. That thread's steps are virtual hooks that the
 * version subclasses fill in. Login stores the credentials and starts LoginThread, which calls
 * StartImExe, IsStartSuccess, InputLoginInformation and IsLoginSuccess in order and raises
 * BeginLogining, then either LoginSuccess or LoginException. CreateInstalledClient picks the
 * version whose accounts are found logged in. The remaining members cover messages, captcha
 * dialogs and profile reading through UserInfoDialog, and in this class mostly return empty
 * defaults.
 */
using System;
using System.Diagnostics;
using SelbeDor.Core.Ctrl;
using SelbeDor.Core.IM;
using System.Threading;
using System.Windows.Forms;


namespace SelbeDor.Im.WangWang
{
    /// <summary>
    /// 淘宝旺旺客户端采集组件
    /// </summary>
    public class WangWangClient
    {
        /// <summary>
        /// 获取或设置登录用户的Id
        /// </summary>
        public string UserId
        {
            get
            {
                return this._userId;
            }
            set
            {
                this._userId = value;
            }
        }

        /// <summary>
        /// 获取或设置登录用户的密码
        /// </summary>
        public string Password
        {
            get
            {
                return this._password;
            }
            set
            {
                this._password = value;
            }
        }

        /// <summary>
        /// 获取或设置登录过程中（旺旺客户端启动到完成登录）允许的最长等待时间
        /// </summary>
        public TimeSpan MaxLoginWait
        {
            get
            {
                return this._maxLoginWait;
            }
            set
            {
                this._maxLoginWait = value;
            }
        }

        /// <summary>
        /// 获取或设置登录时是否使用隐身登录
        /// </summary>
        public bool HiddenLogin
        {
            get
            {
                return this._hiddenLogin;
            }
            set
            {
                this._hiddenLogin = value;
            }
        }

        /// <summary>
        /// 获取或设置处理用户资料对话框的相关属性和方法
        /// </summary>
        public WangWangUserInformationDialog UserInfoDialog
        {
            get
            {
                return this._userInfoDialog;
            }
            set
            {
                this._userInfoDialog = value;
            }
        }

        /// <summary>
        /// 获取或设置附加的对象信息
        /// </summary>
        public object Tag
        {
            get
            {
                return this._tag;
            }
            set
            {
                this._tag = value;
            }
        }

        /// <summary>
        /// Set true by LoginThread on success and false by Logout.
        /// </summary>
        public bool LoginOn
        {
            get
            {
                return _loginOn;
            }
            set
            {
                _loginOn = value;
            }
        }

        /// <summary>
        /// 获取被管理的旺旺客户端主窗体的句柄
        /// </summary>
        public IntPtr MainWindowHandle
        {
            // Zero until StartImExe sets it from the started process; JoinLogin does not set it.
            get
            {
                return mainWindowHandle;
            }
        }

        private string _password;
        private string _userId;
        /// <summary>
        /// TimeSpan.Zero until MaxLoginWait is set; this is the wait LoginThread passes to
        /// IsLoginSuccess.
        /// </summary>
        private TimeSpan _maxLoginWait;
        private bool _hiddenLogin;
        private WangWangUserInformationDialog _userInfoDialog;
        private object _tag;
        private bool _loginOn;

        /// <summary>
        /// 旺旺进程对象
        /// </summary>
        protected Process mainProcess;
        /// <summary>
        /// 旺旺主窗体句柄
        /// </summary>
        protected IntPtr mainWindowHandle;

        /// <summary>
        /// The client of the version that is logged in here, joined to its first account and the
        /// version's process; else a client of the newest version, logged in nowhere.
        /// </summary>
        public static WangWangClient CreateInstalledClient()
        {
            // Versions are tried from 2009 upward, so when several are logged in the 2009 one
            // wins; within a version the first account listed is joined.
            var logins = WangWang2009Client.EnumAllLogin2009Client();
            if (logins.Count > 0)
                return new WangWang2009Client().JoinLogin(logins[0]);
            logins = WangWang2010Client.EnumAllLogin2010Client();
            if (logins.Count > 0)
                return new WangWang2010Client().JoinLogin(logins[0]);
            logins = WangWang2011Client.EnumAllLogin2011Client();
            if (logins.Count > 0)
                return new WangWang2011Client().JoinLogin(logins[0]);
            logins = WangWang2012Client.EnumAllLogin2012Client();
            // With no account found anywhere, an unjoined 2012 client is returned, with no process
            // or account set.
            return logins.Count > 0 ? new WangWang2012Client().JoinLogin(logins[0]) : new WangWang2012Client();
        }

        #region 构造函数

        /// <summary>
        /// 构造一个WangWangClient对象
        /// </summary>
        public WangWangClient()
        {
        }
        #endregion
        #region 初始化成员

        /// <summary>
        /// 初始化客户端应用
        /// </summary>
        /// <param name="uid"></param>
        public virtual void Initialize(string uid)
        {
            // Subclasses call this first and then set up their own members.
            this.UserId = uid;
        }
        #endregion
        #region 事件处理方法

        /// <summary>
        /// 表示开始执行登录过程时发生
        /// </summary>
        public event EventHandler BeginLogining;
        /// <summary>
        /// 触发BeginLogining事件
        /// </summary>
        protected virtual void OnBeginLogining()
        {
            // Without a subscriber nothing is raised; when called from LoginThread, handlers run
            // on that background thread, not on the caller's.
            if (this.BeginLogining != null)
            {
                this.BeginLogining(this, new EventArgs());
            }
        }

        /// <summary>
        /// 表示登录过程成功完成时发生
        /// </summary>
        public event EventHandler LoginSuccess;
        /// <summary>
        /// 触发LoginSuccess事件
        /// </summary>
        protected virtual void OnLoginSuccess()
        {
            if (this.LoginSuccess != null)
            {
                this.LoginSuccess(this, new EventArgs());
            }
        }

        /// <summary>
        /// 表示登录过程失败时发生
        /// </summary>
        public event WangWangLoginEventHandle LoginException;
        /// <summary>
        /// 触发LoginException事件
        /// </summary>
        /// <param name="msg">异常消息</param>
        protected virtual void OnLoginException(string msg, WangWangLoginState state)
        {
            // The state lets handlers tell a timeout or a captcha request apart from a crash.
            if (this.LoginException != null)
            {
                this.LoginException(this, new WangWangLoginEventArgs(msg, state));
            }
        }

        /// <summary>
        /// 表示用户资料解析成功后
        /// </summary>
        public event EventHandler AnalyzeUserInfoSuccess;
        //触动AnalyzeUserInfoSuccess
        protected virtual void OnAnalyzeUserInfoSuccess()
        {
            if (this.AnalyzeUserInfoSuccess != null)
            {
                this.AnalyzeUserInfoSuccess(this, new EventArgs());
            }
        }

        /// <summary>
        /// 表示对用户资料解析过程中出现异常
        /// </summary>
        public event ExceptionEventHandle AnalyzeUserInfoException;
        //触动AnalyzeUserInfoException
        protected virtual void OnAnalyzeUserInfoException(string msg, Exception e)
        {
            if (this.AnalyzeUserInfoException != null)
            {
                // The caught exception becomes the inner exception of a new one carrying msg.
                ExceptionEventArgs args = new ExceptionEventArgs(new Exception(msg, e));
                this.AnalyzeUserInfoException(this, args);
            }
        }
        #endregion
        #region 操作方法
        /// <summary>
        /// 用指定的UID，密码 创建一个客户端实例
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="password"></param>
        public virtual void Login(string uid, string password)
        {
            // Returns at once; the outcome arrives only through the events, raised on the new
            // thread.
            this.UserId = uid;
            this.Password = password;
            Thread thread = new Thread(this.LoginThread);
            // A background thread does not keep the application alive when it exits mid-login.
            thread.IsBackground = true;
            // The apartment must be set before Start; it cannot be changed afterwards.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start(null);
        }
        public virtual void Logout()
        {
            // Kills the process only when one is held and still running; a client without a
            // process just clears LoginOn.
            if (this.mainProcess != null && !this.mainProcess.HasExited)
            {
                this.mainProcess.Kill();
            }
            this.LoginOn = false;
        }
        /// <summary>
        /// 实际的登录
        /// </summary>
        /// <param name="startInfo"></param>
        protected virtual void LoginThread(object startInfo)
        {
            // Start the client, fill its login dialog, then wait for the outcome; each failure is
            // reported with its state.
            this.OnBeginLogining();
            try
            {
                // IsStartSuccess runs only when StartImExe started something; either one failing
                // reports FailedToStartExe.
                if (!this.StartImExe() || !this.IsStartSuccess())
                {
                    this.OnLoginException("旺旺程序未能启动", WangWangLoginState.FailedToStartExe);
                    return;
                }
                if (!this.InputLoginInformation())
                {
                    this.OnLoginException("未能输入登录信息", WangWangLoginState.FailedToInputLoginInfo);
                    return;
                }
                // Blocks for up to MaxLoginWait; any state but Success is turned into text by
                // GetLoginStateMessage.
                WangWangLoginState state = this.IsLoginSuccess(this.MaxLoginWait);
                if (state == WangWangLoginState.Success)
                {
                    this.LoginOn = true;
                    this.OnLoginSuccess();
                    return;
                }
                this.OnLoginException(GetLoginStateMessage(state), state);
            }
            catch (Exception e)
            {
                // Exceptions from any step, such as the 2009 client's process checks, are reported
                // as WangWangLoginState.Exception with their own message.
                this.OnLoginException(e.Message, WangWangLoginState.Exception);
            }
        }
        #endregion

        //内部构造流程方法
        /// <summary>
        /// 获取要启动的旺旺程序文件名
        /// </summary>
        /// <returns></returns>
        protected virtual string GetImProgramFileName()
        {
            // Empty means no program, so a plain WangWangClient's login stops at StartImExe.
            return string.Empty;
        }
        /// <summary>
        /// 启动Im程序
        /// </summary>
        /// <returns></returns>
        protected bool StartImExe()
        {
            // Not virtual, so subclasses change it only through GetImProgramFileName.
            string fileName = this.GetImProgramFileName();
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            // With UseShellExecute false the file is started directly, so fileName must name an
            // executable.
            this.mainProcess = Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = false });
            if (this.mainProcess == null)
            {
                return false;
            }
            try
            {
                // Waits up to 10 s for the program to reach an idle input state; the
                // InvalidOperationException that WaitForInputIdle throws for a process with no
                // message loop is ignored.
                this.mainProcess.WaitForInputIdle(10000);
            }
            catch (InvalidOperationException)
            {
            }
            // Process.MainWindowHandle is zero when no main window is showing yet.
            this.mainWindowHandle = this.mainProcess.MainWindowHandle;
            return true;
        }

        /// <summary>
        /// What the user is told of a login that did not succeed.
        /// </summary>
        public static string GetLoginStateMessage(WangWangLoginState state)
        {
            // States without a case here, such as Exception or NotSuccess, get the generic text.
            switch (state)
            {
                case WangWangLoginState.Success: return "登录成功";
                case WangWangLoginState.NedAuthCode: return "登录需要输入验证码";
                case WangWangLoginState.LoginFailWait: return "登录失败，请稍后再试";
                case WangWangLoginState.WaitTimeOut: return "登录超时";
                case WangWangLoginState.FailedToStartExe: return "旺旺程序未能启动";
                case WangWangLoginState.FailedToInputLoginInfo: return "未能输入登录信息";
                default: return "登录未成功";
            }
        }
        /// <summary>
        /// 获取旺旺启动失败的对话框
        /// </summary>
        /// <returns></returns>
        protected virtual string GetExeStartFailedTitle()
        {
            return string.Empty;
        }
        /// <summary>
        /// 验证是否正确地执行完Start函数
        /// </summary>
        /// <returns></returns>
        protected virtual bool IsStartSuccess()
        {
            // A plain WangWangClient never reaches this, since StartImExe already fails for it.
            return false;
        }
        /// <summary>
        /// 获取一个旺旺的登录对话框
        /// </summary>
        /// <returns></returns>
        protected virtual WangWangLoginDialog GetWangWangLoginDialog()
        {
            return null;
        }
        /// <summary>
        /// 向登录窗体输入登录信息
        /// </summary>
        /// <returns></returns>
        protected virtual bool InputLoginInformation()
        {
            return false;
        }
        /// <summary>
        /// 判断登陆是否正确执行
        /// </summary>
        /// <param name="waitTime"></param>
        /// <returns></returns>
        protected virtual WangWangLoginState IsLoginSuccess(TimeSpan waitTime)
        {
            return WangWangLoginState.NotSuccess;
        }
        /// <summary>
        /// 获取登录成功窗口的标题
        /// </summary>
        /// <returns></returns>
        protected virtual string GetLoginSuccessTitle()
        {
            return string.Empty;
        }
        /// <summary>
        /// 是否是登录时的提示对话框
        /// </summary>
        /// <returns></returns>
        protected virtual bool IsLoginFailNoticeDialog()
        {
            return false;
        }
        //WangWang核心功能
        /// <summary>
        /// 准备目标用户的聊天会话消息对话框
        /// </summary>
        public virtual WangWangMessageDialog PrepareMessageDialog(string targetId, string groupName, string aliasName)
        {
            return null;
        }

        public virtual void SendMessage(WangWangMessageDialog messageDialog, string message)
        {
            // A null dialog and a failed send both throw, so callers need not check a return
            // value.
            if (messageDialog == null || !messageDialog.Send(message))
            {
                throw new InvalidOperationException("没有可以发送消息的聊天窗口");
            }
        }

        public virtual void AnalyzeUserInformation()
        {
            try
            {
                // Any exception from Show, including parse errors, becomes
                // AnalyzeUserInfoException instead of reaching the caller.
                this.UserInfoDialog.Show();
                this.OnAnalyzeUserInfoSuccess();
            }
            catch (Exception e)
            {
                this.OnAnalyzeUserInfoException("解析用户资料失败", e);
            }
        }

        /// <summary>
        /// 获得输入验证码的对话框
        /// </summary>
        /// <returns></returns>
        public virtual WangWangInputAuthCodeDialog GetInputAuthCodeDialog()
        {
            // Zero means no captcha dialog was found, and the caller then gets null.
            IntPtr handle = this.ExistAuthWindow();
            return handle == IntPtr.Zero ? null : WangWangInputAuthCodeDialog.CreateInstance(handle);
        }

        /// <summary>
        /// 验证是否是验证验证码的对话框
        /// </summary>
        /// <param name="dlgHandle"></param>
        /// <returns></returns>
        protected virtual bool IsAuthCodeDialog(IntPtr dlgHandle)
        {
            // A captcha dialog holds the code's input box.
            return SystemUtils.GetHandlesByPidAndClassName(dlgHandle, "_alw_verifyCodeInput") != IntPtr.Zero;
        }


        /// <summary>
        /// Always false here.
        /// </summary>
        public virtual bool IsThisProcessWindow(IntPtr winHandle)
        {
            return false;
        }

        public virtual IntPtr ExistAuthWindow()
        {
            return IntPtr.Zero;
        }

    }
}
