using System;
using System.Xml;
using System.Windows.Forms;


namespace X.CommLib.Miscellaneous
{
    /// <summary>
    /// 属性变更
    /// </summary>
    public class XMLValuesCore
    {
        /// <summary>
        /// These three fields are readonly, so only the constructors can assign them. InitXml is an
        /// ordinary method and cannot.
        /// </summary>
        private readonly string _filePath;
        private readonly string _rootName;
        private readonly XmlDocument _xmlDocument;

        /// <summary>
        /// 属性变更事件
        /// </summary>
        public EventHandler<PropertyValueChangedEventArgs> OnPropertyValueChangedEvent;
        /// <summary>
        /// Static, so one value is shared by every instance, unlike the per-instance
        /// OnPropertyValueChangedEvent.
        /// </summary>
        private static EventHandler<PropertyValueChangedEventArgs> cachedPropertyValueChangedHandler;


        /// <summary>
        /// 字符串描述
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return null;
        }



        public XMLValuesCore(XmlDocument xmlDocument, string rootName)
        {
        }

        public XMLValuesCore(string rootName)
        {
        }

        private void InitXml()
        {
        }

        public XMLValuesCore(string filePath, string rootName)
        {
        }


        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="key">属性名</param>
        /// <returns></returns>
        public string this[string key]
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        private static void Test()
        {
        }

        public void Save(string filePath)
        {
        }
        public void Save()
        {
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="key">属性名</param>
        /// <returns></returns>
        public virtual string GetProperty(string key)
        {
            return null;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="key">属性名</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns></returns>
        public virtual string GetProperty(string key, string defaultValue)
        {
            return null;
        }

        private XmlNode GetRootNode()
        {
            return null;
        }
        private XmlNode GetSettingPropertyNode(string key)
        {
            return null;
        }
        private XmlNode TryGetSettingPropertyNode(string key, bool create = false)
        {
            return null;
        }
        private XmlNode CreateSettingPropertyNode(string key)
        {
            return null;
        }

        /// <summary>
        /// 增加属性
        /// </summary>
        /// <param name="key">属性键</param>
        /// <param name="value">属性值</param>
        public virtual void AddProperty(string key, string value)
        {
        }

        /// <summary>
        /// Static, so it holds no instance and reaches the raising instance only through sender.
        /// </summary>
        private static void HandlePropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
        }
    }
}
