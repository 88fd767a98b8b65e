namespace SelbeDor.ToucanWebServices
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Threading;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;

    /// <summary>
    /// SOAP client for the machine address service. Synchronous calls block and throw on faults;
    /// each Async variant reports through its Completed event instead.
    /// </summary>
    [DebuggerStepThrough, DesignerCategory("code"), GeneratedCode("System.Web.Services", "2.0.50727.42"), WebServiceBinding(Name="ToucanDNSSoap", Namespace="http://tempuri.org/")]
    public class ToucanDNS : SoapHttpClientProtocol
    {
        private SendOrPostCallback CreateNewMachineOperationCompleted;
        private SendOrPostCallback DeleteMachineOperationCompleted;
        private SendOrPostCallback GetIpOperationCompleted;
        private SendOrPostCallback SetIpOperationCompleted;
        private bool useDefaultCredentialsSetExplicitly;

        public event CreateNewMachineCompletedEventHandler CreateNewMachineCompleted;

        public event DeleteMachineCompletedEventHandler DeleteMachineCompleted;

        public event GetIpCompletedEventHandler GetIpCompleted;

        public event SetIpCompletedEventHandler SetIpCompleted;

        public ToucanDNS()
        {
            this.Url = "http://dns.example/DnsWebService/Dns.asmx";
            // Default credentials are switched on only for a localhost endpoint on port 1024 or
            // above. Any other address counts as an explicit choice, so the Url setter never
            // touches credentials later.
            if (this.IsLocalFileSystemWebService(this.Url))
            {
                this.UseDefaultCredentials = true;
                // Left unmarked so that a later switch to a non-local Url turns default
                // credentials back off.
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else
            {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public void CancelAsync(object userState)
        {
            // Cancels the pending call started with this userState; its Completed event then
            // reports Cancelled.
            base.CancelAsync(userState);
        }

        [SoapDocumentMethod("http://tempuri.org/CreateNewMachine", Use=SoapBindingUse.Literal, RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", ParameterStyle=SoapParameterStyle.Wrapped)]
        public string CreateNewMachine(string adminToken, string machineName)
        {
            // Element 0 is the return value of the wrapped response.
            return (string) base.Invoke("CreateNewMachine", new object[] { adminToken, machineName })[0];
        }

        public void CreateNewMachineAsync(string adminToken, string machineName)
        {
            this.CreateNewMachineAsync(adminToken, machineName, null);
        }

        public void CreateNewMachineAsync(string adminToken, string machineName, object userState)
        {
            // The callback is made once per client and reused by later calls of this operation.
            if (this.CreateNewMachineOperationCompleted == null)
            {
                this.CreateNewMachineOperationCompleted = new SendOrPostCallback(this.OnCreateNewMachineOperationCompleted);
            }
            // userState comes back in the event args and is the key CancelAsync matches.
            base.InvokeAsync("CreateNewMachine", new object[] { adminToken, machineName }, this.CreateNewMachineOperationCompleted, userState);
        }

        [SoapDocumentMethod("http://tempuri.org/DeleteMachine", Use=SoapBindingUse.Literal, RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool DeleteMachine(string adminToken, string machineName)
        {
            return (bool) base.Invoke("DeleteMachine", new object[] { adminToken, machineName })[0];
        }

        public void DeleteMachineAsync(string adminToken, string machineName)
        {
            this.DeleteMachineAsync(adminToken, machineName, null);
        }

        public void DeleteMachineAsync(string adminToken, string machineName, object userState)
        {
            if (this.DeleteMachineOperationCompleted == null)
            {
                this.DeleteMachineOperationCompleted = new SendOrPostCallback(this.OnDeleteMachineOperationCompleted);
            }
            base.InvokeAsync("DeleteMachine", new object[] { adminToken, machineName }, this.DeleteMachineOperationCompleted, userState);
        }

        [SoapDocumentMethod("http://tempuri.org/GetIp", Use=SoapBindingUse.Literal, RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", ParameterStyle=SoapParameterStyle.Wrapped)]
        public string GetIp(string machineName)
        {
            return (string) base.Invoke("GetIp", new object[] { machineName })[0];
        }

        public void GetIpAsync(string machineName)
        {
            this.GetIpAsync(machineName, null);
        }

        public void GetIpAsync(string machineName, object userState)
        {
            if (this.GetIpOperationCompleted == null)
            {
                this.GetIpOperationCompleted = new SendOrPostCallback(this.OnGetIpOperationCompleted);
            }
            base.InvokeAsync("GetIp", new object[] { machineName }, this.GetIpOperationCompleted, userState);
        }

        private bool IsLocalFileSystemWebService(string url)
        {
            // Null, empty, relative or malformed urls count as non-local.
            if ((url == null) || (url == string.Empty))
            {
                return false;
            }
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                return false;
            }
            // The host comparison ignores case. Port 8080 on localhost gives true; the default
            // port 80 gives false.
            return (uri.Port >= 0x400) && (string.Compare(uri.Host, "localHost", StringComparison.OrdinalIgnoreCase) == 0);
        }

        private void OnCreateNewMachineOperationCompleted(object arg)
        {
            // With no subscriber, the outcome, including any error, is dropped. The framework
            // posts this through the context captured at call start, so a call made from the UI
            // thread completes there.
            if (this.CreateNewMachineCompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.CreateNewMachineCompleted(this, new CreateNewMachineCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        private void OnDeleteMachineOperationCompleted(object arg)
        {
            if (this.DeleteMachineCompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.DeleteMachineCompleted(this, new DeleteMachineCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        private void OnGetIpOperationCompleted(object arg)
        {
            if (this.GetIpCompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.GetIpCompleted(this, new GetIpCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        private void OnSetIpOperationCompleted(object arg)
        {
            if (this.SetIpCompleted != null)
            {
                InvokeCompletedEventArgs args = (InvokeCompletedEventArgs) arg;
                this.SetIpCompleted(this, new SetIpCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        [SoapDocumentMethod("http://tempuri.org/SetIp", Use=SoapBindingUse.Literal, RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", ParameterStyle=SoapParameterStyle.Wrapped)]
        public string SetIp(string opToken, string machineName)
        {
            return (string) base.Invoke("SetIp", new object[] { opToken, machineName })[0];
        }

        public void SetIpAsync(string opToken, string machineName)
        {
            this.SetIpAsync(opToken, machineName, null);
        }

        public void SetIpAsync(string opToken, string machineName, object userState)
        {
            if (this.SetIpOperationCompleted == null)
            {
                this.SetIpOperationCompleted = new SendOrPostCallback(this.OnSetIpOperationCompleted);
            }
            base.InvokeAsync("SetIp", new object[] { opToken, machineName }, this.SetIpOperationCompleted, userState);
        }

        public new string Url
        {
            get
            {
                return base.Url;
            }
            set
            {
                // Credentials are dropped only when moving from a local to a non-local url and
                // nobody set them explicitly. The check reads the old base.Url, so it must run
                // before the assignment.
                if (this.IsLocalFileSystemWebService(base.Url) && !this.useDefaultCredentialsSetExplicitly && !this.IsLocalFileSystemWebService(value))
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
                // Any explicit set, even to the current value, stops later Url changes from
                // resetting credentials.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
    }

    [DebuggerStepThrough, DesignerCategory("code"), GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class CreateNewMachineCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal CreateNewMachineCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                // Throws the call's error, wrapped, or an exception if the call was cancelled,
                // before the result is read.
                base.RaiseExceptionIfNecessary();
                return (string) this.results[0];
            }
        }
    }

    [DesignerCategory("code"), GeneratedCode("System.Web.Services", "2.0.50727.42"), DebuggerStepThrough]
    public class DeleteMachineCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal DeleteMachineCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public bool Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (bool) this.results[0];
            }
        }
    }

    [DebuggerStepThrough, DesignerCategory("code"), GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class GetIpCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetIpCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (string) this.results[0];
            }
        }
    }

    [DesignerCategory("code"), DebuggerStepThrough, GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class SetIpCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal SetIpCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return (string) this.results[0];
            }
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void CreateNewMachineCompletedEventHandler(object sender, CreateNewMachineCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void DeleteMachineCompletedEventHandler(object sender, DeleteMachineCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void GetIpCompletedEventHandler(object sender, GetIpCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void SetIpCompletedEventHandler(object sender, SetIpCompletedEventArgs e);
}
