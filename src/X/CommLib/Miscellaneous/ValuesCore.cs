/*
 * Keeps a string-keyed bag of object values and raises OnPropertyValueChangedEvent when
 * AddProperty adds one or SetProperty changes one. The indexer and CopyTo go through GetProperty
 * and SetProperty, so the event fires for them too. RemoveProperty and CleanValues change the
 * dictionary without raising the event. The class is serializable, but the event field is
 * excluded, so a deserialized instance starts with no subscribers.
 */
using System;
using System.Collections.Generic;

namespace X.CommLib.Miscellaneous
{
    /// <summary>
    /// 属性变更
    /// </summary>
    [Serializable]
    public class ValuesCore
    {
        /// <summary>
        /// The default string comparer is used, so keys are case-sensitive: "Name" and "name" are
        /// two entries.
        /// </summary>
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        
        /// <summary>
        /// 属性变更事件
        /// </summary>
        [NonSerialized]
        public EventHandler<PropertyValueChangedEventArgs> OnPropertyValueChangedEvent;

        /// <summary>
        /// 增加属性
        /// </summary>
        /// <param name="key">属性键</param>
        /// <param name="value">属性值</param>
        public virtual void AddProperty(string key, object value)
        {
            // Dictionary.Add throws on a duplicate key before any event is raised. The event
            // reports null as the old value.
            _values.Add(key, value);
            OnPropertyValueChanged(key, null, value);
        }

        /// <summary>
        /// 清空所有值
        /// </summary>
        public void CleanValues()
        {
            _values.Clear();
        }

        /// <summary>
        /// 数据拷贝
        /// </summary>
        /// <param name="valuesCore">容器类</param>
        public virtual void CopyTo(ValuesCore valuesCore)
        {
            // The target's SetProperty is used, so matching keys are overwritten and keys that
            // exist only in the target stay. The target raises its own event only for values that
            // differ.
            foreach (KeyValuePair<string, object> pair in _values)
            {
                valuesCore.SetProperty(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="key">属性名</param>
        /// <returns></returns>
        public virtual object GetProperty(string key)
        {
            return GetProperty(key, null);
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="key">属性名</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns></returns>
        public virtual object GetProperty(string key, object defaultValue)
        {
            object value;
            // Only a missing key yields defaultValue. A key stored with null returns null, not the
            // default.
            return _values.TryGetValue(key, out value) ? value : defaultValue;
        }

        /// <summary>
        /// 获取Property名称集合
        /// </summary>
        /// <returns>名称集合 </returns>
        public string[] GetPropertyNames()
        {
            // Copies the keys into a new array, so later changes to the bag do not alter it.
            return new List<string>(_values.Keys).ToArray();
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="key">键</param>
        /// <returns>属性值，若不存在，则返回Null</returns>
        public virtual string GetPropertyValue(string key)
        {
            object value = GetProperty(key);
            // A missing key and a stored null both give null here.
            return value == null ? null : value.ToString();
        }

        /// <summary>
        /// 判断指定的键是否存在
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool HasProperty(string key)
        {
            return _values.ContainsKey(key);
        }

        /// <summary>
        /// 值容器是否有值
        /// </summary>
        /// <returns></returns>
        public bool HasValues()
        {
            return _values.Count > 0;
        }
        /// <summary>
        /// 获取或设置属性值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public object this[string key]
        {
            get
            {
                return GetProperty(key);
            }
            set
            {
                SetProperty(key, value);
            }
        }
        /// <summary>
        /// 移除属性
        /// </summary>
        /// <param name="key">属性名</param>
        /// <returns></returns>
        public virtual bool RemoveProperty(string key)
        {
            return _values.Remove(key);
        }
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="key">属性名</param>
        /// <param name="value">属性值</param>
        /// <returns></returns>
        public virtual void SetProperty(string key, object value)
        {
            // A missing key reads as null. Setting a new key to null therefore stores it but
            // raises no event.
            object oldValue = GetProperty(key);
            _values[key] = value;
            // object.Equals handles null on either side and uses the value's own equality. Two
            // separately boxed ints of 5 count as equal, so no event is raised.
            if (!Equals(oldValue, value))
            {
                OnPropertyValueChanged(key, oldValue, value);
            }
        }

        private void OnPropertyValueChanged(string key, object oldValue, object newValue)
        {
            // The delegate is copied to a local first, so a handler removed between the null check
            // and the call cannot make the call fail.
            EventHandler<PropertyValueChangedEventArgs> handler = OnPropertyValueChangedEvent;
            if (handler != null)
            {
                handler(this, new PropertyValueChangedEventArgs(key, oldValue, newValue));
            }
        }

        /// <summary>
        /// 字符串表达式
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<string, object> pair in _values)
            {
                // A null value adds nothing after the key. Keys a=1 and b=null give "a=1;b=".
                pairs.Add(pair.Key + "=" + pair.Value);
            }
            return string.Join(";", pairs.ToArray());
        }
    }

    /// <summary>
    /// 属性变更事件参数
    /// </summary>
    public class PropertyValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The values are set only here, so handlers cannot change what later handlers see.
        /// </summary>
        public PropertyValueChangedEventArgs(string key, object oldValue, object newValue)
        {
            Key = key;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public string Key { get; private set; }

        public object OldValue { get; private set; }

        public object NewValue { get; private set; }
    }
}
