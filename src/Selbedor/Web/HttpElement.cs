/*
 * Pulls elements out of HTML text with regular expressions. Each match of an opening tag up to the
 * next closing tag with the same name becomes an HttpElement holding its tag name, inner HTML,
 * tag-free inner text and an upper-cased attribute map. Matches do not overlap, so an element
 * nested inside a returned one appears only in that element's InnerHtml. Overloads restrict the
 * tag name and filter with a predicate.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SelbeDor.Web
{
	/// <summary>
	/// Returns true to keep an element.
	/// </summary>
	public delegate bool HttpElementDecideHandle(HttpElement element);

	/// <summary>
	/// Elements in the order the page holds them.
	/// </summary>
	public class HttpElementCollection : List<HttpElement>
	{
		/// <summary>
		/// tagName is ignored, and the element is appended at the end.
		/// </summary>
		public void Add(string tagName, HttpElement element)
		{
			this.Add(element);
		}
	}

	public class HttpElement
	{
		private string _tagName;

		private string _innerHtml;

		private string _innerText;

		private string _outerHtml;

		/// <summary>
		/// Keys are stored upper-cased, so lookups ignore case.
		/// </summary>
		private Dictionary<string, string> _attributeCollection;

		public string TagName
		{
			get
			{
				return this._tagName;
			}
			set
			{
				this._tagName = value;
			}
		}

		public string InnerHtml
		{
			get
			{
				return this._innerHtml;
			}
			set
			{
				this._innerHtml = value;
			}
		}

		public string InnerText
		{
			get
			{
				return this._innerText;
			}
			set
			{
				this._innerText = value;
			}
		}

		public string OuterHtml
		{
			get
			{
				return this._outerHtml;
			}
			set
			{
				this._outerHtml = value;
			}
		}

		public HttpElement()
		{
			this._attributeCollection = new Dictionary<string, string>();
		}

		public static HttpElement CreateNewHttpElement(string tagName, string attributeLine, string innerHtml)
		{
			HttpElement httpElement = new HttpElement();
			httpElement.TagName = tagName;
			httpElement.InnerHtml = innerHtml;
			// InnerText is derived once here; setting InnerHtml later does not update it.
			httpElement.InnerText = HttpElement.GetInnerText(httpElement.InnerHtml);
			httpElement.InsertAttributeRange(attributeLine);
			return httpElement;
		}

		public static HttpElement CreateNewHttpElement(Group tagName, Group attributeLine, Group innerHtml)
		{
			HttpElement httpElement = new HttpElement();
			httpElement.TagName = tagName.Value;
			httpElement.InnerHtml = innerHtml.Value;
			httpElement.InnerText = HttpElement.GetInnerText(httpElement.InnerHtml);
			httpElement.InsertAttributeRange(attributeLine.Value);
			return httpElement;
		}

		/// <summary>
		/// Removes script and style blocks with their content first, then every remaining tag.
		/// Entities such as &amp;amp; are left as written. For example,
		/// &lt;b&gt;Hi&lt;/b&gt;&lt;script&gt;x&lt;/script&gt; gives Hi.
		/// </summary>
		public static string GetInnerText(string htmlText)
		{
			string value = "<script[^>]*?>(?<scriptText>[\\s\\S]*?)</script[^>]*?>";
			Regex scriptRegex = new Regex(value, RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Multiline);
			string text = scriptRegex.Replace(htmlText, string.Empty);
			value = "<style[^>]*?>(?<scriptText>[\\s\\S]*?)</style[^>]*?>";
			Regex styleRegex = new Regex(value, RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Multiline);
			text = styleRegex.Replace(text, string.Empty);
			value = "<[^>]*?>";
			Regex tagRegex = new Regex(value, RegexOptions.Compiled | RegexOptions.IgnoreCase);
			return tagRegex.Replace(text, string.Empty);
		}

		public virtual void SetAttribute(string key, string value)
		{
			// A second value for the same key replaces the first.
			this._attributeCollection[key.ToUpper()] = value;
		}

		private void SetAttribute(Group key, Group value)
		{
			string text = value.Value;
			// A quoted value loses its first and last character, so 'x' and "x" both become x.
			if (text.Trim().StartsWith("\"") || text.Trim().StartsWith("'"))
			{
				text = text.Substring(1, text.Length - 2);
			}
			this._attributeCollection[key.Value.ToUpper()] = text;
		}

		public virtual string GetAttribute(string key)
		{
			if (!this._attributeCollection.ContainsKey(key.ToUpper()))
			{
				// A missing attribute and an empty one both come back as the empty string.
				return string.Empty;
			}
			return this._attributeCollection[key.ToUpper()];
		}

		public virtual void InsertAttributeRange(string attrLine)
		{
			// The key is a word character followed by word characters, hyphens or pipes. The value
			// is single-quoted, double-quoted (\x22), or unquoted up to whitespace or '>'. At most
			// one whitespace is allowed on each side of '=', and an attribute without '=' is not
			// stored. For example, class="a b" id=x stores CLASS as a b and ID as x.
			string value = "(?<key>\\w+[-|\\w]*)[\\s]?=[\\s]?(?<attribute>('(.*?)')|(\\x22(.*?)\\x22)|([^'\\x22>][^>\\s]*))";
			Regex regex = new Regex(value, RegexOptions.Compiled | RegexOptions.ExplicitCapture);
			for (Match match = regex.Match(attrLine); match.Success; match = match.NextMatch())
			{
				this.SetAttribute(match.Groups["key"], match.Groups["attribute"]);
			}
		}

		public static HttpElementCollection GetElementFromHtmlText(string htmlText)
		{
			// TagName is group 1, so \1 requires the closing tag to repeat it, ignoring case, and
			// the lazy InnerHtml stops at the first such closing tag. A tag is matched only if a
			// closing tag with its name follows.
			string value = "<\\s*(?<TagName>.[^ |>]*)(?<AttributeLine>[^>]*)>(?<InnerHtml>[\\s\\S]*?)</\\s*\\1\\s*>";
			Regex regex = new Regex(value, RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Multiline);
			HttpElementCollection httpElementCollection = new HttpElementCollection();
			for (Match match = regex.Match(htmlText); match.Success; match = match.NextMatch())
			{
				httpElementCollection.Add(match.Groups["TagName"].Value, HttpElement.CreateNewHttpElement(match.Groups["TagName"], match.Groups["AttributeLine"], match.Groups["InnerHtml"]));
			}
			return httpElementCollection;
		}

		public static HttpElementCollection GetElementFromHtmlText(string htmlText, string tagName)
		{
			// An empty tagName falls back to every element.
			if (tagName == string.Empty)
			{
				return HttpElement.GetElementFromHtmlText(htmlText);
			}
			// tagName is inserted unescaped, so it is read as a pattern: td|th matches either tag,
			// and characters such as . keep their regex meaning.
			string value = "<\\s*(?<TagName>" + tagName + ")(?<AttributeLine>[^>]*)>(?<InnerHtml>[\\s\\S]*?)</\\s*\\1\\s*>";
			Regex regex = new Regex(value, RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Multiline);
			HttpElementCollection result = new HttpElementCollection();
			for (Match match = regex.Match(htmlText); match.Success; match = match.NextMatch())
			{
				result.Add(HttpElement.CreateNewHttpElement(match.Groups["TagName"], match.Groups["AttributeLine"], match.Groups["InnerHtml"]));
			}
			return result;
		}

		public static HttpElementCollection GetElementFromHtmlText(string htmlText, string tagName, HttpElementDecideHandle IsExpectedElement)
		{
			if (tagName == string.Empty)
			{
				HttpElementCollection expected = new HttpElementCollection();
				// FindAll returns a plain List, which is copied into a new collection.
				expected.AddRange(HttpElement.GetElementFromHtmlText(htmlText).FindAll(element => IsExpectedElement(element)));
				return expected;
			}
			string value = "<\\s*(?<TagName>" + tagName + ")(?<AttributeLine>[^>]*)>(?<InnerHtml>[\\s\\S]*?)</\\s*\\1\\s*>";
			Regex regex = new Regex(value, RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Multiline);
			HttpElementCollection result = new HttpElementCollection();
			for (Match match = regex.Match(htmlText); match.Success; match = match.NextMatch())
			{
				HttpElement httpElement = HttpElement.CreateNewHttpElement(match.Groups["TagName"], match.Groups["AttributeLine"], match.Groups["InnerHtml"]);
				if (IsExpectedElement(httpElement))
				{
					result.Add(httpElement);
				}
			}
			return result;
		}
	}
}
