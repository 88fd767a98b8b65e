using System;
using System.Diagnostics;
using System.Windows.Forms;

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
            // Setting these properties only stores the values; nothing reaches the login window
            // until FillLoginParam runs.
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
            // Only this class and its subclasses can mark the dialog as prepared. It stays false
            // otherwise.
            protected set
            {
                this._isPrepared = value;
            }
        }

        /// <summary>
        /// Initialize does nothing here, so these fields keep their defaults (null and IntPtr.Zero)
        /// unless a subclass fills them.
        /// </summary>
        protected Process MainProcess;
        protected IntPtr DialogHandle;

        /// <summary>
        /// Each control handle stays IntPtr.Zero until a subclass locates that control.
        /// </summary>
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

        }

        /// <summary>
        /// 获取输入框的窗口句柄
        /// </summary>
        /// <param name="winHandle"></param>
        /// <returns></returns>
        protected static IntPtr GetInputWindowHandle(IntPtr winHandle, string labelName)
        {
            // Being static, this method cannot be overridden. It always returns IntPtr.Zero,
            // whatever the label.
            return IntPtr.Zero;
        }

        /// <summary>
        /// 开始进行登录
        /// </summary>
        public virtual void BeginLogin()
        {

        }

        /// <summary>
        /// 向登录窗体写入登录参数
        /// </summary>
        public virtual void FillLoginParam()
        {

        }

        /// <summary>
        /// 按登录按钮
        /// </summary>
        public virtual void PressConfirmButton()
        {

        }
    }
}
