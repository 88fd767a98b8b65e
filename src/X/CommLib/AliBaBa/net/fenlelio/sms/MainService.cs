using System.Diagnostics;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Web.Services;

namespace X.CommLib.AliBaBa.net.fenlelio.sms
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17626")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MainServiceSoap", Namespace="http://webservice.www.smsweb.com")]
    public class MainService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        
        private System.Threading.SendOrPostCallback Masssend70OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetagentxxOperationCompleted;
        
        private System.Threading.SendOrPostCallback getverOperationCompleted;
        
        private System.Threading.SendOrPostCallback gemyxxOperationCompleted;
        
        private System.Threading.SendOrPostCallback configReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetfeeOperationCompleted;
        
        private System.Threading.SendOrPostCallback MasssendOperationCompleted;
        
        private System.Threading.SendOrPostCallback readxmlSmsOperationCompleted;
        
        private System.Threading.SendOrPostCallback gsend8OperationCompleted;
        
        private System.Threading.SendOrPostCallback upmyxxOperationCompleted;
        
        private System.Threading.SendOrPostCallback readxmlSmsNeedConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback userregOperationCompleted;
        
        private System.Threading.SendOrPostCallback configUpSmsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadSmsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangepassOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAgentFeeOperationCompleted;
        
        private System.Threading.SendOrPostCallback longsendOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadzzjrbOperationCompleted;
        
        private System.Threading.SendOrPostCallback getReportsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReadDLSzzjrbOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteUserRegOperationCompleted;
        
        private System.Threading.SendOrPostCallback readpassOperationCompleted;
        
        private System.Threading.SendOrPostCallback Masssend1OperationCompleted;
        
        private System.Threading.SendOrPostCallback getuserxxOperationCompleted;
        
        private System.Threading.SendOrPostCallback readglcOperationCompleted;
        
        private System.Threading.SendOrPostCallback operzzjrbOperationCompleted;
        
        private System.Threading.SendOrPostCallback MasssendListOperationCompleted;
        
        private System.Threading.SendOrPostCallback recoveryUserRegOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        public MainService()
        {
            // The platform's address comes from the program's settings (FenlelioMainServiceUrl).
            this.Url = X.CommLib.Configs.ConfigExtends.AppSetting("FenlelioMainServiceUrl") ?? "http://sms.fenlelio.example/sms/MainService";
            if ((this.IsLocalFileSystemWebService(this.Url) == true))
            {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else
            {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url
        {
            get
            {
                return base.Url;
            }
            set
            {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true)
                            && (this.useDefaultCredentialsSetExplicitly == false))
                            && (this.IsLocalFileSystemWebService(value) == false)))
                {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        public new bool UseDefaultCredentials
        {
            get
            {
                return base.UseDefaultCredentials;
            }
            set
            {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event Masssend70CompletedEventHandler Masssend70Completed;
        
        public event GetagentxxCompletedEventHandler GetagentxxCompleted;
        
        public event getverCompletedEventHandler getverCompleted;
        
        public event gemyxxCompletedEventHandler gemyxxCompleted;
        
        public event configReportCompletedEventHandler configReportCompleted;
        
        public event GetfeeCompletedEventHandler GetfeeCompleted;
        
        public event MasssendCompletedEventHandler MasssendCompleted;
        
        public event readxmlSmsCompletedEventHandler readxmlSmsCompleted;
        
        public event gsend8CompletedEventHandler gsend8Completed;
        
        public event upmyxxCompletedEventHandler upmyxxCompleted;
        
        public event readxmlSmsNeedConfigCompletedEventHandler readxmlSmsNeedConfigCompleted;
        
        public event userregCompletedEventHandler userregCompleted;
        
        public event configUpSmsCompletedEventHandler configUpSmsCompleted;
        
        public event ReadSmsCompletedEventHandler ReadSmsCompleted;
        
        public event ChangepassCompletedEventHandler ChangepassCompleted;
        
        public event getAgentFeeCompletedEventHandler getAgentFeeCompleted;
        
        public event longsendCompletedEventHandler longsendCompleted;
        
        public event ReadzzjrbCompletedEventHandler ReadzzjrbCompleted;
        
        public event getReportsCompletedEventHandler getReportsCompleted;
        
        public event ReadDLSzzjrbCompletedEventHandler ReadDLSzzjrbCompleted;
        
        public event deleteUserRegCompletedEventHandler deleteUserRegCompleted;
        
        public event readpassCompletedEventHandler readpassCompleted;
        
        public event Masssend1CompletedEventHandler Masssend1Completed;
        
        public event getuserxxCompletedEventHandler getuserxxCompleted;
        
        public event readglcCompletedEventHandler readglcCompleted;
        
        public event operzzjrbCompletedEventHandler operzzjrbCompleted;
        
        public event MasssendListCompletedEventHandler MasssendListCompleted;
        
        public event recoveryUserRegCompletedEventHandler recoveryUserRegCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string Masssend70([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in2, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in3, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in4, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in5)
        {
            object[] results = this.Invoke("Masssend70", new object[] {in0, in1, in2, in3, in4, in5});
            return ((string)(results[0]));
        }
        
        public void Masssend70Async(string in0, string in1, string in2, string in3, string in4, string in5)
        {
            this.Masssend70Async(in0, in1, in2, in3, in4, in5, null);
        }
        
        public void Masssend70Async(string in0, string in1, string in2, string in3, string in4, string in5, object userState)
        {
            if ((this.Masssend70OperationCompleted == null))
            {
                this.Masssend70OperationCompleted = new System.Threading.SendOrPostCallback(this.OnMasssend70OperationCompleted);
            }
            this.InvokeAsync("Masssend70", new object[] {in0, in1, in2, in3, in4, in5}, this.Masssend70OperationCompleted, userState);
        }
        
        private void OnMasssend70OperationCompleted(object arg)
        {
            if ((this.Masssend70Completed != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Masssend70Completed(this, new Masssend70CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string Getagentxx([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1)
        {
            object[] results = this.Invoke("Getagentxx", new object[] {in0, in1});
            return ((string)(results[0]));
        }
        
        public void GetagentxxAsync(string in0, string in1)
        {
            this.GetagentxxAsync(in0, in1, null);
        }
        
        public void GetagentxxAsync(string in0, string in1, object userState)
        {
            if ((this.GetagentxxOperationCompleted == null))
            {
                this.GetagentxxOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetagentxxOperationCompleted);
            }
            this.InvokeAsync("Getagentxx", new object[] {in0, in1}, this.GetagentxxOperationCompleted, userState);
        }
        
        private void OnGetagentxxOperationCompleted(object arg)
        {
            if ((this.GetagentxxCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetagentxxCompleted(this, new GetagentxxCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string getver([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0)
        {
            object[] results = this.Invoke("getver", new object[] {in0});
            return ((string)(results[0]));
        }
        
        public void getverAsync(string in0)
        {
            this.getverAsync(in0, null);
        }
        
        public void getverAsync(string in0, object userState)
        {
            if ((this.getverOperationCompleted == null))
            {
                this.getverOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetverOperationCompleted);
            }
            this.InvokeAsync("getver", new object[] {in0}, this.getverOperationCompleted, userState);
        }
        
        private void OngetverOperationCompleted(object arg)
        {
            if ((this.getverCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getverCompleted(this, new getverCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string gemyxx([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1)
        {
            object[] results = this.Invoke("gemyxx", new object[] {in0, in1});
            return ((string)(results[0]));
        }
        
        public void gemyxxAsync(string in0, string in1)
        {
            this.gemyxxAsync(in0, in1, null);
        }
        
        public void gemyxxAsync(string in0, string in1, object userState)
        {
            if ((this.gemyxxOperationCompleted == null))
            {
                this.gemyxxOperationCompleted = new System.Threading.SendOrPostCallback(this.OngemyxxOperationCompleted);
            }
            this.InvokeAsync("gemyxx", new object[] {in0, in1}, this.gemyxxOperationCompleted, userState);
        }
        
        private void OngemyxxOperationCompleted(object arg)
        {
            if ((this.gemyxxCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.gemyxxCompleted(this, new gemyxxCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string configReport([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in2)
        {
            object[] results = this.Invoke("configReport", new object[] {in0, in1, in2});
            return ((string)(results[0]));
        }
        
        public void configReportAsync(string in0, string in1, string in2)
        {
            this.configReportAsync(in0, in1, in2, null);
        }
        
        public void configReportAsync(string in0, string in1, string in2, object userState)
        {
            if ((this.configReportOperationCompleted == null))
            {
                this.configReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconfigReportOperationCompleted);
            }
            this.InvokeAsync("configReport", new object[] {in0, in1, in2}, this.configReportOperationCompleted, userState);
        }
        
        private void OnconfigReportOperationCompleted(object arg)
        {
            if ((this.configReportCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.configReportCompleted(this, new configReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string Getfee([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1)
        {
            object[] results = this.Invoke("Getfee", new object[] {in0, in1});
            return ((string)(results[0]));
        }
        
        public void GetfeeAsync(string in0, string in1)
        {
            this.GetfeeAsync(in0, in1, null);
        }
        
        public void GetfeeAsync(string in0, string in1, object userState)
        {
            if ((this.GetfeeOperationCompleted == null))
            {
                this.GetfeeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetfeeOperationCompleted);
            }
            this.InvokeAsync("Getfee", new object[] {in0, in1}, this.GetfeeOperationCompleted, userState);
        }
        
        private void OnGetfeeOperationCompleted(object arg)
        {
            if ((this.GetfeeCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetfeeCompleted(this, new GetfeeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string Masssend([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in2, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in3, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in4, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in5)
        {
            object[] results = this.Invoke("Masssend", new object[] {in0, in1, in2, in3, in4, in5});
            return ((string)(results[0]));
        }
        
        public void MasssendAsync(string in0, string in1, string in2, string in3, string in4, string in5)
        {
            this.MasssendAsync(in0, in1, in2, in3, in4, in5, null);
        }
        
        public void MasssendAsync(string in0, string in1, string in2, string in3, string in4, string in5, object userState)
        {
            if ((this.MasssendOperationCompleted == null))
            {
                this.MasssendOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMasssendOperationCompleted);
            }
            this.InvokeAsync("Masssend", new object[] {in0, in1, in2, in3, in4, in5}, this.MasssendOperationCompleted, userState);
        }
        
        private void OnMasssendOperationCompleted(object arg)
        {
            if ((this.MasssendCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MasssendCompleted(this, new MasssendCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string readxmlSms([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1)
        {
            object[] results = this.Invoke("readxmlSms", new object[] {in0, in1});
            return ((string)(results[0]));
        }
        
        public void readxmlSmsAsync(string in0, string in1)
        {
            this.readxmlSmsAsync(in0, in1, null);
        }
        
        public void readxmlSmsAsync(string in0, string in1, object userState)
        {
            if ((this.readxmlSmsOperationCompleted == null))
            {
                this.readxmlSmsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnreadxmlSmsOperationCompleted);
            }
            this.InvokeAsync("readxmlSms", new object[] {in0, in1}, this.readxmlSmsOperationCompleted, userState);
        }
        
        private void OnreadxmlSmsOperationCompleted(object arg)
        {
            if ((this.readxmlSmsCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.readxmlSmsCompleted(this, new readxmlSmsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string gsend8([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in2, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in3, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in4, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in5, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in6, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in7)
        {
            object[] results = this.Invoke("gsend8", new object[] {in0, in1, in2, in3, in4, in5, in6, in7});
            return ((string)(results[0]));
        }
        
        public void gsend8Async(string in0, string in1, string in2, string in3, string in4, string in5, string in6, string in7)
        {
            this.gsend8Async(in0, in1, in2, in3, in4, in5, in6, in7, null);
        }
        
        public void gsend8Async(string in0, string in1, string in2, string in3, string in4, string in5, string in6, string in7, object userState)
        {
            if ((this.gsend8OperationCompleted == null))
            {
                this.gsend8OperationCompleted = new System.Threading.SendOrPostCallback(this.Ongsend8OperationCompleted);
            }
            this.InvokeAsync("gsend8", new object[] {in0, in1, in2, in3, in4, in5, in6, in7}, this.gsend8OperationCompleted, userState);
        }
        
        private void Ongsend8OperationCompleted(object arg)
        {
            if ((this.gsend8Completed != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.gsend8Completed(this, new gsend8CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string upmyxx([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in2, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in3, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in4, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in5, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in6, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in7, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in8, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in9, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in10)
        {
            object[] results = this.Invoke("upmyxx", new object[] {in0, in1, in2, in3, in4, in5, in6, in7, in8, in9, in10});
            return ((string)(results[0]));
        }
        
        public void upmyxxAsync(string in0, string in1, string in2, string in3, string in4, string in5, string in6, string in7, string in8, string in9, string in10)
        {
            this.upmyxxAsync(in0, in1, in2, in3, in4, in5, in6, in7, in8, in9, in10, null);
        }
        
        public void upmyxxAsync(string in0, string in1, string in2, string in3, string in4, string in5, string in6, string in7, string in8, string in9, string in10, object userState)
        {
            if ((this.upmyxxOperationCompleted == null))
            {
                this.upmyxxOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupmyxxOperationCompleted);
            }
            this.InvokeAsync("upmyxx", new object[] {in0, in1, in2, in3, in4, in5, in6, in7, in8, in9, in10}, this.upmyxxOperationCompleted, userState);
        }
        
        private void OnupmyxxOperationCompleted(object arg)
        {
            if ((this.upmyxxCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.upmyxxCompleted(this, new upmyxxCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string readxmlSmsNeedConfig([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1)
        {
            object[] results = this.Invoke("readxmlSmsNeedConfig", new object[] {in0, in1});
            return ((string)(results[0]));
        }
        
        public void readxmlSmsNeedConfigAsync(string in0, string in1)
        {
            this.readxmlSmsNeedConfigAsync(in0, in1, null);
        }
        
        public void readxmlSmsNeedConfigAsync(string in0, string in1, object userState)
        {
            if ((this.readxmlSmsNeedConfigOperationCompleted == null))
            {
                this.readxmlSmsNeedConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnreadxmlSmsNeedConfigOperationCompleted);
            }
            this.InvokeAsync("readxmlSmsNeedConfig", new object[] {in0, in1}, this.readxmlSmsNeedConfigOperationCompleted, userState);
        }
        
        private void OnreadxmlSmsNeedConfigOperationCompleted(object arg)
        {
            if ((this.readxmlSmsNeedConfigCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.readxmlSmsNeedConfigCompleted(this, new readxmlSmsNeedConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string userreg([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in2, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in3, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in4, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in5, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in6, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in7, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in8, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in9, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in10)
        {
            object[] results = this.Invoke("userreg", new object[] {in0, in1, in2, in3, in4, in5, in6, in7, in8, in9, in10});
            return ((string)(results[0]));
        }
        
        public void userregAsync(string in0, string in1, string in2, string in3, string in4, string in5, string in6, string in7, string in8, string in9, string in10)
        {
            this.userregAsync(in0, in1, in2, in3, in4, in5, in6, in7, in8, in9, in10, null);
        }
        
        public void userregAsync(string in0, string in1, string in2, string in3, string in4, string in5, string in6, string in7, string in8, string in9, string in10, object userState)
        {
            if ((this.userregOperationCompleted == null))
            {
                this.userregOperationCompleted = new System.Threading.SendOrPostCallback(this.OnuserregOperationCompleted);
            }
            this.InvokeAsync("userreg", new object[] {in0, in1, in2, in3, in4, in5, in6, in7, in8, in9, in10}, this.userregOperationCompleted, userState);
        }
        
        private void OnuserregOperationCompleted(object arg)
        {
            if ((this.userregCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.userregCompleted(this, new userregCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string configUpSms([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in2)
        {
            object[] results = this.Invoke("configUpSms", new object[] {in0, in1, in2});
            return ((string)(results[0]));
        }
        
        public void configUpSmsAsync(string in0, string in1, string in2)
        {
            this.configUpSmsAsync(in0, in1, in2, null);
        }
        
        public void configUpSmsAsync(string in0, string in1, string in2, object userState)
        {
            if ((this.configUpSmsOperationCompleted == null))
            {
                this.configUpSmsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconfigUpSmsOperationCompleted);
            }
            this.InvokeAsync("configUpSms", new object[] {in0, in1, in2}, this.configUpSmsOperationCompleted, userState);
        }
        
        private void OnconfigUpSmsOperationCompleted(object arg)
        {
            if ((this.configUpSmsCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.configUpSmsCompleted(this, new configUpSmsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string ReadSms([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1)
        {
            object[] results = this.Invoke("ReadSms", new object[] {in0, in1});
            return ((string)(results[0]));
        }
        
        public void ReadSmsAsync(string in0, string in1)
        {
            this.ReadSmsAsync(in0, in1, null);
        }
        
        public void ReadSmsAsync(string in0, string in1, object userState)
        {
            if ((this.ReadSmsOperationCompleted == null))
            {
                this.ReadSmsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadSmsOperationCompleted);
            }
            this.InvokeAsync("ReadSms", new object[] {in0, in1}, this.ReadSmsOperationCompleted, userState);
        }
        
        private void OnReadSmsOperationCompleted(object arg)
        {
            if ((this.ReadSmsCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadSmsCompleted(this, new ReadSmsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string Changepass([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in2)
        {
            object[] results = this.Invoke("Changepass", new object[] {in0, in1, in2});
            return ((string)(results[0]));
        }
        
        public void ChangepassAsync(string in0, string in1, string in2)
        {
            this.ChangepassAsync(in0, in1, in2, null);
        }
        
        public void ChangepassAsync(string in0, string in1, string in2, object userState)
        {
            if ((this.ChangepassOperationCompleted == null))
            {
                this.ChangepassOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangepassOperationCompleted);
            }
            this.InvokeAsync("Changepass", new object[] {in0, in1, in2}, this.ChangepassOperationCompleted, userState);
        }
        
        private void OnChangepassOperationCompleted(object arg)
        {
            if ((this.ChangepassCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ChangepassCompleted(this, new ChangepassCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string getAgentFee([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1)
        {
            object[] results = this.Invoke("getAgentFee", new object[] {in0, in1});
            return ((string)(results[0]));
        }
        
        public void getAgentFeeAsync(string in0, string in1)
        {
            this.getAgentFeeAsync(in0, in1, null);
        }
        
        public void getAgentFeeAsync(string in0, string in1, object userState)
        {
            if ((this.getAgentFeeOperationCompleted == null))
            {
                this.getAgentFeeOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAgentFeeOperationCompleted);
            }
            this.InvokeAsync("getAgentFee", new object[] {in0, in1}, this.getAgentFeeOperationCompleted, userState);
        }
        
        private void OngetAgentFeeOperationCompleted(object arg)
        {
            if ((this.getAgentFeeCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAgentFeeCompleted(this, new getAgentFeeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string longsend([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in2, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in3, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in4, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in5)
        {
            object[] results = this.Invoke("longsend", new object[] {in0, in1, in2, in3, in4, in5});
            return ((string)(results[0]));
        }
        
        public void longsendAsync(string in0, string in1, string in2, string in3, string in4, string in5)
        {
            this.longsendAsync(in0, in1, in2, in3, in4, in5, null);
        }
        
        public void longsendAsync(string in0, string in1, string in2, string in3, string in4, string in5, object userState)
        {
            if ((this.longsendOperationCompleted == null))
            {
                this.longsendOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlongsendOperationCompleted);
            }
            this.InvokeAsync("longsend", new object[] {in0, in1, in2, in3, in4, in5}, this.longsendOperationCompleted, userState);
        }
        
        private void OnlongsendOperationCompleted(object arg)
        {
            if ((this.longsendCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.longsendCompleted(this, new longsendCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string Readzzjrb([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in2, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in3)
        {
            object[] results = this.Invoke("Readzzjrb", new object[] {in0, in1, in2, in3});
            return ((string)(results[0]));
        }
        
        public void ReadzzjrbAsync(string in0, string in1, string in2, string in3)
        {
            this.ReadzzjrbAsync(in0, in1, in2, in3, null);
        }
        
        public void ReadzzjrbAsync(string in0, string in1, string in2, string in3, object userState)
        {
            if ((this.ReadzzjrbOperationCompleted == null))
            {
                this.ReadzzjrbOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadzzjrbOperationCompleted);
            }
            this.InvokeAsync("Readzzjrb", new object[] {in0, in1, in2, in3}, this.ReadzzjrbOperationCompleted, userState);
        }
        
        private void OnReadzzjrbOperationCompleted(object arg)
        {
            if ((this.ReadzzjrbCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadzzjrbCompleted(this, new ReadzzjrbCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string getReports([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1)
        {
            object[] results = this.Invoke("getReports", new object[] {in0, in1});
            return ((string)(results[0]));
        }
        
        public void getReportsAsync(string in0, string in1)
        {
            this.getReportsAsync(in0, in1, null);
        }
        
        public void getReportsAsync(string in0, string in1, object userState)
        {
            if ((this.getReportsOperationCompleted == null))
            {
                this.getReportsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetReportsOperationCompleted);
            }
            this.InvokeAsync("getReports", new object[] {in0, in1}, this.getReportsOperationCompleted, userState);
        }
        
        private void OngetReportsOperationCompleted(object arg)
        {
            if ((this.getReportsCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getReportsCompleted(this, new getReportsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string ReadDLSzzjrb([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in2, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in3)
        {
            object[] results = this.Invoke("ReadDLSzzjrb", new object[] {in0, in1, in2, in3});
            return ((string)(results[0]));
        }
        
        public void ReadDLSzzjrbAsync(string in0, string in1, string in2, string in3)
        {
            this.ReadDLSzzjrbAsync(in0, in1, in2, in3, null);
        }
        
        public void ReadDLSzzjrbAsync(string in0, string in1, string in2, string in3, object userState)
        {
            if ((this.ReadDLSzzjrbOperationCompleted == null))
            {
                this.ReadDLSzzjrbOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadDLSzzjrbOperationCompleted);
            }
            this.InvokeAsync("ReadDLSzzjrb", new object[] {in0, in1, in2, in3}, this.ReadDLSzzjrbOperationCompleted, userState);
        }
        
        private void OnReadDLSzzjrbOperationCompleted(object arg)
        {
            if ((this.ReadDLSzzjrbCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReadDLSzzjrbCompleted(this, new ReadDLSzzjrbCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string deleteUserReg([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in2)
        {
            object[] results = this.Invoke("deleteUserReg", new object[] {in0, in1, in2});
            return ((string)(results[0]));
        }
        
        public void deleteUserRegAsync(string in0, string in1, string in2)
        {
            this.deleteUserRegAsync(in0, in1, in2, null);
        }
        
        public void deleteUserRegAsync(string in0, string in1, string in2, object userState)
        {
            if ((this.deleteUserRegOperationCompleted == null))
            {
                this.deleteUserRegOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteUserRegOperationCompleted);
            }
            this.InvokeAsync("deleteUserReg", new object[] {in0, in1, in2}, this.deleteUserRegOperationCompleted, userState);
        }
        
        private void OndeleteUserRegOperationCompleted(object arg)
        {
            if ((this.deleteUserRegCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteUserRegCompleted(this, new deleteUserRegCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string readpass([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1)
        {
            object[] results = this.Invoke("readpass", new object[] {in0, in1});
            return ((string)(results[0]));
        }
        
        public void readpassAsync(string in0, string in1)
        {
            this.readpassAsync(in0, in1, null);
        }
        
        public void readpassAsync(string in0, string in1, object userState)
        {
            if ((this.readpassOperationCompleted == null))
            {
                this.readpassOperationCompleted = new System.Threading.SendOrPostCallback(this.OnreadpassOperationCompleted);
            }
            this.InvokeAsync("readpass", new object[] {in0, in1}, this.readpassOperationCompleted, userState);
        }
        
        private void OnreadpassOperationCompleted(object arg)
        {
            if ((this.readpassCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.readpassCompleted(this, new readpassCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string Masssend1([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in2, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in3, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in4, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in5, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in6, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in7)
        {
            object[] results = this.Invoke("Masssend1", new object[] {in0, in1, in2, in3, in4, in5, in6, in7});
            return ((string)(results[0]));
        }
        
        public void Masssend1Async(string in0, string in1, string in2, string in3, string in4, string in5, string in6, string in7)
        {
            this.Masssend1Async(in0, in1, in2, in3, in4, in5, in6, in7, null);
        }
        
        public void Masssend1Async(string in0, string in1, string in2, string in3, string in4, string in5, string in6, string in7, object userState)
        {
            if ((this.Masssend1OperationCompleted == null))
            {
                this.Masssend1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnMasssend1OperationCompleted);
            }
            this.InvokeAsync("Masssend1", new object[] {in0, in1, in2, in3, in4, in5, in6, in7}, this.Masssend1OperationCompleted, userState);
        }
        
        private void OnMasssend1OperationCompleted(object arg)
        {
            if ((this.Masssend1Completed != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Masssend1Completed(this, new Masssend1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string getuserxx([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1)
        {
            object[] results = this.Invoke("getuserxx", new object[] {in0, in1});
            return ((string)(results[0]));
        }
        
        public void getuserxxAsync(string in0, string in1)
        {
            this.getuserxxAsync(in0, in1, null);
        }
        
        public void getuserxxAsync(string in0, string in1, object userState)
        {
            if ((this.getuserxxOperationCompleted == null))
            {
                this.getuserxxOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetuserxxOperationCompleted);
            }
            this.InvokeAsync("getuserxx", new object[] {in0, in1}, this.getuserxxOperationCompleted, userState);
        }
        
        private void OngetuserxxOperationCompleted(object arg)
        {
            if ((this.getuserxxCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getuserxxCompleted(this, new getuserxxCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string readglc([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0)
        {
            object[] results = this.Invoke("readglc", new object[] {in0});
            return ((string)(results[0]));
        }
        
        public void readglcAsync(string in0)
        {
            this.readglcAsync(in0, null);
        }
        
        public void readglcAsync(string in0, object userState)
        {
            if ((this.readglcOperationCompleted == null))
            {
                this.readglcOperationCompleted = new System.Threading.SendOrPostCallback(this.OnreadglcOperationCompleted);
            }
            this.InvokeAsync("readglc", new object[] {in0}, this.readglcOperationCompleted, userState);
        }
        
        private void OnreadglcOperationCompleted(object arg)
        {
            if ((this.readglcCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.readglcCompleted(this, new readglcCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string operzzjrb([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in2, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in3, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in4, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in5)
        {
            object[] results = this.Invoke("operzzjrb", new object[] {in0, in1, in2, in3, in4, in5});
            return ((string)(results[0]));
        }
        
        public void operzzjrbAsync(string in0, string in1, string in2, string in3, string in4, string in5)
        {
            this.operzzjrbAsync(in0, in1, in2, in3, in4, in5, null);
        }
        
        public void operzzjrbAsync(string in0, string in1, string in2, string in3, string in4, string in5, object userState)
        {
            if ((this.operzzjrbOperationCompleted == null))
            {
                this.operzzjrbOperationCompleted = new System.Threading.SendOrPostCallback(this.OnoperzzjrbOperationCompleted);
            }
            this.InvokeAsync("operzzjrb", new object[] {in0, in1, in2, in3, in4, in5}, this.operzzjrbOperationCompleted, userState);
        }
        
        private void OnoperzzjrbOperationCompleted(object arg)
        {
            if ((this.operzzjrbCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.operzzjrbCompleted(this, new operzzjrbCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string MasssendList([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0)
        {
            object[] results = this.Invoke("MasssendList", new object[] {in0});
            return ((string)(results[0]));
        }
        
        public void MasssendListAsync(string in0)
        {
            this.MasssendListAsync(in0, null);
        }
        
        public void MasssendListAsync(string in0, object userState)
        {
            if ((this.MasssendListOperationCompleted == null))
            {
                this.MasssendListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMasssendListOperationCompleted);
            }
            this.InvokeAsync("MasssendList", new object[] {in0}, this.MasssendListOperationCompleted, userState);
        }
        
        private void OnMasssendListOperationCompleted(object arg)
        {
            if ((this.MasssendListCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MasssendListCompleted(this, new MasssendListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, RequestNamespace="http://webservice.www.smsweb.com", ResponseNamespace="http://webservice.www.smsweb.com", ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("out", IsNullable=true)]
        public string recoveryUserReg([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in0, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in1, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string in2)
        {
            object[] results = this.Invoke("recoveryUserReg", new object[] {in0, in1, in2});
            return ((string)(results[0]));
        }
        
        public void recoveryUserRegAsync(string in0, string in1, string in2)
        {
            this.recoveryUserRegAsync(in0, in1, in2, null);
        }
        
        public void recoveryUserRegAsync(string in0, string in1, string in2, object userState)
        {
            if ((this.recoveryUserRegOperationCompleted == null))
            {
                this.recoveryUserRegOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrecoveryUserRegOperationCompleted);
            }
            this.InvokeAsync("recoveryUserReg", new object[] {in0, in1, in2}, this.recoveryUserRegOperationCompleted, userState);
        }
        
        private void OnrecoveryUserRegOperationCompleted(object arg)
        {
            if ((this.recoveryUserRegCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.recoveryUserRegCompleted(this, new recoveryUserRegCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState)
        {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url)
        {
            if (((url == null)
                        || (url == string.Empty)))
            {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024)
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0)))
            {
                return true;
            }
            return false;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void Masssend70CompletedEventHandler(object sender, Masssend70CompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class Masssend70CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal Masssend70CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetagentxxCompletedEventHandler(object sender, GetagentxxCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class GetagentxxCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetagentxxCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void getverCompletedEventHandler(object sender, getverCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class getverCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal getverCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void gemyxxCompletedEventHandler(object sender, gemyxxCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class gemyxxCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal gemyxxCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void configReportCompletedEventHandler(object sender, configReportCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class configReportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal configReportCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetfeeCompletedEventHandler(object sender, GetfeeCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class GetfeeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetfeeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MasssendCompletedEventHandler(object sender, MasssendCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class MasssendCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal MasssendCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void readxmlSmsCompletedEventHandler(object sender, readxmlSmsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class readxmlSmsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal readxmlSmsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void gsend8CompletedEventHandler(object sender, gsend8CompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class gsend8CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal gsend8CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void upmyxxCompletedEventHandler(object sender, upmyxxCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class upmyxxCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal upmyxxCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void readxmlSmsNeedConfigCompletedEventHandler(object sender, readxmlSmsNeedConfigCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class readxmlSmsNeedConfigCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal readxmlSmsNeedConfigCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void userregCompletedEventHandler(object sender, userregCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class userregCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal userregCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void configUpSmsCompletedEventHandler(object sender, configUpSmsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class configUpSmsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal configUpSmsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void ReadSmsCompletedEventHandler(object sender, ReadSmsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class ReadSmsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal ReadSmsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void ChangepassCompletedEventHandler(object sender, ChangepassCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class ChangepassCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal ChangepassCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void getAgentFeeCompletedEventHandler(object sender, getAgentFeeCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class getAgentFeeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal getAgentFeeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void longsendCompletedEventHandler(object sender, longsendCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class longsendCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal longsendCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void ReadzzjrbCompletedEventHandler(object sender, ReadzzjrbCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class ReadzzjrbCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal ReadzzjrbCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void getReportsCompletedEventHandler(object sender, getReportsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class getReportsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal getReportsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void ReadDLSzzjrbCompletedEventHandler(object sender, ReadDLSzzjrbCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class ReadDLSzzjrbCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal ReadDLSzzjrbCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void deleteUserRegCompletedEventHandler(object sender, deleteUserRegCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class deleteUserRegCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal deleteUserRegCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void readpassCompletedEventHandler(object sender, readpassCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class readpassCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal readpassCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void Masssend1CompletedEventHandler(object sender, Masssend1CompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class Masssend1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal Masssend1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void getuserxxCompletedEventHandler(object sender, getuserxxCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class getuserxxCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal getuserxxCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void readglcCompletedEventHandler(object sender, readglcCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class readglcCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal readglcCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void operzzjrbCompletedEventHandler(object sender, operzzjrbCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class operzzjrbCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal operzzjrbCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void MasssendListCompletedEventHandler(object sender, MasssendListCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class MasssendListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal MasssendListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void recoveryUserRegCompletedEventHandler(object sender, recoveryUserRegCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public partial class recoveryUserRegCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        private object[] results;

        internal recoveryUserRegCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
