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
        /// Only _values goes into serialized data. The event field is NonSerialized, so subscribers
        /// are not serialized with the container, and the field is null after deserialization.
        /// </summary>
        private readonly Dictionary<string, object> _values;
        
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
           
        }

        /// <summary>
        /// 清空所有值
        /// </summary>
        public void CleanValues()
        {
          
        }

        /// <summary>
        /// 数据拷贝
        /// </summary>
        /// <param name="valuesCore">容器类</param>
        public virtual void CopyTo(ValuesCore valuesCore)
        {

        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="key">属性名</param>
        /// <returns></returns>
        public virtual object GetProperty(string key)
        {
            return null;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="key">属性名</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns></returns>
        public virtual object GetProperty(string key, object defaultValue)
        {
            return null;
        }

        /// <summary>
        /// 获取Property名称集合
        /// </summary>
        /// <returns>名称集合 </returns>
        public string[] GetPropertyNames()
        {
            return null;
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="key">键</param>
        /// <returns>属性值，若不存在，则返回Null</returns>
        public virtual string GetPropertyValue(string key)
        {
            return null;
        }

        /// <summary>
        /// 判断指定的键是否存在
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool HasProperty(string key)
        {
            return true;
        }

        /// <summary>
        /// 值容器是否有值
        /// </summary>
        /// <returns></returns>
        public bool HasValues()
        {
            return true;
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
                return null;
            }
            set
            {
                
            }
        }
        /// <summary>
        /// 移除属性
        /// </summary>
        /// <param name="key">属性名</param>
        /// <returns></returns>
        public virtual bool RemoveProperty(string key)
        {
            return true;
        }
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="key">属性名</param>
        /// <param name="value">属性值</param>
        /// <returns></returns>
        public virtual void SetProperty(string key, object value)
        {
        }

        /// <summary>
        /// 字符串表达式
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return null;
        }
    }
}
