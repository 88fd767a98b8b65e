using System;
using System.Runtime.CompilerServices;

namespace Selbedor.TenantSystem.BL.Users
{
    /// <summary>
    /// One login session of an account: IP address, login time and last time seen online.
    /// LiveUserInfo keeps a list of these for each user.
    /// </summary>
    public class UserLiveInfo
    {
        /// <summary>
        /// 用户帐号
        /// </summary>
        private string _userid;

        /// <summary>
        /// IP地址
        /// </summary>
        private string _ipAddr;

        /// <summary>
        /// 登入时间
        /// </summary>
        private DateTime _loginTime;

        /// <summary>
        /// 上次在线时间
        /// </summary>
        private DateTime _lastLiveTime;

        /// <summary>
        /// 用户帐号
        /// </summary>
        public string Userid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _userid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The account id is stored as given, so null and empty text are accepted.
                _userid = value;
            }
        }

        /// <summary>
        /// IP地址
        /// </summary>
        public string IpAddr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ipAddr;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ipAddr = value;
            }
        }

        /// <summary>
        /// 登入时间
        /// </summary>
        public DateTime LoginTime
        {
            // Both times are DateTime.MinValue until set. Nothing here keeps LastLiveTime at or
            // after LoginTime.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				return _loginTime;
			}

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
				_loginTime = value;
            }
        }

        /// <summary>
        /// 上次在线时间
        /// </summary>
        public DateTime LastLiveTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				return _lastLiveTime;
			}

            // Each assignment overwrites the earlier value. No history of activity times is kept
            // here.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
				_lastLiveTime = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserLiveInfo()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserLiveInfo(string userid, string ipAddr, DateTime loginTime, DateTime lastLiveTime)
        {
            Userid = userid;
            IpAddr = ipAddr;
            LoginTime = loginTime;
            LastLiveTime = lastLiveTime;
        }
    }
}
