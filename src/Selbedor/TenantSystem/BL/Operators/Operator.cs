using System.Runtime.CompilerServices;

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
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
				return _id;
            }

            // Id, Name and Role have private setters, so only code inside Operator can change
            // them. Derived classes such as OperatorInfo cannot change them either.
            [MethodImpl(MethodImplOptions.NoInlining)]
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
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
				return _name;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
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
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
				// Returns null until a role has been assigned inside Operator. Callers reading
				// Role should allow for that.
				return _role;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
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
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Operator(int id, string name, Selbedor.TenantSystem.BL.Roles.Role role)
        {
            Id = id;
            Name = name;
            Role = role;
        }
        #endregion
    }
}
