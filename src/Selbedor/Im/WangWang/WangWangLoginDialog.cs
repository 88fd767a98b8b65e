/*
 * Fills in and submits the client's login window. Initialize must run first: it finds the DlgFrame
 * window for the given process and, by class name, its user-name, password, save-password, hidden
 * and auto-login controls, and records whether both text boxes were found. FillLoginParam then
 * sets the texts with WM_SETTEXT and the check boxes with BM_SETCHECK. BeginLogin clicks the login
 * button, which is looked up again at that moment.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using SelbeDor.Core.Ctrl;
using SelbeDor.Win32;

namespace SelbeDor.Im.WangWang
{
    /// <summary>
    /// 旺旺登录对话框对象
    /// </summary>
    public class WangWangLoginDialog
    {
        /// <summary>
        /// 获取或设置要登录的用户ID
        /// </summary>
        public string UserName
        {
            get
            {
                return this._userName;
            }
            set
            {
                this._userName = value;
            }
        }

        /// <summary>
        /// 获取或设置要登录的用户密码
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
        /// 获取或设置是否保存密码
        /// </summary>
        public bool SavePassword
        {
            get
            {
                return this._savePassword;
            }
            set
            {
                this._savePassword = value;
            }
        }

        /// <summary>
        /// 获取或设置是否使用自动登录
        /// </summary>
        public bool AutoLogin
        {
            get
            {
                return this._autoLogin;
            }
            set
            {
                this._autoLogin = value;
            }
        }

        /// <summary>
        /// 获取或设置是否使用隐身登录
        /// </summary>
        public bool HideLogin
        {
            get
            {
                return this._hideLogin;
            }
            set
            {
                this._hideLogin = value;
            }
        }

        /// <summary>
        /// 获取对象是否完成了登录准备
        /// </summary>
        public bool IsPrepared
        {
            get
            {
                return _isPrepared;
            }
            // Only this class and its subclasses can set it; Initialize does so.
            protected set
            {
                this._isPrepared = value;
            }
        }

        protected Process MainProcess;
        protected IntPtr DialogHandle;

        protected IntPtr passwordWindowHandle;
        protected IntPtr userNameWindowHandle;
        protected IntPtr savePasswordWindowHandle;
        protected IntPtr hideLoginWindowHandle;
        protected IntPtr autoLoginWindowHandle;

        private string _userName;
        private string _password;
        private bool _savePassword;
        private bool _autoLogin;
        private bool _hideLogin;
        private bool _isPrepared;

        /// <summary>
        /// 初始化对话框对象
        /// </summary>
        /// <param name="mainProcess">主程序进程对象</param>
        public virtual void Initialize(Process mainProcess)
        {
            this.MainProcess = mainProcess;
            // The login window is taken as the DlgFrame found for this process id; every control
            // below is searched within it.
            this.DialogHandle = SystemUtils.GetHandlesByPidAndClassName(mainProcess.Id, "DlgFrame");
            this.userNameWindowHandle = GetInputWindowHandle(this.DialogHandle, "_alw_login_uid");
            this.passwordWindowHandle = GetInputWindowHandle(this.DialogHandle, "_alw_login_pwd");
            // Option boxes that are not found stay zero, and SetCheck then skips them.
            this.savePasswordWindowHandle = GetInputWindowHandle(this.DialogHandle, "_alw_login_savepwd");
            this.hideLoginWindowHandle = GetInputWindowHandle(this.DialogHandle, "_alw_login_hide");
            this.autoLoginWindowHandle = GetInputWindowHandle(this.DialogHandle, "_alw_login_auto");
            // True only when both the user-name and password boxes were found; the option boxes do
            // not affect it.
            this.IsPrepared = this.userNameWindowHandle != IntPtr.Zero && this.passwordWindowHandle != IntPtr.Zero;
        }

        /// <summary>
        /// 获取输入框的窗口句柄
        /// </summary>
        /// <param name="winHandle"></param>
        /// <returns></returns>
        protected static IntPtr GetInputWindowHandle(IntPtr winHandle, string labelName)
        {
            // Being static, this method cannot be overridden: the control of that class.
            return SystemUtils.GetHandlesByPidAndClassName(winHandle, labelName);
        }

        /// <summary>
        /// 开始进行登录
        /// </summary>
        public virtual void BeginLogin()
        {
            this.PressConfirmButton();
        }

        /// <summary>
        /// 向登录窗体写入登录参数
        /// </summary>
        public virtual void FillLoginParam()
        {
            // Texts are written first, then each option box is set to its property's value.
            WinApi.SendMessage(this.userNameWindowHandle, WinMsg.WM_SETTEXT, IntPtr.Zero, this.UserName);
            WinApi.SendMessage(this.passwordWindowHandle, WinMsg.WM_SETTEXT, IntPtr.Zero, this.Password);
            SetCheck(this.savePasswordWindowHandle, this.SavePassword);
            SetCheck(this.hideLoginWindowHandle, this.HideLogin);
            SetCheck(this.autoLoginWindowHandle, this.AutoLogin);
        }

        /// <summary>
        /// 按登录按钮
        /// </summary>
        public virtual void PressConfirmButton()
        {
            // The button is looked up by class name at click time rather than in Initialize.
            WindowUtils.ClickWindow(GetInputWindowHandle(this.DialogHandle, "_alw_login_btn"));
        }

        /// <summary>
        /// Sets a check box the way it should be (BM_SETCHECK).
        /// </summary>
        private static void SetCheck(IntPtr checkBox, bool check)
        {
            if (checkBox != IntPtr.Zero)
            {
                // wParam 1 checks the box and 0 clears it; a zero handle is skipped, so a missing
                // option is ignored.
                WinApi.SendMessage(checkBox, 0x00F1, check ? 1 : 0, IntPtr.Zero);
            }
        }
    }
}
