using System;

namespace SelbeDor
{
    /// <summary>
    /// 断言
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public partial class PredicateTemplate<T>
    {
        private T _expectValue;
        /// <summary>
        /// 对象期待的实际值
        /// </summary>
        public T ExpectValue
        {
            get { return _expectValue; }
            set { _expectValue = value; }
        }

        /// <summary>
        /// 相等比较函数
        /// </summary>
        protected CompareHandle comparer;

        public PredicateTemplate(CompareHandle cpFun, T expectValue)
        {
            this._expectValue = expectValue;
            this.comparer = cpFun;
        }
        #region IPredicate 成员

        /// <summary>
        /// The base accepts every value; only an override uses ExpectValue or comparer.
        /// </summary>
        public virtual bool Predicate(T actulValue)
        {
            return true;
        }

        #endregion
    }
}
