/*
 * Builds one string by appending items with a separator between them.
 */
using System.Text;

namespace SelbeDor
{
	public class StringConjunction
	{
		private string _joinChar;

		private StringBuilder _builder;

		public string JoinChar
		{
			get
			{
				return this._joinChar;
			}
			set
			{
				this._joinChar = value;
			}
		}

		public string Value
		{
			get
			{
				return this._builder.ToString();
			}
		}

		public StringConjunction()
		{
			this._builder = new StringBuilder();
		}

		public StringConjunction(string joinChar)
		{
			this._builder = new StringBuilder();
			this._joinChar = joinChar;
		}

		/// <summary>
		/// The separator goes in only when the builder already holds text. With "," Add(a), Add(b)
		/// gives a,b, but Add("") then Add(b) gives just b. A null JoinChar appends nothing.
		/// </summary>
		public void Add(string text)
		{
			if (this._builder.Length > 0)
			{
				this._builder.Append(this._joinChar);
			}
			this._builder.Append(text);
		}

		public static char[] SplitCharSet
		{
			get
			{
				// A new array is returned on each call, so a caller that changes it affects no one
				// else.
				return new char[]
				{
                ','
				};
			}
		}
	}
}
