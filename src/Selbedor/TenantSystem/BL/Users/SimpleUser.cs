/*
 * Two user records: SimpleUser with an id and email, and UserInfo, which adds a creation time and
 * a registration flag on top of them.
 */
using System;


namespace Selbedor.TenantSystem.BL.Users
{
	public class SimpleUser
	{
		private string _id;

		private string _email;

		public string Id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		public string Email
		{
			get
			{
				return this._email;
			}
			set
			{
				this._email = value;
			}
		}

		public SimpleUser()
		{
		}

		public SimpleUser(string id, string email)
		{
			this._id = id;
			this._email = email;
		}
	}

	public class UserInfo : SimpleUser
	{
		private DateTime _createTime;

		private bool _registed;

		/// <summary>
		/// Leaves CreateTime at DateTime.MinValue and Registed false.
		/// </summary>
		public UserInfo()
		{
		}

		public DateTime CreateTime
		{
			get
			{
				return this._createTime;
			}
			set
			{
				this._createTime = value;
			}
		}

		public bool Registed
		{
			get
			{
				return this._registed;
			}
			set
			{
				this._registed = value;
			}
		}

		/// <summary>
		/// Passes id and email to the SimpleUser constructor before setting its own two fields.
		/// </summary>
		public UserInfo(string id, string email, DateTime createTime, bool registed)
			: base(id, email)
		{
			this._createTime = createTime;
			this._registed = registed;
		}
	}
}
