using System;
using System.Collections.Generic;
using Selbedor.TenantSystem.Miscellaneous;

namespace Selbedor.TenantSystem.BL.Roles.Authorities
{
	/// <summary>
	/// 权限列表
	/// 用于判断和创建权限类型
	/// </summary>
	public static class AuthorityHelp
	{
		/// <summary>
		/// 判断是否拥有权限
		/// </summary>
		/// <param name="authority">要判断的权限</param>
		/// <returns>true表示拥有权限，否则false</returns>
		public static bool HasAuthorityType(Authority authority, Authority checkAuthority)
		{
			// Every bit of checkAuthority must be set in authority.
			return (authority & checkAuthority) == checkAuthority;
		}
		/// <summary>
		/// 可以
		/// </summary>
		public static Authority AppendAuthorityTypes(Authority authority, Authority appendAuthority)
		{
			// Authority values are combined here as bit flags. OR adds every bit of
			// appendAuthority and leaves bits that are already set as they are, so appending the
			// same value twice gives the same result. Example: 0b0101 | 0b0010 = 0b0111.
			return (Authority)((int)authority | (int)appendAuthority);
		}
		public static Authority RemoveAuthorityTypes(Authority authority, Authority removeAuthority)
		{
			// AND with the complement clears only the bits of removeAuthority. Bits that were not
			// set are ignored. Example: 0b0111 & ~0b0010 = 0b0101.
			return (Authority)((int)authority & ~(int)removeAuthority);
		}
		/// <summary>
		/// 转换
		/// </summary>
		public static Authority ParseAuthorityType(string value)
		{
			// int.Parse throws on null, on non-numeric text and on values outside the Int32 range.
			// Any number in range is cast as it is, even if it matches no named Authority value.
			return (Authority)int.Parse(value);
		}
		static void Test()
		{
		}
		public static AuthorityGroup[] GetAuthorityTypeGroups()
		{
			// One group for each thing managed: its create, modify and delete rights.
			return new[]
			{
				new AuthorityGroup("角色", Authority.AddRole | Authority.ModifyRole | Authority.DeleteRole),
				new AuthorityGroup("操作员", Authority.AddOperator | Authority.ModifyOperator | Authority.DeleteOperator),
				new AuthorityGroup("产品线", Authority.AddProductLine | Authority.ModifyProductLine | Authority.DeleteProductLine),
			};
		}

		/// <summary>
		/// 授权分解
		/// </summary>
		/// <param name="authority">分解的权限类型</param>
		/// <returns>返回分解出的类型组</returns>
		public static Authority[] SplitAuthorityTypes(Authority authority)
		{
			var types = new List<Authority>();
			foreach (Authority type in Enum.GetValues(typeof(Authority)))
			{
				if (type != Authority.None && HasAuthorityType(authority, type))
					types.Add(type);
			}
			return types.ToArray();
		}

		/// <summary>
		/// 获取权限类型的说明
		/// </summary>
		/// <returns>参数null时返回null，否则必然通过</returns>
		public static string GetAuthorityDescription(Authority authority)
		{
			// A single right (or None) has its own description; a combination lists those of its rights.
			if (Enum.IsDefined(typeof(Authority), authority))
				return EnumHelper.GetEnumDescription(typeof(Authority), authority);
			return string.Join(",", Array.ConvertAll(SplitAuthorityTypes(authority), type => EnumHelper.GetEnumDescription(typeof(Authority), type)));
		}
	}
}
