/*
 * Extends UserInfo with a list of UserLiveInfo records that only grows: AddLiveInfo appends,
 * nothing here removes entries, and UserLiveInfos hands back a copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selbedor.TenantSystem.BL.Users
{
    /// <summary>
    /// 在线用户信息
    /// </summary>
    public class LiveUserInfo : UserInfo
    {
        /// <summary>
        /// 用户在线信息
        /// </summary>
        private List<UserLiveInfo> _userLiveInfos = new List<UserLiveInfo>();

        /// <summary>
        /// 构造一个在线用户信息对象
        /// </summary>
        public LiveUserInfo()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public LiveUserInfo(string id, string email, DateTime createTime, bool registed)
            : base(id, email, createTime, registed)
        {
        }

        /// <summary>
        /// 用户在线信息
        /// </summary>
        public UserLiveInfo[] UserLiveInfos
        {
            get
			{
				// This is a copy, so callers cannot add or remove entries through it.
				return _userLiveInfos.ToArray();
			}
        }

        /// <summary>
        /// 添加一个用户在线信息
        /// </summary>
        public void AddLiveInfo(UserLiveInfo liveInfo)
        {
            // Entries are appended in call order with no duplicate or null check.
            _userLiveInfos.Add(liveInfo);
        }
    }
}
