/*
 * Describes one price option for a package: an unsigned price, and a span length with its unit,
 * plus a display title built from the span and unit.
 */
using System;


namespace Selbedor.TenantSystem.BL.SalesPackages
{
	public class SalesPackagePrice
	{
		private int _id;

		private int _packageId;

		private uint _price;

		private uint _span;

		private SalesPackagePriceSpanType _spanType;

		public SalesPackagePrice()
		{
		}

		public SalesPackagePrice(int id, int packageId, uint price, uint span, SalesPackagePriceSpanType spanType)
		{
			this._id = id;
			this._packageId = packageId;
			this._price = price;
			this._span = span;
			this._spanType = spanType;
		}

		public int Id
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

		public int PackageId
		{
			get
			{
				return this._packageId;
			}
			set
			{
				this._packageId = value;
			}
		}

		public uint Price
		{
			get
			{
				return this._price;
			}
			set
			{
				this._price = value;
			}
		}

		public uint Span
		{
			get
			{
				return this._span;
			}
			set
			{
				this._span = value;
			}
		}

		public SalesPackagePriceSpanType SpanType
		{
			get
			{
				return this._spanType;
			}
			set
			{
				this._spanType = value;
			}
		}

		/// <summary>
		/// Joins the span number and the unit's description with no separator: a span of 3 whose
		/// unit has the description "X" gives "3X". A unit with no [Description] adds its enum
		/// name, and a value not defined in the enum adds nothing, giving just "3".
		/// </summary>
		public string Title
		{
			get
			{
				return this._span.ToString() + SalesPackagePrice.GetSpanTypeDescription(this._spanType);
			}
		}

		public override string ToString()
		{
			return this.Title;
		}

		private static string GetSpanTypeDescription(SalesPackagePriceSpanType spanType)
		{
			return Miscellaneous.EnumHelper.GetEnumDescription(typeof(SalesPackagePriceSpanType), spanType);
		}
	}
}
