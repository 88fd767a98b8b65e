using System;

namespace SelbeDor
{
    /// <summary>
    /// 预断串
    /// </summary>
    public delegate string StringToStringHandle(string value);

    public class PredicateString
    {
        /// <summary>
        /// 期望字符串
        /// </summary>
        private string _expectString;
        public string ExpectString
        {
            get { return _expectString; }
            set { _expectString = value; }
        }

        private bool _ignoreCase;
        public bool IgnoreCase
        {
            get { return _ignoreCase; }
            set { _ignoreCase = value; }
        }
        /// <summary>
        /// May be null; otherwise it turns each value into the text compared.
        /// </summary>
        public StringToStringHandle Precompiler;
        public PredicateString(string expectString)
        {
            this._expectString = expectString;
        }

        #region IPredicate 成员

        /// <summary>
        /// Whether the value, through the precompiler where there is one, equals the expected
        /// string (ignoring case where asked).
        /// </summary>
        public virtual bool Predicate(string actulValue)
        {
            string value = Precompiler != null ? Precompiler(actulValue) : actulValue;
            return string.Equals(_expectString, value, _ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
        }

        #endregion
    }
}
