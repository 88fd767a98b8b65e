/*
 * Turns enum values into display text: EnumHelper reads each value's [Description] by reflection,
 * and EnumDesc pairs a value with that text so a whole enum can be listed.
 */
using System;
using System.ComponentModel;
using System.Reflection;


namespace Selbedor.TenantSystem.Miscellaneous
{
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
		/// <summary>
		/// The value's [Description], or its name where it has none.
		/// </summary>
		public static string GetEnumDescription(Type enumType, object enumObj)
		{
			// Null for a value not defined in the enum, which then makes the method return null; a
			// null enumObj or a non-enum type makes Enum.GetName throw.
			string name = Enum.GetName(enumType, enumObj);
			FieldInfo field = name == null ? null : enumType.GetField(name);
			DescriptionAttribute desc = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
			return desc != null ? desc.Description : name;
		}

		public static EnumDesc[] GetEnumDescs(Type enumType)
		{
			Array values = Enum.GetValues(enumType);
			EnumDesc[] descs = new EnumDesc[values.Length];
			for (int i = 0; i < values.Length; i++)
			{
				// Each entry keeps the boxed enum value, in the order Enum.GetValues returns.
				descs[i] = new EnumDesc(values.GetValue(i), GetEnumDescription(enumType, values.GetValue(i)));
			}
			return descs;
		}
	}
}
