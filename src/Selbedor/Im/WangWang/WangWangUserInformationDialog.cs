/*
 * Holds a contact's profile fields (display name, company, activity level and points, time-out
 * span) and fills them by running an AliWangWangUserInfoAnalyzer for UserId. Show and the derived
 * class's Initialize both reach ReadProfile, which copies the analyzer's results field by field.
 * dialogHandle, mainWindowHandle and mainProcess are left for derived classes to set; here
 * Initialize and Close only reset or close dialogHandle.
 */
using System;
using System.Diagnostics;


namespace SelbeDor.Im.WangWang
{
    /// <summary>
    /// 包含对WangWang对话框的相关操作封装
    /// </summary>
    public class WangWangUserInformationDialog
    {
        /// <summary>
        /// 获取或设置活力度级别
        /// </summary>
        public int ActiveLevel
        {
            get
            {
                return this._activeLevel;
            }
            set
            {
                this._activeLevel = value;
            }
        }

        /// <summary>
        /// 获取或设置活力度经验
        /// </summary>
        public int ActiveNumber
        {
            get
            {
                return this._activeNumber;
            }
            set
            {
                this._activeNumber = value;
            }
        }

        /// <summary>
        /// 获取或设置活力度升级经验
        /// </summary>
        public int ActiveUpgradeNumber
        {
            get
            {
                return this._activeUpgradeNumber;
            }
            set
            {
                this._activeUpgradeNumber = value;
            }
        }

        /// <summary>
        /// 获取或设置来自真实显示名称
        /// </summary>
        public string Caller
        {
            get
            {
                return this._caller;
            }
            set
            {
                this._caller = value;
            }
        }

        /// <summary>
        /// 获取或设置公司名称
        /// </summary>
        public string CompanyName
        {
            get
            {
                return this._companyName;
            }
            set
            {
                this._companyName = value;
            }
        }

        /// <summary>
        /// 获取或设置超时的时间
        /// </summary>
        public TimeSpan OverTimeSpan
        {
            get
            {
                return this._overTimeSpan;
            }
            set
            {
                this._overTimeSpan = value;
            }
        }

        /// <summary>
        /// 获取或设置用户的UID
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
        /// Wangwang进程对象
        /// </summary>
        protected System.Diagnostics.Process mainProcess;
        /// <summary>
        /// Wangwang主窗体句柄
        /// </summary>
        protected IntPtr mainWindowHandle;

        /// <summary>
        /// 资料对话框句柄
        /// </summary>
        protected IntPtr dialogHandle;
		/// <summary>
		/// 初始化UserInformationDialog类的新实例。
		/// </summary>
		public WangWangUserInformationDialog()
		{
			
		}
        /// <summary>
        /// Backing fields, filled by Show from the contact's profile.
        /// </summary>
        private int _activeLevel;
        private int _activeNumber;
        private int _activeUpgradeNumber;
        private string _caller;
        private string _companyName;
        private TimeSpan _overTimeSpan;
        private string _userId;

        /// <summary>
        /// 显示对话框: reads the profile of UserId that the client shows
        /// </summary>
        public virtual void Show()
        {
            // No window is opened here; the profile is read directly through the analyzer.
            this.ReadProfile();
        }

        /// <summary>
        /// Takes the fields from the profile of UserId that the client shows.
        /// </summary>
        protected void ReadProfile()
        {
            AliWangWangUserInfoAnalyzer analyzer = new AliWangWangUserInfoAnalyzer();
            // UserId must be set before this call, as it is the only input given to the analyzer.
            analyzer.UserId = this.UserId;
            analyzer.Analyze();
            // Every field is overwritten on each call, so a second read replaces the first.
            this.Caller = analyzer.RequestName;
            this.OverTimeSpan = analyzer.OverTimeSpan;
            this.CompanyName = analyzer.Corporation;
            this.ActiveLevel = analyzer.ActiveLevel;
            this.ActiveNumber = analyzer.ActiveValue;
            this.ActiveUpgradeNumber = analyzer.ActiveUpgradeValue;
        }

        /// <summary>
        /// 关闭当前对话框
        /// </summary>
        public virtual void Close()
        {
            // The handle is cleared after closing, so the old window's handle is not kept.
            SelbeDor.Core.Ctrl.WindowUtils.CloseWindow(this.dialogHandle);
            this.dialogHandle = IntPtr.Zero;
        }

        /// <summary>
        /// 初始化成员对象
        /// </summary>
        public virtual void Initialize()
        {
            // Only clears the handle; the profile fields keep their values.
            this.dialogHandle = IntPtr.Zero;
        }

    }
}
