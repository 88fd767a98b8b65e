/*
 * Adds an email address and creation and update times to an operator. Id, name and role go to the
 * base constructor and stay fixed, while Email and UpdateTime can be changed later through public
 * setters.
 */
using System;

namespace Selbedor.TenantSystem.BL.Operators
{
    /// <summary>
    /// 管理员信息
    /// </summary>
    public class OperatorInfo : Operator
    {
        #region 字段

        /// <summary>
        /// 电子邮箱
        /// </summary>
        private string _email;

        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createTime;

        /// <summary>
        /// 更新时间
        /// </summary>
        private DateTime _updateTime;
        #endregion

        #region 属性

        /// <summary>
        /// 电子邮箱
        /// </summary>
        public string Email
        {
            get
            {
				return _email; 
            }

            set
            {
				_email = value; 
            }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get
			{
				return _createTime;
			}

            // Private, so the creation time set by the constructor cannot be altered afterwards.
            private set
            {
				_createTime = value;
            }
        }

        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateTime
        {
            get
			{
				return _updateTime;
			}

            // Setting Email does not change this value; code that edits the operator must set it
            // itself.
            set
            {
				_updateTime = value;
            }
        }
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public OperatorInfo(int id, string name, Selbedor.TenantSystem.BL.Roles.Role role, string email, DateTime createTime, DateTime updateTime)
            : base(id, name, role)
        {
            // No checks here: a default DateTime passed in is stored as DateTime.MinValue.
            Email = email;
            CreateTime = createTime;
            UpdateTime = updateTime;
        }
        #endregion
    }
}
