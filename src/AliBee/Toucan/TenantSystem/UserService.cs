namespace AliBee.Toucan.TenantSystem {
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
            this.Url = global::AliBee.Properties.Settings.Default.AliBee_Toucan_TenantSystem_UserService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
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
            object[] results = this.Invoke("GetPublicKey", new object[] {});
            return ((string)(results[0]));
        }
        
        public void GetPublicKeyAsync() {
            this.GetPublicKeyAsync(null);
        }
        
        public void GetPublicKeyAsync(object userState) {
            if ((this.GetPublicKeyOperationCompleted == null)) {
                this.GetPublicKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPublicKeyOperationCompleted);
            }
            this.InvokeAsync("GetPublicKey", new object[] {}, this.GetPublicKeyOperationCompleted, userState);
        }
        
        private void OnGetPublicKeyOperationCompleted(object arg) {
            if ((this.GetPublicKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPublicKeyCompleted(this, new GetPublicKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/CreateDataByPublicKey", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] CreateDataByPublicKey([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] bytes) {
            object[] results = this.Invoke("CreateDataByPublicKey", new object[] {bytes});
            return ((byte[])(results[0]));
        }
        
        public void CreateDataByPublicKeyAsync(byte[] bytes) {
            this.CreateDataByPublicKeyAsync(bytes, null);
        }
        
        public void CreateDataByPublicKeyAsync(byte[] bytes, object userState) {
            if ((this.CreateDataByPublicKeyOperationCompleted == null)) {
                this.CreateDataByPublicKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDataByPublicKeyOperationCompleted);
            }
            this.InvokeAsync("CreateDataByPublicKey", new object[] {bytes}, this.CreateDataByPublicKeyOperationCompleted, userState);
        }
        
        private void OnCreateDataByPublicKeyOperationCompleted(object arg) {
            if ((this.CreateDataByPublicKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateDataByPublicKeyCompleted(this, new CreateDataByPublicKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/GetUserMachineInfo", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SecurityData GetUserMachineInfo(string token) {
            object[] results = this.Invoke("GetUserMachineInfo", new object[] {token});
            return ((SecurityData)(results[0]));
        }
        
        public void GetUserMachineInfoAsync(string token) {
            this.GetUserMachineInfoAsync(token, null);
        }
        
        public void GetUserMachineInfoAsync(string token, object userState) {
            if ((this.GetUserMachineInfoOperationCompleted == null)) {
                this.GetUserMachineInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserMachineInfoOperationCompleted);
            }
            this.InvokeAsync("GetUserMachineInfo", new object[] {token}, this.GetUserMachineInfoOperationCompleted, userState);
        }
        
        private void OnGetUserMachineInfoOperationCompleted(object arg) {
            if ((this.GetUserMachineInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserMachineInfoCompleted(this, new GetUserMachineInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/UpdateUserMachineInfo", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateUserMachineInfo(string token, SecurityData machinedata) {
            this.Invoke("UpdateUserMachineInfo", new object[] {token, machinedata});
        }
        
        public void UpdateUserMachineInfoAsync(string token, SecurityData machinedata) {
            this.UpdateUserMachineInfoAsync(token, machinedata, null);
        }
        
        public void UpdateUserMachineInfoAsync(string token, SecurityData machinedata, object userState) {
            if ((this.UpdateUserMachineInfoOperationCompleted == null)) {
                this.UpdateUserMachineInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateUserMachineInfoOperationCompleted);
            }
            this.InvokeAsync("UpdateUserMachineInfo", new object[] {token, machinedata}, this.UpdateUserMachineInfoOperationCompleted, userState);
        }
        
        private void OnUpdateUserMachineInfoOperationCompleted(object arg) {
            if ((this.UpdateUserMachineInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateUserMachineInfoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/KeepLive", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool KeepLive(string token) {
            object[] results = this.Invoke("KeepLive", new object[] {token});
            return ((bool)(results[0]));
        }
        
        public void KeepLiveAsync(string token) {
            this.KeepLiveAsync(token, null);
        }
        
        public void KeepLiveAsync(string token, object userState) {
            if ((this.KeepLiveOperationCompleted == null)) {
                this.KeepLiveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnKeepLiveOperationCompleted);
            }
            this.InvokeAsync("KeepLive", new object[] {token}, this.KeepLiveOperationCompleted, userState);
        }
        
        private void OnKeepLiveOperationCompleted(object arg) {
            if ((this.KeepLiveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.KeepLiveCompleted(this, new KeepLiveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/AuthenticateUserX", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AuthenticateUserX(string userid, string pass) {
            object[] results = this.Invoke("AuthenticateUserX", new object[] {userid, pass});
            return ((bool)(results[0]));
        }
        
        public void AuthenticateUserXAsync(string userid, string pass) {
            this.AuthenticateUserXAsync(userid, pass, null);
        }
        
        public void AuthenticateUserXAsync(string userid, string pass, object userState) {
            if ((this.AuthenticateUserXOperationCompleted == null)) {
                this.AuthenticateUserXOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAuthenticateUserXOperationCompleted);
            }
            this.InvokeAsync("AuthenticateUserX", new object[] {userid, pass}, this.AuthenticateUserXOperationCompleted, userState);
        }
        
        private void OnAuthenticateUserXOperationCompleted(object arg) {
            if ((this.AuthenticateUserXCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AuthenticateUserXCompleted(this, new AuthenticateUserXCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/AuthenticateUser", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AuthenticateUser(string userid, string pass) {
            object[] results = this.Invoke("AuthenticateUser", new object[] {userid, pass});
            return ((bool)(results[0]));
        }
        
        public void AuthenticateUserAsync(string userid, string pass) {
            this.AuthenticateUserAsync(userid, pass, null);
        }
        
        public void AuthenticateUserAsync(string userid, string pass, object userState) {
            if ((this.AuthenticateUserOperationCompleted == null)) {
                this.AuthenticateUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAuthenticateUserOperationCompleted);
            }
            this.InvokeAsync("AuthenticateUser", new object[] {userid, pass}, this.AuthenticateUserOperationCompleted, userState);
        }
        
        private void OnAuthenticateUserOperationCompleted(object arg) {
            if ((this.AuthenticateUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AuthenticateUserCompleted(this, new AuthenticateUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/RegisterUsereX", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SimpleUser RegisterUsereX(string email, string pass) {
            object[] results = this.Invoke("RegisterUsereX", new object[] {email, pass});
            return ((SimpleUser)(results[0]));
        }
        
        public void RegisterUsereXAsync(string email, string pass) {
            this.RegisterUsereXAsync(email, pass, null);
        }
        
        public void RegisterUsereXAsync(string email, string pass, object userState) {
            if ((this.RegisterUsereXOperationCompleted == null)) {
                this.RegisterUsereXOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterUsereXOperationCompleted);
            }
            this.InvokeAsync("RegisterUsereX", new object[] {email, pass}, this.RegisterUsereXOperationCompleted, userState);
        }
        
        private void OnRegisterUsereXOperationCompleted(object arg) {
            if ((this.RegisterUsereXCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterUsereXCompleted(this, new RegisterUsereXCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/RegisterUsereEx", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SimpleUser RegisterUsereEx(string email, string pass, string contectInfo) {
            object[] results = this.Invoke("RegisterUsereEx", new object[] {email, pass, contectInfo});
            return ((SimpleUser)(results[0]));
        }
        
        public void RegisterUsereExAsync(string email, string pass, string contectInfo) {
            this.RegisterUsereExAsync(email, pass, contectInfo, null);
        }
        
        public void RegisterUsereExAsync(string email, string pass, string contectInfo, object userState) {
            if ((this.RegisterUsereExOperationCompleted == null)) {
                this.RegisterUsereExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterUsereExOperationCompleted);
            }
            this.InvokeAsync("RegisterUsereEx", new object[] {email, pass, contectInfo}, this.RegisterUsereExOperationCompleted, userState);
        }
        
        private void OnRegisterUsereExOperationCompleted(object arg) {
            if ((this.RegisterUsereExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterUsereExCompleted(this, new RegisterUsereExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/RegisterUser", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SimpleUser RegisterUser(string email, string pass) {
            object[] results = this.Invoke("RegisterUser", new object[] {email, pass});
            return ((SimpleUser)(results[0]));
        }
        
        public void RegisterUserAsync(string email, string pass) {
            this.RegisterUserAsync(email, pass, null);
        }
        
        public void RegisterUserAsync(string email, string pass, object userState) {
            if ((this.RegisterUserOperationCompleted == null)) {
                this.RegisterUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterUserOperationCompleted);
            }
            this.InvokeAsync("RegisterUser", new object[] {email, pass}, this.RegisterUserOperationCompleted, userState);
        }
        
        private void OnRegisterUserOperationCompleted(object arg) {
            if ((this.RegisterUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterUserCompleted(this, new RegisterUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/SendUserInfoToEmailX", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendUserInfoToEmailX(string email) {
            this.Invoke("SendUserInfoToEmailX", new object[] {email});
        }
        
        public void SendUserInfoToEmailXAsync(string email) {
            this.SendUserInfoToEmailXAsync(email, null);
        }
        
        public void SendUserInfoToEmailXAsync(string email, object userState) {
            if ((this.SendUserInfoToEmailXOperationCompleted == null)) {
                this.SendUserInfoToEmailXOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendUserInfoToEmailXOperationCompleted);
            }
            this.InvokeAsync("SendUserInfoToEmailX", new object[] {email}, this.SendUserInfoToEmailXOperationCompleted, userState);
        }
        
        private void OnSendUserInfoToEmailXOperationCompleted(object arg) {
            if ((this.SendUserInfoToEmailXCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendUserInfoToEmailXCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/SendUserInfoToEmail", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendUserInfoToEmail(string email) {
            this.Invoke("SendUserInfoToEmail", new object[] {email});
        }
        
        public void SendUserInfoToEmailAsync(string email) {
            this.SendUserInfoToEmailAsync(email, null);
        }
        
        public void SendUserInfoToEmailAsync(string email, object userState) {
            if ((this.SendUserInfoToEmailOperationCompleted == null)) {
                this.SendUserInfoToEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendUserInfoToEmailOperationCompleted);
            }
            this.InvokeAsync("SendUserInfoToEmail", new object[] {email}, this.SendUserInfoToEmailOperationCompleted, userState);
        }
        
        private void OnSendUserInfoToEmailOperationCompleted(object arg) {
            if ((this.SendUserInfoToEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendUserInfoToEmailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/GetLiveUserInfo", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SecurityData GetLiveUserInfo(string token) {
            object[] results = this.Invoke("GetLiveUserInfo", new object[] {token});
            return ((SecurityData)(results[0]));
        }
        
        public void GetLiveUserInfoAsync(string token) {
            this.GetLiveUserInfoAsync(token, null);
        }
        
        public void GetLiveUserInfoAsync(string token, object userState) {
            if ((this.GetLiveUserInfoOperationCompleted == null)) {
                this.GetLiveUserInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLiveUserInfoOperationCompleted);
            }
            this.InvokeAsync("GetLiveUserInfo", new object[] {token}, this.GetLiveUserInfoOperationCompleted, userState);
        }
        
        private void OnGetLiveUserInfoOperationCompleted(object arg) {
            if ((this.GetLiveUserInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLiveUserInfoCompleted(this, new GetLiveUserInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/ChangeUserPassX", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ChangeUserPassX(string userid, string newpass, string oldpass) {
            this.Invoke("ChangeUserPassX", new object[] {userid, newpass, oldpass});
        }
        
        public void ChangeUserPassXAsync(string userid, string newpass, string oldpass) {
            this.ChangeUserPassXAsync(userid, newpass, oldpass, null);
        }
        
        public void ChangeUserPassXAsync(string userid, string newpass, string oldpass, object userState) {
            if ((this.ChangeUserPassXOperationCompleted == null)) {
                this.ChangeUserPassXOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeUserPassXOperationCompleted);
            }
            this.InvokeAsync("ChangeUserPassX", new object[] {userid, newpass, oldpass}, this.ChangeUserPassXOperationCompleted, userState);
        }
        
        private void OnChangeUserPassXOperationCompleted(object arg) {
            if ((this.ChangeUserPassXCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ChangeUserPassXCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/ChangeUserPass", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ChangeUserPass(string userid, string newpass, string oldpass) {
            this.Invoke("ChangeUserPass", new object[] {userid, newpass, oldpass});
        }
        
        public void ChangeUserPassAsync(string userid, string newpass, string oldpass) {
            this.ChangeUserPassAsync(userid, newpass, oldpass, null);
        }
        
        public void ChangeUserPassAsync(string userid, string newpass, string oldpass, object userState) {
            if ((this.ChangeUserPassOperationCompleted == null)) {
                this.ChangeUserPassOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeUserPassOperationCompleted);
            }
            this.InvokeAsync("ChangeUserPass", new object[] {userid, newpass, oldpass}, this.ChangeUserPassOperationCompleted, userState);
        }
        
        private void OnChangeUserPassOperationCompleted(object arg) {
            if ((this.ChangeUserPassCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ChangeUserPassCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/UserLoginX", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UserLoginX(SecurityData userid, SecurityData userpass, SecurityData randomCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] sectionKey) {
            object[] results = this.Invoke("UserLoginX", new object[] {userid, userpass, randomCode, sectionKey});
            return ((string)(results[0]));
        }
        
        public void UserLoginXAsync(SecurityData userid, SecurityData userpass, SecurityData randomCode, byte[] sectionKey) {
            this.UserLoginXAsync(userid, userpass, randomCode, sectionKey, null);
        }
        
        public void UserLoginXAsync(SecurityData userid, SecurityData userpass, SecurityData randomCode, byte[] sectionKey, object userState) {
            if ((this.UserLoginXOperationCompleted == null)) {
                this.UserLoginXOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserLoginXOperationCompleted);
            }
            this.InvokeAsync("UserLoginX", new object[] {userid, userpass, randomCode, sectionKey}, this.UserLoginXOperationCompleted, userState);
        }
        
        private void OnUserLoginXOperationCompleted(object arg) {
            if ((this.UserLoginXCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserLoginXCompleted(this, new UserLoginXCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/UserLogin", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UserLogin(SecurityData userid, SecurityData userpass, SecurityData randomCode, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] sectionKey) {
            object[] results = this.Invoke("UserLogin", new object[] {userid, userpass, randomCode, sectionKey});
            return ((string)(results[0]));
        }
        
        public void UserLoginAsync(SecurityData userid, SecurityData userpass, SecurityData randomCode, byte[] sectionKey) {
            this.UserLoginAsync(userid, userpass, randomCode, sectionKey, null);
        }
        
        public void UserLoginAsync(SecurityData userid, SecurityData userpass, SecurityData randomCode, byte[] sectionKey, object userState) {
            if ((this.UserLoginOperationCompleted == null)) {
                this.UserLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserLoginOperationCompleted);
            }
            this.InvokeAsync("UserLogin", new object[] {userid, userpass, randomCode, sectionKey}, this.UserLoginOperationCompleted, userState);
        }
        
        private void OnUserLoginOperationCompleted(object arg) {
            if ((this.UserLoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserLoginCompleted(this, new UserLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/GetUserOrderForms", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SecurityData[] GetUserOrderForms(string token) {
            object[] results = this.Invoke("GetUserOrderForms", new object[] {token});
            return ((SecurityData[])(results[0]));
        }
        
        public void GetUserOrderFormsAsync(string token) {
            this.GetUserOrderFormsAsync(token, null);
        }
        
        public void GetUserOrderFormsAsync(string token, object userState) {
            if ((this.GetUserOrderFormsOperationCompleted == null)) {
                this.GetUserOrderFormsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserOrderFormsOperationCompleted);
            }
            this.InvokeAsync("GetUserOrderForms", new object[] {token}, this.GetUserOrderFormsOperationCompleted, userState);
        }
        
        private void OnGetUserOrderFormsOperationCompleted(object arg) {
            if ((this.GetUserOrderFormsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserOrderFormsCompleted(this, new GetUserOrderFormsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/AugmentOrderFormUserdPrice", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AugmentOrderFormUserdPrice(string token, int orderFormId, int augmenter) {
            object[] results = this.Invoke("AugmentOrderFormUserdPrice", new object[] {token, orderFormId, augmenter});
            return ((int)(results[0]));
        }
        
        public void AugmentOrderFormUserdPriceAsync(string token, int orderFormId, int augmenter) {
            this.AugmentOrderFormUserdPriceAsync(token, orderFormId, augmenter, null);
        }
        
        public void AugmentOrderFormUserdPriceAsync(string token, int orderFormId, int augmenter, object userState) {
            if ((this.AugmentOrderFormUserdPriceOperationCompleted == null)) {
                this.AugmentOrderFormUserdPriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAugmentOrderFormUserdPriceOperationCompleted);
            }
            this.InvokeAsync("AugmentOrderFormUserdPrice", new object[] {token, orderFormId, augmenter}, this.AugmentOrderFormUserdPriceOperationCompleted, userState);
        }
        
        private void OnAugmentOrderFormUserdPriceOperationCompleted(object arg) {
            if ((this.AugmentOrderFormUserdPriceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AugmentOrderFormUserdPriceCompleted(this, new AugmentOrderFormUserdPriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/UpdateOrderFormUsedPiece", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateOrderFormUsedPiece(string token, int orderFormId, int usedPiece) {
            this.Invoke("UpdateOrderFormUsedPiece", new object[] {token, orderFormId, usedPiece});
        }
        
        public void UpdateOrderFormUsedPieceAsync(string token, int orderFormId, int usedPiece) {
            this.UpdateOrderFormUsedPieceAsync(token, orderFormId, usedPiece, null);
        }
        
        public void UpdateOrderFormUsedPieceAsync(string token, int orderFormId, int usedPiece, object userState) {
            if ((this.UpdateOrderFormUsedPieceOperationCompleted == null)) {
                this.UpdateOrderFormUsedPieceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateOrderFormUsedPieceOperationCompleted);
            }
            this.InvokeAsync("UpdateOrderFormUsedPiece", new object[] {token, orderFormId, usedPiece}, this.UpdateOrderFormUsedPieceOperationCompleted, userState);
        }
        
        private void OnUpdateOrderFormUsedPieceOperationCompleted(object arg) {
            if ((this.UpdateOrderFormUsedPieceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateOrderFormUsedPieceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ts.service.example/usersrv/GetSalesPackage", RequestNamespace="http://ts.service.example/usersrv", ResponseNamespace="http://ts.service.example/usersrv", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SalesPackage GetSalesPackage(string token, int packageid) {
            object[] results = this.Invoke("GetSalesPackage", new object[] {token, packageid});
            return ((SalesPackage)(results[0]));
        }
        
        public void GetSalesPackageAsync(string token, int packageid) {
            this.GetSalesPackageAsync(token, packageid, null);
        }
        
        public void GetSalesPackageAsync(string token, int packageid, object userState) {
            if ((this.GetSalesPackageOperationCompleted == null)) {
                this.GetSalesPackageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSalesPackageOperationCompleted);
            }
            this.InvokeAsync("GetSalesPackage", new object[] {token, packageid}, this.GetSalesPackageOperationCompleted, userState);
        }
        
        private void OnGetSalesPackageOperationCompleted(object arg) {
            if ((this.GetSalesPackageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSalesPackageCompleted(this, new GetSalesPackageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetPublicKeyCompletedEventHandler(object sender, GetPublicKeyCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetUserMachineInfoCompletedEventHandler(object sender, GetUserMachineInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void UpdateUserMachineInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void KeepLiveCompletedEventHandler(object sender, KeepLiveCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void AuthenticateUserXCompletedEventHandler(object sender, AuthenticateUserXCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void AuthenticateUserCompletedEventHandler(object sender, AuthenticateUserCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void RegisterUsereXCompletedEventHandler(object sender, RegisterUsereXCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void RegisterUsereExCompletedEventHandler(object sender, RegisterUsereExCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void RegisterUserCompletedEventHandler(object sender, RegisterUserCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void SendUserInfoToEmailXCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void SendUserInfoToEmailCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetLiveUserInfoCompletedEventHandler(object sender, GetLiveUserInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void ChangeUserPassXCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void ChangeUserPassCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetUserOrderFormsCompletedEventHandler(object sender, GetUserOrderFormsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void AugmentOrderFormUserdPriceCompletedEventHandler(object sender, AugmentOrderFormUserdPriceCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void UpdateOrderFormUsedPieceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetSalesPackageCompletedEventHandler(object sender, GetSalesPackageCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void CreateDataByPublicKeyCompletedEventHandler(object sender, CreateDataByPublicKeyCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void UserLoginXCompletedEventHandler(object sender, UserLoginXCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void UserLoginCompletedEventHandler(object sender, UserLoginCompletedEventArgs e);
    
}
