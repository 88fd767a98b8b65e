namespace MelbeVik.Toucan.TenantSystem {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SmallSalesPackage))]
    [System.Web.Services.WebServiceBindingAttribute(Name="UserServiceSoap", Namespace="http://ts.service.example/usersrv")]
    public class UserService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetPublicKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateDataByPublicKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserMachineInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserMachineInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback KeepLiveOperationCompleted;
        
        private System.Threading.SendOrPostCallback AuthenticateUserXOperationCompleted;
        
        private System.Threading.SendOrPostCallback AuthenticateUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterUsereXOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterUsereExOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendUserInfoToEmailXOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendUserInfoToEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLiveUserInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangeUserPassXOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangeUserPassOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserLoginXOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserOrderFormsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AugmentOrderFormUserdPriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateOrderFormUsedPieceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSalesPackageOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public UserService() {
        }
        
        public new string Url {
            get {
                return null;
            }
            set {
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return true;
            }
            set {
            }
        }
        
        public event GetPublicKeyCompletedEventHandler GetPublicKeyCompleted;
        
        public event CreateDataByPublicKeyCompletedEventHandler CreateDataByPublicKeyCompleted;
        
        public event GetUserMachineInfoCompletedEventHandler GetUserMachineInfoCompleted;
        
        public event UpdateUserMachineInfoCompletedEventHandler UpdateUserMachineInfoCompleted;
        
        public event KeepLiveCompletedEventHandler KeepLiveCompleted;
        
        public event AuthenticateUserXCompletedEventHandler AuthenticateUserXCompleted;
        
        public event AuthenticateUserCompletedEventHandler AuthenticateUserCompleted;
        
        public event RegisterUsereXCompletedEventHandler RegisterUsereXCompleted;
        
        public event RegisterUsereExCompletedEventHandler RegisterUsereExCompleted;
        
        public event RegisterUserCompletedEventHandler RegisterUserCompleted;
        
        public event SendUserInfoToEmailXCompletedEventHandler SendUserInfoToEmailXCompleted;
        
        public event SendUserInfoToEmailCompletedEventHandler SendUserInfoToEmailCompleted;
        
        public event GetLiveUserInfoCompletedEventHandler GetLiveUserInfoCompleted;
        
        public event ChangeUserPassXCompletedEventHandler ChangeUserPassXCompleted;
        
        public event ChangeUserPassCompletedEventHandler ChangeUserPassCompleted;
        
        public event UserLoginXCompletedEventHandler UserLoginXCompleted;
        
        public event UserLoginCompletedEventHandler UserLoginCompleted;
        
        public event GetUserOrderFormsCompletedEventHandler GetUserOrderFormsCompleted;
        
        public event AugmentOrderFormUserdPriceCompletedEventHandler AugmentOrderFormUserdPriceCompleted;
        
        public event UpdateOrderFormUsedPieceCompletedEventHandler UpdateOrderFormUsedPieceCompleted;
        
        public event GetSalesPackageCompletedEventHandler GetSalesPackageCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/GetPublicKey", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPublicKey() {
            return null;
        }
        
        public void GetPublicKeyAsync() {
        }
        
        public void GetPublicKeyAsync(object userState) {
        }
        
        private void OnGetPublicKeyOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/CreateDataByPublicKey", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] CreateDataByPublicKey([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] bytes) {
            return null;
        }
        
        public void CreateDataByPublicKeyAsync(byte[] bytes) {
        }
        
        public void CreateDataByPublicKeyAsync(byte[] bytes, object userState) {
        }
        
        private void OnCreateDataByPublicKeyOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/GetUserMachineInfo", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SecurityData GetUserMachineInfo(string token) {
            return null;
        }
        
        public void GetUserMachineInfoAsync(string token) {
        }
        
        public void GetUserMachineInfoAsync(string token, object userState) {
        }
        
        private void OnGetUserMachineInfoOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/UpdateUserMachineInfo", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateUserMachineInfo(string token, SecurityData machinedata) {
        }
        
        public void UpdateUserMachineInfoAsync(string token, SecurityData machinedata) {
        }
        
        public void UpdateUserMachineInfoAsync(string token, SecurityData machinedata, object userState) {
        }
        
        private void OnUpdateUserMachineInfoOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/KeepLive", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool KeepLive(string token) {
            return true;
        }
        
        public void KeepLiveAsync(string token) {
        }
        
        public void KeepLiveAsync(string token, object userState) {
        }
        
        private void OnKeepLiveOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/AuthenticateUserX", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AuthenticateUserX(string userid, string pass) {
            return true;
        }
        
        public void AuthenticateUserXAsync(string userid, string pass) {
        }
        
        public void AuthenticateUserXAsync(string userid, string pass, object userState) {
        }
        
        private void OnAuthenticateUserXOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/AuthenticateUser", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AuthenticateUser(string userid, string pass) {
            return true;
        }
        
        public void AuthenticateUserAsync(string userid, string pass) {
        }
        
        public void AuthenticateUserAsync(string userid, string pass, object userState) {
        }
        
        private void OnAuthenticateUserOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/RegisterUsereX", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SimpleUser RegisterUsereX(string email, string pass) {
            return null;
        }
        
        public void RegisterUsereXAsync(string email, string pass) {
        }
        
        public void RegisterUsereXAsync(string email, string pass, object userState) {
        }
        
        private void OnRegisterUsereXOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/RegisterUsereEx", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SimpleUser RegisterUsereEx(string email, string pass, string contectInfo) {
            return null;
        }
        
        public void RegisterUsereExAsync(string email, string pass, string contectInfo) {
        }
        
        public void RegisterUsereExAsync(string email, string pass, string contectInfo, object userState) {
        }
        
        private void OnRegisterUsereExOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/RegisterUser", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SimpleUser RegisterUser(string email, string pass) {
            return null;
        }
        
        public void RegisterUserAsync(string email, string pass) {
        }
        
        public void RegisterUserAsync(string email, string pass, object userState) {
        }
        
        private void OnRegisterUserOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/SendUserInfoToEmailX", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendUserInfoToEmailX(string email) {
        }
        
        public void SendUserInfoToEmailXAsync(string email) {
        }
        
        public void SendUserInfoToEmailXAsync(string email, object userState) {
        }
        
        private void OnSendUserInfoToEmailXOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/SendUserInfoToEmail", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendUserInfoToEmail(string email) {
        }
        
        public void SendUserInfoToEmailAsync(string email) {
        }
        
        public void SendUserInfoToEmailAsync(string email, object userState) {
        }
        
        private void OnSendUserInfoToEmailOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/GetLiveUserInfo", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SecurityData GetLiveUserInfo(string token) {
            return null;
        }
        
        public void GetLiveUserInfoAsync(string token) {
        }
        
        public void GetLiveUserInfoAsync(string token, object userState) {
        }
        
        private void OnGetLiveUserInfoOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/ChangeUserPassX", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ChangeUserPassX(string userid, string newpass, string oldpass) {
        }
        
        public void ChangeUserPassXAsync(string userid, string newpass, string oldpass) {
        }
        
        public void ChangeUserPassXAsync(string userid, string newpass, string oldpass, object userState) {
        }
        
        private void OnChangeUserPassXOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/ChangeUserPass", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ChangeUserPass(string userid, string newpass, string oldpass) {
        }
        
        public void ChangeUserPassAsync(string userid, string newpass, string oldpass) {
        }
        
        public void ChangeUserPassAsync(string userid, string newpass, string oldpass, object userState) {
        }
        
        private void OnChangeUserPassOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/UserLoginX", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UserLoginX(SecurityData userid, SecurityData userpass, SecurityData randomCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] sectionKey) {
            return null;
        }
        
        public void UserLoginXAsync(SecurityData userid, SecurityData userpass, SecurityData randomCode, byte[] sectionKey) {
        }
        
        public void UserLoginXAsync(SecurityData userid, SecurityData userpass, SecurityData randomCode, byte[] sectionKey, object userState) {
        }
        
        private void OnUserLoginXOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/UserLogin", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UserLogin(SecurityData userid, SecurityData userpass, SecurityData randomCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] sectionKey) {
            return null;
        }
        
        public void UserLoginAsync(SecurityData userid, SecurityData userpass, SecurityData randomCode, byte[] sectionKey) {
        }
        
        public void UserLoginAsync(SecurityData userid, SecurityData userpass, SecurityData randomCode, byte[] sectionKey, object userState) {
        }
        
        private void OnUserLoginOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/GetUserOrderForms", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SecurityData[] GetUserOrderForms(string token) {
            return null;
        }
        
        public void GetUserOrderFormsAsync(string token) {
        }
        
        public void GetUserOrderFormsAsync(string token, object userState) {
        }
        
        private void OnGetUserOrderFormsOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/AugmentOrderFormUserdPrice", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AugmentOrderFormUserdPrice(string token, int orderFormId, int augmenter) {
            return 0;
        }
        
        public void AugmentOrderFormUserdPriceAsync(string token, int orderFormId, int augmenter) {
        }
        
        public void AugmentOrderFormUserdPriceAsync(string token, int orderFormId, int augmenter, object userState) {
        }
        
        private void OnAugmentOrderFormUserdPriceOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/UpdateOrderFormUsedPiece", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateOrderFormUsedPiece(string token, int orderFormId, int usedPiece) {
        }
        
        public void UpdateOrderFormUsedPieceAsync(string token, int orderFormId, int usedPiece) {
        }
        
        public void UpdateOrderFormUsedPieceAsync(string token, int orderFormId, int usedPiece, object userState) {
        }
        
        private void OnUpdateOrderFormUsedPieceOperationCompleted(object arg) {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/GetSalesPackage", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SalesPackage GetSalesPackage(string token, int packageid) {
            return null;
        }
        
        public void GetSalesPackageAsync(string token, int packageid) {
        }
        
        public void GetSalesPackageAsync(string token, int packageid, object userState) {
        }
        
        private void OnGetSalesPackageOperationCompleted(object arg) {
        }
        
        public new void CancelAsync(object userState) {
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            return true;
        }
    }
}
