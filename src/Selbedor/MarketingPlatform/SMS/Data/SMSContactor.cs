/*
 * Holds one SMS contact as a serializable set of string properties, each tagged with a
 * PropertyField caption and length, with UserId marked as the primary key. GroupId links a contact
 * to its group. UCContactorGroupView puts a contact under the 未分组 group when its GroupId is null
 * or empty, or when the group cannot be found.
 */
using System;
using System.Windows.Forms;

namespace SelbeDor.MarketingPlatform.SMS.Data
{
    /// <summary>
    /// SMS联系人
    /// </summary>
    [Serializable()]
    public class SMSContactor 
    {
        #region Vars and Properties
        

        string _userId;
        string _userName;
        string _nickName;
        string _sexual;
        string _mobile;
        /// <summary>
        /// Group key; null or empty means the contact is filed under no stored group.
        /// </summary>
        string _groupId ;


        /// <summary>
        /// 用户编号，使用主键
        /// </summary>
        [PropertyField("用户编号", MaxLength = 64, IsPrimaryKey = true)]
        public string UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        [PropertyField("用户名", MaxLength = 64)]
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>
        /// 用户昵称
        /// </summary>
        [PropertyField("昵称", MaxLength = 64)]
        public string NickName
        {
            get { return _nickName; }
            set { _nickName = value; }
        }

        /// <summary>
        /// 用户性别
        /// </summary>
        [PropertyField("性别" ,MaxLength = 16)]
        public string Sexual
        {
            get { return _sexual; }
            set { _sexual = value; }
        }

        /// <summary>
        /// 用户手机
        /// </summary>
        [PropertyField("手机" ,MaxLength = 64)]
        public string Mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }
        /// <summary>
        /// 用户所属组编号
        /// </summary>
        [PropertyField("所在组", MaxLength = 64)]
        public string GroupId
        {
            get { return _groupId; }
            set { _groupId = value; }
        }

        #endregion Vars and Properties
        #region 类函数

        /// <summary>
        /// 转换为Id。
        /// </summary>
        /// <param name="cnt"></param>
        /// <returns></returns>
        public static string ConvertToId(SMSContactor cnt)
        {
            // Matches Converter<SMSContactor, string>, so List.ConvertAll can map contacts to
            // their ids. A null contact throws.
            return cnt.UserId;
        }
        #endregion 类函数

    }



}
