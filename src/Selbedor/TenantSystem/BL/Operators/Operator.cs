
/*
 * Carries an operator's id, name and role, fixed at construction: every setter is private, so
 * after the constructor runs no outside code can change them, and neither can a subclass such as
 * OperatorInfo.
 */
namespace Selbedor.TenantSystem.BL.Operators
{
    /// <summary>
    /// 管理人员基础类
    /// </summary>
    public class Operator
    {
        #region 字段

        /// <summary>
        /// 管理人员ID
        /// </summary>
        private int _id;

        /// <summary>
        /// 管理人员名称
        /// </summary>
        private string _name;

        /// <summary>
        /// 操作员的角色
        /// </summary>
        private Selbedor.TenantSystem.BL.Roles.Role _role;
        #endregion

        #region 属性

        /// <summary>
        /// 管理人员ID
        /// <para>不允许公共的直接调用set</para>
        /// </summary>
        public int Id
        {
            get
            {
				return _id;
            }

            // Private, so only code inside Operator can assign the id; derived classes can set it
            // only by passing it to the base constructor.
            private set
            {
				_id = value;
            }
        }

        /// <summary>
        /// 管理人员名称
        /// <para>不允许公共的直接调用set</para>
        /// </summary>
        public string Name
        {
            get
            {
				return _name;
            }

            private set
            {
				_name = value;
            }
        }

        /// <summary>
        /// 操作员的角色
        /// <para>不允许公共的直接调用set</para>
        /// </summary>
        public Selbedor.TenantSystem.BL.Roles.Role Role
        {
            get
            {
				return _role;
            }

            private set
            {
				_role = value;
            }
        }
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public Operator(int id, string name, Selbedor.TenantSystem.BL.Roles.Role role)
        {
            // Values are stored as given with no checks, so a null name or role is kept and later
            // reads return null.
            Id = id;
            Name = name;
            Role = role;
        }
        #endregion
    }
}
