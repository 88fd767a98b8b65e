
namespace Selbedor.TenantSystem.BL.Roles.Authorities
{
	/// <summary>
	/// 权限组
	/// </summary>
	public class AuthorityGroup
	{
		#region 字段
		/// <summary>
		/// 权限列表
		/// </summary>
		private readonly Authority _authorities;

		/// <summary>
		/// 权限组的名称
		/// </summary>
		private string _name;
		#endregion

		#region 属性
		/// <summary>
		/// 组名
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}

			set
			{
				_name = value;
			}
		}

		/// <summary>
		/// 组成当前权限的具体权限
		/// </summary>
		public Authority[] Authority
		{
			// This property shares its name with the Authority type. Inside this class, Authority
			// in a type position, as in the constructor parameter, still means the type.
			get
			{
				return AuthorityHelp.SplitAuthorityTypes(_authorities);
			}
		}
		#endregion

		#region 构造函数

		/// <summary>
		/// 构造权限组函数
		/// </summary>
		public AuthorityGroup(string name, Authority authorities)
		{
			_name = name;
			_authorities = authorities;
		}
		#endregion
	}
}
