using System;


namespace Selbedor.TenantSystem.Miscellaneous
{
	/// <summary>
	/// Pairs an enumeration value, held as object, with its display text. Both can be replaced
	/// after construction.
	/// </summary>
	public class EnumDesc
	{
		private string _desc;

		private object _value;

		public EnumDesc(object value, string desc)
		{
			this._value = value;
			this._desc = desc;
		}

		public string Desc
		{
			get
			{
				return this._desc;
			}
			set
			{
				this._desc = value;
			}
		}

		public object Value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}
	}

	public static class EnumHelper
	{
		public static string GetEnumDescription(Type enumType, object enumObj)
		{
			return null;
		}

		public static EnumDesc[] GetEnumDescs(Type enumType)
		{
			return null;
		}
	}
}
