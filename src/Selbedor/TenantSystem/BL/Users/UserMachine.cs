/*
 * Links a user id to a block of machine data in bytes, with creation and update times; the
 * constructors differ only in how many of these they set.
 */
using System;


namespace Selbedor.TenantSystem.BL.Users
{
	public class UserMachine
	{
		private string _userId;

		private byte[] _machineInfo;

		private DateTime _createTime;

		private DateTime _updateTime;

		public string UserId
		{
			get
			{
				return this._userId;
			}
			set
			{
				this._userId = value;
			}
		}

		/// <summary>
		/// Stores and returns the array reference as given, so changes made through the caller's
		/// array show up here.
		/// </summary>
		public byte[] MachineInfo
		{
			get
			{
				return this._machineInfo;
			}
			set
			{
				this._machineInfo = value;
			}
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

		public DateTime UpdateTime
		{
			get
			{
				return this._updateTime;
			}
			set
			{
				this._updateTime = value;
			}
		}

		public UserMachine()
		{
		}

		/// <summary>
		/// Times not passed stay at DateTime.MinValue, here and in the three-argument form.
		/// </summary>
		public UserMachine(string userId, byte[] machineInfo)
		{
			this._userId = userId;
			this._machineInfo = machineInfo;
		}

		public UserMachine(string userId, byte[] machineInfo, DateTime createTime)
		{
			this._userId = userId;
			this._machineInfo = machineInfo;
			this._createTime = createTime;
		}

		public UserMachine(string userId, byte[] machineInfo, DateTime createTime, DateTime updateTime)
		{
			this._userId = userId;
			this._machineInfo = machineInfo;
			this._createTime = createTime;
			this._updateTime = updateTime;
		}
	}
}
