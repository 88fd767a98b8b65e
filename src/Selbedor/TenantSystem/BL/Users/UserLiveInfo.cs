/*
 * Records one login of one account: account id, IP address, login time and the last time the user
 * was seen online. LiveUserInfo collects these in a list, and LiveUserState's constructor copies
 * one into its own fields.
 */
using System;

namespace Selbedor.TenantSystem.BL.Users
{
    /// <summary>
    /// Every property has a public setter and none checks its value, so an empty account, a null IP
    /// or a LastLiveTime earlier than LoginTime are all accepted.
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
            get
            {
                return _userid;
            }

            set
            {
                _userid = value;
            }
        }

        /// <summary>
        /// IP地址
        /// </summary>
        public string IpAddr
        {
            get
            {
                return _ipAddr;
            }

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
            get
			{
				return _loginTime;
			}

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
            get
			{
				return _lastLiveTime;
			}

            set
            {
				_lastLiveTime = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public UserLiveInfo()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public UserLiveInfo(string userid, string ipAddr, DateTime loginTime, DateTime lastLiveTime)
        {
            // Arguments are taken in the same order the properties are declared: account, IP,
            // login time, last online time.
            Userid = userid;
            IpAddr = ipAddr;
            LoginTime = loginTime;
            LastLiveTime = lastLiveTime;
        }
    }
}
