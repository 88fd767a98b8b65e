/*
 * Tests a key/value pair against an expected pair. The key always decides, and the value counts
 * too only when MatchAll is set. Each side is compared through its optional handler, or by object
 * Equals where the handler is null.
 */
using System;
using System.Collections.Generic;

namespace SelbeDor
{
    /// <summary>
    /// Takes the expected value first and the actual one second, which is the order Predicate
    /// passes them in.
    /// </summary>
    public delegate bool CompareObjectHandle<T>(T expectValue, T actualValue);

    public class PredicateKeyValuePair<K, V>
    {
        private bool _matchAll;
        public bool MatchAll
        {
            get { return _matchAll; }
            set { _matchAll = value; }
        }

        /// <summary>
        /// Both delegates are public fields and may be null, and then equality decides.
        /// </summary>
        public CompareObjectHandle<K> CompareKeyFunction;  //覆盖默认值 
        public CompareObjectHandle<V> CompareValueFunction; //比较对象相等

        private KeyValuePair<K, V> _expectItem;
        public KeyValuePair<K, V> ExpectItem
        {
            get { return _expectItem; }
            set { _expectItem = value; }
        }

        public PredicateKeyValuePair()
        {
            _matchAll = false;
        }
        public PredicateKeyValuePair(KeyValuePair<K, V> expectItem)
        {
            _expectItem = expectItem;
            _matchAll = false;
        }
        public PredicateKeyValuePair(KeyValuePair<K, V> expectItem, bool matchAll)
        {
            _expectItem = expectItem;
            _matchAll = matchAll;
        }

        #region IPredicate 成员

        /// <summary>
        /// Whether the pair has the expected key, and with MatchAll the expected value too.
        /// </summary>
        public virtual bool Predicate(KeyValuePair<K, V> actulItem)
        {
            // The key is always compared, even with MatchAll off; Equals(null, null) is true, so
            // two null keys match.
            bool key = CompareKeyFunction != null ? CompareKeyFunction(_expectItem.Key, actulItem.Key) : Equals(_expectItem.Key, actulItem.Key);
            if (!_matchAll)
                return key;
            // Short-circuits, so the value handler is never called once the key has failed.
            return key && (CompareValueFunction != null ? CompareValueFunction(_expectItem.Value, actulItem.Value) : Equals(_expectItem.Value, actulItem.Value));
        }

        #endregion
    }
}
