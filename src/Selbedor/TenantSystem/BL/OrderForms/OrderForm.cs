/*
 * Holds one order record as plain settable fields: who ordered, which package and price entry, the
 * prices, and a set of dates plus usage and validity flags. No property checks a value or ties it
 * to another field, so any consistency between fields (for example effective date before expiry)
 * is up to the callers. The effective, trial-expiry and expiry dates each have a DateTime property
 * and a string property over the same backing field, so setting either one changes what the other
 * returns.
 */
using System;


namespace Selbedor.TenantSystem.BL.OrderForms
{
	public class OrderForm
	{
		private int _id;

		private string _userId;

		private int _packageid;

		private int _packagecount;

		private int _priceid;

		private string _pricememo;

		private int _saleprice;

		private int _settlementprice;

		/// <summary>
		/// Backing field for CreateDate; the constructor's createDate argument is stored here.
		/// </summary>
		private DateTime _channelstime;

		private DateTime _effectivedate;

		private DateTime _trialexpirydate;

		private DateTime _expirydate;

		private int _usedPiece;

		private bool _isValid;

		private string _ordermemo;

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

		public int Packageid
		{
			get
			{
				return this._packageid;
			}
			set
			{
				this._packageid = value;
			}
		}

		public int Packagecount
		{
			get
			{
				return this._packagecount;
			}
			set
			{
				this._packagecount = value;
			}
		}

		public int Priceid
		{
			get
			{
				return this._priceid;
			}
			set
			{
				this._priceid = value;
			}
		}

		public string PriceMemo
		{
			get
			{
				return this._pricememo;
			}
			set
			{
				this._pricememo = value;
			}
		}

		public int SalePrice
		{
			get
			{
				return this._saleprice;
			}
			set
			{
				this._saleprice = value;
			}
		}

		public int SettlementPrice
		{
			get
			{
				return this._settlementprice;
			}
			set
			{
				this._settlementprice = value;
			}
		}

		public DateTime CreateDate
		{
			get
			{
				return this._channelstime;
			}
			set
			{
				this._channelstime = value;
			}
		}

		public DateTime EffectiveDate
		{
			get
			{
				return this._effectivedate;
			}
			set
			{
				this._effectivedate = value;
			}
		}

		/// <summary>
		/// Text view of EffectiveDate. The getter keeps only the date part in yyyy-MM-dd form, so a
		/// value of 2:30 PM on some day reads back as just that day, and a default instance reads
		/// "0001-01-01". The setter uses DateTime.Parse with the current culture and throws on null
		/// or unparsable text; a string read from the getter parses back to midnight of that day.
		/// </summary>
		public string EffectiveDateStr
		{
			get
			{
				return this._effectivedate.ToString("yyyy-MM-dd");
			}
			set
			{
				this._effectivedate = DateTime.Parse(value);
			}
		}

		public DateTime TrialexpiryDate
		{
			get
			{
				return this._trialexpirydate;
			}
			set
			{
				this._trialexpirydate = value;
			}
		}

		public string TrialexpiryDateStr
		{
			get
			{
				return this._trialexpirydate.ToString("yyyy-MM-dd");
			}
			set
			{
				this._trialexpirydate = DateTime.Parse(value);
			}
		}

		/// <summary>
		/// Same pattern as EffectiveDateStr, over the field that ExpiryDate also exposes.
		/// </summary>
		public string ExpiryDateStr
		{
			get
			{
				return this._expirydate.ToString("yyyy-MM-dd");
			}
			set
			{
				this._expirydate = DateTime.Parse(value);
			}
		}

		public DateTime ExpiryDate
		{
			get
			{
				return this._expirydate;
			}
			set
			{
				this._expirydate = value;
			}
		}

		public int UsedPiece
		{
			get
			{
				return this._usedPiece;
			}
			set
			{
				this._usedPiece = value;
			}
		}

		public bool IsValid
		{
			get
			{
				return this._isValid;
			}
			set
			{
				this._isValid = value;
			}
		}

		public string OrderMemo
		{
			get
			{
				return this._ordermemo;
			}
			set
			{
				this._ordermemo = value;
			}
		}

		public OrderForm()
		{
		}

		/// <summary>
		/// Copies every argument into its field in order, without checks; nothing is derived.
		/// </summary>
		public OrderForm(int id, string userid, int packageid, int packagecount, int priceid, string pricememo, int saleprice, int settlementprice, DateTime createDate, DateTime effectivedate, DateTime trialexpirydate, DateTime expirydate, int usedPiece, bool isValid, string ordermemo)
		{
			this._id = id;
			this._userId = userid;
			this._packageid = packageid;
			this._packagecount = packagecount;
			this._priceid = priceid;
			this._pricememo = pricememo;
			this._saleprice = saleprice;
			this._settlementprice = settlementprice;
			this._channelstime = createDate;
			this._effectivedate = effectivedate;
			this._trialexpirydate = trialexpirydate;
			this._expirydate = expirydate;
			this._usedPiece = usedPiece;
			this._isValid = isValid;
			this._ordermemo = ordermemo;
		}
	}
}
