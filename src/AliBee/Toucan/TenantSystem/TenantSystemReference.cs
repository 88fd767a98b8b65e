using System;
using System.ComponentModel;
using System.Diagnostics;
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
    [XmlTypeAttribute(Namespace="http://ts.service.example/usersrv")]
    public class SecurityData
    {
        
        private byte[] ivField;
        
        private byte[] dataField;
        
        [XmlElementAttribute(DataType="base64Binary")]
        public byte[] IV {
            get;
            set;
        }
        
        [XmlElementAttribute(DataType="base64Binary")]
        public byte[] Data {
            get;
            set;
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://ts.service.example/usersrv")]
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
            get;
            set;
        }
        
        public string Name {
            get;
            set;
        }
        
        public string Number {
            get;
            set;
        }
        
        public DateTime Date {
            get;
            set;
        }
        
        public int LineId {
            get;
            set;
        }
        
        public string Category {
            get;
            set;
        }
        
        public string Version {
            get;
            set;
        }
        
        public string InnerName {
            get;
            set;
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlIncludeAttribute(typeof(SalesPackage))]
    [XmlTypeAttribute(Namespace="http://ts.service.example/usersrv")]
    public class SmallSalesPackage
    {
        
        private int idField;
        
        private string nameField;
        
        private string descriptionField;
        
        private SalesPackageState stateField;
        
        public int Id {
            get;
            set;
        }
        
        public string Name {
            get;
            set;
        }
        
        public string Description {
            get;
            set;
        }
        
        public SalesPackageState State {
            get;
            set;
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://ts.service.example/usersrv")]
    public class SalesPackage : SmallSalesPackage
    {
        
        private Product[] productsField;
        
        private SalesPackagePrice[] pricesField;
        
        public Product[] Products {
            get;
            set;
        }
        
        public SalesPackagePrice[] Prices {
            get;
            set;
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://ts.service.example/usersrv")]
    public class SalesPackagePrice
    {
        
        private int idField;
        
        private int packageIdField;
        
        private uint priceField;
        
        private uint spanField;
        
        private SalesPackagePriceSpanType spanTypeField;
        
        public int Id {
            get;
            set;
        }
        
        public int PackageId {
            get;
            set;
        }
        
        public uint Price {
            get;
            set;
        }
        
        public uint Span {
            get;
            set;
        }
        
        public SalesPackagePriceSpanType SpanType {
            get;
            set;
        }
    }
    
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://ts.service.example/usersrv")]
    public class SimpleUser
    {
        
        private string idField;
        
        private string emailField;
        
        public string Id {
            get;
            set;
        }
        
        public string Email {
            get;
            set;
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetPublicKeyCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        internal GetPublicKeyCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class CreateDataByPublicKeyCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        internal CreateDataByPublicKeyCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetUserMachineInfoCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        internal GetUserMachineInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SecurityData Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SecurityData)(this.results[0]));
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class KeepLiveCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        internal KeepLiveCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class AuthenticateUserXCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        internal AuthenticateUserXCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class AuthenticateUserCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        internal AuthenticateUserCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class RegisterUsereXCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        internal RegisterUsereXCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SimpleUser Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SimpleUser)(this.results[0]));
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class RegisterUsereExCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        internal RegisterUsereExCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SimpleUser Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SimpleUser)(this.results[0]));
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class RegisterUserCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        internal RegisterUserCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SimpleUser Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SimpleUser)(this.results[0]));
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetLiveUserInfoCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        internal GetLiveUserInfoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SecurityData Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SecurityData)(this.results[0]));
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class UserLoginXCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        internal UserLoginXCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class UserLoginCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        internal UserLoginCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetUserOrderFormsCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        internal GetUserOrderFormsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SecurityData[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SecurityData[])(this.results[0]));
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class AugmentOrderFormUserdPriceCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        internal AugmentOrderFormUserdPriceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetSalesPackageCompletedEventArgs : AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        internal GetSalesPackageCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public SalesPackage Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SalesPackage)(this.results[0]));
            }
        }
    }
}
