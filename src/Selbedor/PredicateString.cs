using System;

namespace SelbeDor
{
    /// <summary>
    /// 预断串
    /// </summary>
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
        /// May be null; the base Predicate neither reads it nor IgnoreCase.
        /// </summary>
        public StringToStringHandle Precompiler;
        public PredicateString(string expectString)
        {
            this._expectString = expectString;
        }

        #region IPredicate 成员

        /// <summary>
        /// The base accepts every value, so an unoverridden instance matches anything.
        /// </summary>
        public virtual bool Predicate(string actulValue)
        {
            return true;   //默认为其他表达式
        }

        #endregion
    }
}
