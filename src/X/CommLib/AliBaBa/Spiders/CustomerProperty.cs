/*
 * Describes one customer field by name, type and default; ToString gives Name:Type plus [default]
 * when one is set, so an empty-string default shows as [].
 */
using System;

namespace X.CommLib.AliBaBa.Spiders
{
	/// <summary>
	/// 顾客属性
	/// </summary>
	public class CustomerProperty
	{
		public string PropertyName { get; set; }
        public Type PropertyType { get; set; }
		public object DefaultValue { get; set; }

		public override string ToString()
		{
			string result = PropertyName + ":" + PropertyType.ToString();
			if (DefaultValue != null)
				result += "[" + DefaultValue + "]";

			return result;
		}
	}
}
