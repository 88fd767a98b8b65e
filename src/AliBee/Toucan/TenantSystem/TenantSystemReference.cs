using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Web.Services;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Runtime.Remoting.Messaging;
namespace AliBee.Toucan.TenantSystem
{
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://ts.tcom.org/usersrv")]
    public class SecurityData
    {
        
        private byte[] ivField;
        
        private byte[] dataField;
        
        [XmlElementAttribute(DataType="base64Binary")]
        public byte[] IV {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        
        [XmlElementAttribute(DataType="base64Binary")]
        public byte[] Data {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://ts.tcom.org/usersrv")]
    public class Product
    {
        
        private int idField;
        
        private string nameField;
        
        private string numberField;
        
        private DateTime dateField;
        
        private int lineIdField;
        
        private string categoryField;
        
        private string versionField;
        
        private string innerNameField;
        
        public int Id {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        
        public string Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        
        public string Number {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        
        public DateTime Date {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        
        public int LineId {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        
        public string Category {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        
        public string Version {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        
        public string InnerName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlIncludeAttribute(typeof(SalesPackage))]
    [XmlTypeAttribute(Namespace="http://ts.tcom.org/usersrv")]
    public class SmallSalesPackage
    {
        
        private int idField;
        
        private string nameField;
        
        private string descriptionField;
        
        private SalesPackageState stateField;
        
        public int Id {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        
        public string Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        
        public string Description {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        
        public SalesPackageState State {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://ts.tcom.org/usersrv")]
    public class SalesPackage : SmallSalesPackage
    {
        
        private Product[] productsField;
        
        private SalesPackagePrice[] pricesField;
        
        public Product[] Products {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        
        public SalesPackagePrice[] Prices {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://ts.tcom.org/usersrv")]
    public class SalesPackagePrice
    {
        
        private int idField;
        
        private int packageIdField;
        
        private uint priceField;
        
        private uint spanField;
        
        private SalesPackagePriceSpanType spanTypeField;
        
        public int Id {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        
        public int PackageId {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        
        public uint Price {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        
        public uint Span {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        
        public SalesPackagePriceSpanType SpanType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://ts.tcom.org/usersrv")]
    public class SimpleUser
    {
        
        private string idField;
        
        private string emailField;
        
        public string Id {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        
        public string Email {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetPublicKeyCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public string Result {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class CreateDataByPublicKeyCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public byte[] Result {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetUserMachineInfoCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public SecurityData Result {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class KeepLiveCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public bool Result {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class AuthenticateUserXCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public bool Result {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class AuthenticateUserCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public bool Result {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class RegisterUsereXCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public SimpleUser Result {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class RegisterUsereExCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public SimpleUser Result {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class RegisterUserCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public SimpleUser Result {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetLiveUserInfoCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public SecurityData Result {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class UserLoginXCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public string Result {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class UserLoginCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public string Result {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetUserOrderFormsCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public SecurityData[] Result {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class AugmentOrderFormUserdPriceCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public int Result {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return 0;
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetSalesPackageCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public SalesPackage Result {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
    }
}
