/*
 * Holds one user's online state, an IP address plus login and last update times, on top of
 * SimpleUser. The second constructor converts a UserLiveInfo record field by field, and all
 * properties keep public setters so the state can be refreshed afterwards.
 */
using System;

using Selbedor.TenantSystem.BL.Roles;

namespace Selbedor.TenantSystem.BL.Users
{
    /// <summary>
    /// 在线用户状态
    /// </summary>
    public class LiveUserState : SimpleUser
    {
        /// <summary>
        /// IP地址
        /// </summary>
        private string _ipAddress;

        /// <summary>
        /// 上次更新时间
        /// </summary>
        private DateTime _lastUpdateTime;

        /// <summary>
        /// 登入时间
        /// </summary>
        private DateTime _loginTime;

        /// <summary>
        /// IP地址
        /// </summary>
        public string IpAddress
        {
            get
            {
                return _ipAddress;
            }

            set
            {
                _ipAddress = value;
            }
        }

        /// <summary>
        /// 上次更新时间
        /// </summary>
        public DateTime LastUpdateTime
        {
            get
			{
				return _lastUpdateTime;
			}

            set
            {
				_lastUpdateTime = value;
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
        /// 创建一个新对象
        /// </summary>
        public LiveUserState()
        {
        }
        /// <summary>
        /// 从在线用户类转入
        /// </summary>
        public LiveUserState(UserLiveInfo liveUser)
        {
            // liveUser must not be null, or this first access throws NullReferenceException.
            // Userid goes into the inherited Id.
            Id = liveUser.Userid;
            IpAddress = liveUser.IpAddr;
            LoginTime = liveUser.LoginTime;
            // The record's LastLiveTime becomes LastUpdateTime here under a different name.
            LastUpdateTime = liveUser.LastLiveTime;
        }
    }
}
