/*
 * Stores string properties as Property elements directly under the root of an XML document. Each
 * element is keyed by its Name attribute and holds its value as inner text. Reads scan the root's
 * children. Writes through AddProperty or the indexer create the element when it is absent and
 * raise OnPropertyValueChangedEvent when the text changes. Only the constructor that takes a file
 * path subscribes a shared static handler, which saves the document back to that path on every
 * change. With the other constructors, the caller saves with Save(filePath).
 */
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
        private readonly string _filePath;
        private readonly string _rootName;
        private readonly XmlDocument _xmlDocument;

        /// <summary>
        /// 属性变更事件
        /// </summary>
        public EventHandler<PropertyValueChangedEventArgs> OnPropertyValueChangedEvent;
        /// <summary>
        /// One delegate, created on first use and kept in a static field, is shared by every
        /// file-backed instance. It can be shared because the handler is static and finds its
        /// instance through the sender.
        /// </summary>
        private static EventHandler<PropertyValueChangedEventArgs> cachedPropertyValueChangedHandler;


        /// <summary>
        /// 字符串描述
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return _xmlDocument.OuterXml;
        }



        /// <summary>
        /// The given document is used as it is. If it already has a root element, rootName is not
        /// checked against that root.
        /// </summary>
        public XMLValuesCore(XmlDocument xmlDocument, string rootName)
        {
            _xmlDocument = xmlDocument;
            _rootName = rootName;
            InitXml();
        }

        public XMLValuesCore(string rootName)
            : this(new XmlDocument(), rootName)
        {
        }

        /// <summary>
        /// Gives a document without a root element its declaration and root.
        /// </summary>
        private void InitXml()
        {
            if (_xmlDocument.DocumentElement == null)
            {
                // The declaration is appended before the root, because it has to come first in the
                // document.
                _xmlDocument.AppendChild(_xmlDocument.CreateXmlDeclaration("1.0", "utf-8", null));
                _xmlDocument.AppendChild(_xmlDocument.CreateElement(_rootName));
            }
        }

        /// <summary>
        /// The properties of the file, read when it exists; each change is saved to it.
        /// </summary>
        public XMLValuesCore(string filePath, string rootName)
        {
            _filePath = filePath;
            _rootName = rootName;
            _xmlDocument = new XmlDocument();
            // A missing file leaves the document empty. InitXml then gives it a root, and the file
            // is first written on the first change.
            if (System.IO.File.Exists(filePath))
            {
                _xmlDocument.Load(filePath);
            }
            InitXml();
            if (cachedPropertyValueChangedHandler == null)
            {
                cachedPropertyValueChangedHandler = HandlePropertyValueChanged;
            }
            // From here on, each changed value saves the whole document to _filePath inside the
            // AddProperty call. A save error therefore reaches the caller of AddProperty or the
            // indexer.
            OnPropertyValueChangedEvent += cachedPropertyValueChangedHandler;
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
                return GetProperty(key);
            }
            set
            {
                // Setting a key adds it or overwrites it. Reading a missing key gives null.
                AddProperty(key, value);
            }
        }

        private static void Test()
        {
        }

        public void Save(string filePath)
        {
            _xmlDocument.Save(filePath);
        }
        public void Save()
        {
            // Uses the path passed to the file-path constructor. The other constructors do not set
            // this field.
            Save(_filePath);
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="key">属性名</param>
        /// <returns></returns>
        public virtual string GetProperty(string key)
        {
            return GetProperty(key, null);
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="key">属性名</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns></returns>
        public virtual string GetProperty(string key, string defaultValue)
        {
            XmlNode node = GetSettingPropertyNode(key);
            // An element that exists but is empty returns "", not defaultValue.
            return node == null ? defaultValue : node.InnerText;
        }

        private XmlNode GetRootNode()
        {
            return _xmlDocument.DocumentElement;
        }
        private XmlNode GetSettingPropertyNode(string key)
        {
            return TryGetSettingPropertyNode(key);
        }
        /// <summary>
        /// The property's element (Property, its key in the Name attribute), made when asked.
        /// </summary>
        private XmlNode TryGetSettingPropertyNode(string key, bool create = false)
        {
            // Only direct children of the root are checked, in document order, and the first match
            // wins. For example, <Property Name="a">1</Property> matches key "a", and the match is
            // case-sensitive.
            foreach (XmlNode node in GetRootNode().ChildNodes)
            {
                if (node.Name == "Property" && node.Attributes["Name"] != null && node.Attributes["Name"].Value == key)
                {
                    return node;
                }
            }
            return create ? CreateSettingPropertyNode(key) : null;
        }
        private XmlNode CreateSettingPropertyNode(string key)
        {
            XmlElement node = _xmlDocument.CreateElement("Property");
            node.SetAttribute("Name", key);
            // The new element is appended after any existing children of the root.
            return GetRootNode().AppendChild(node);
        }

        /// <summary>
        /// 增加属性
        /// </summary>
        /// <param name="key">属性键</param>
        /// <param name="value">属性值</param>
        public virtual void AddProperty(string key, string value)
        {
            XmlNode node = TryGetSettingPropertyNode(key, true);
            // A newly created element has empty text, so setting a new key to "" raises no event
            // and triggers no save.
            string oldValue = node.InnerText;
            node.InnerText = value;
            EventHandler<PropertyValueChangedEventArgs> handler = OnPropertyValueChangedEvent;
            // The string != operator compares text, so writing the same value again does not raise
            // the event.
            if (handler != null && oldValue != value)
            {
                handler(this, new PropertyValueChangedEventArgs(key, oldValue, value));
            }
        }

        /// <summary>
        /// Runs synchronously on the thread that changed the value.
        /// </summary>
        private static void HandlePropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            ((XMLValuesCore)sender).Save();
        }
    }
}
