/*
 * Holds a phone number as country, city, local and extension parts. A number is built either from
 * random digits or from the first match of a pattern in text.
 */
using System;
using System.Text.RegularExpressions;

namespace SelbeDor.Office
{
	public class PhoneNumber
	{
		private string _countryCode;

		private string _cityCode;

		private string _localCode;

		private string _innerCode;

		public string CountryCode
		{
			get
			{
				return this._countryCode;
			}
			set
			{
				this._countryCode = value;
			}
		}

		public string CityCode
		{
			get
			{
				return this._cityCode;
			}
			set
			{
				this._cityCode = value;
			}
		}

		public string LocalCode
		{
			get
			{
				return this._localCode;
			}
			set
			{
				this._localCode = value;
			}
		}

		public string InnerCode
		{
			get
			{
				return this._innerCode;
			}
			set
			{
				this._innerCode = value;
			}
		}

		public PhoneNumber()
		{
		}

		public PhoneNumber(string cityCode, string localCode)
		{
			this._cityCode = cityCode;
			this._localCode = localCode;
		}

		public PhoneNumber(string contryCode, string cityCode, string localCode)
		{
			this._countryCode = contryCode;
			this._cityCode = cityCode;
			this._localCode = localCode;
		}

		public static PhoneNumber CreateRandom()
		{
			// Random.Next's upper bound is exclusive, so the city code is 0 followed by 10 to 98
			// and the local code runs from 10000000 to 99999998.
			return new PhoneNumber("0" + new Random().Next(10, 99), new Random().Next(10000000, 99999999).ToString());
		}

		public static PhoneNumber Parse(string text)
		{
			// The match must start at a literal plus sign. Unnamed groups are numbered before
			// named ones, so group 4 is the city code: an optional 0 followed by 2 or 3 digits.
			// InnerCode can only follow the dashed 3-4 form.
			Regex regex = new Regex("\\+\\s*((086)|(086-))?\\s*-?\\s*(0?\\d{2,3})?\\s*-?\\s*((?<LocalCode>\\d{8})|(?<Local>\\d{7})|(?<Dashed>\\d{3}-\\d{4})(-(?<InnerCode>\\d{1,4}))?)", RegexOptions.Compiled | RegexOptions.IgnoreCase);
			Match match = regex.Match(text);
			if (match.Success)
			{
				PhoneNumber phoneNumber = new PhoneNumber();
				// Set to 086 whatever the text held.
				phoneNumber.CountryCode = "086";
				int cityCodeLength = match.Groups[4].ToString().Length;
				// The local number in any of its three forms: 8 digits, 7 digits or 3-4 with a dash.
				string localCode = match.Groups["LocalCode"].ToString() + match.Groups["Local"].ToString() + match.Groups["Dashed"].ToString().Replace("-", "");
				int length = localCode.Length;
				// A four-character city code is kept as is, a two-digit one gets a leading 0 so 21
				// becomes 021, and three characters stay unchanged.
				if (cityCodeLength == 4)
				{
					if (length == 0)
					{
						return phoneNumber;
					}
					phoneNumber.CityCode = match.Groups[4].ToString();
					phoneNumber.LocalCode = localCode;
					phoneNumber.InnerCode = match.Groups["InnerCode"].ToString();
					return phoneNumber;
				}
				else if (cityCodeLength > 0)
				{
					if (length == 0)
					{
						return phoneNumber;
					}
					phoneNumber.CityCode = match.Groups[4].ToString();
					phoneNumber.LocalCode = localCode;
					phoneNumber.InnerCode = match.Groups["InnerCode"].ToString();
					if (cityCodeLength == 2)
					{
						phoneNumber.CityCode = "0" + phoneNumber.CityCode;
					}
					return phoneNumber;
				}
			}
			// No match, or a match without a city code, gives a PhoneNumber with every part null.
			return new PhoneNumber();
		}
	}
}
