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

        /// <summary>
        /// 比较函数: whether the actual value meets the expected one
        /// </summary>
        public delegate bool CompareHandle(T expectValue, T actualValue);

        public PredicateTemplate(CompareHandle cpFun, T expectValue)
        {
            this._expectValue = expectValue;
            this.comparer = cpFun;
        }
        #region IPredicate 成员

        /// <summary>
        /// Whether the value meets the expected one: through the comparer, or by equality.
        /// </summary>
        public virtual bool Predicate(T actulValue)
        {
            return comparer != null ? comparer(_expectValue, actulValue) : Equals(_expectValue, actulValue);
        }

        #endregion
    }
}
