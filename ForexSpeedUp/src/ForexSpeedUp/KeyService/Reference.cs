/*
 * Acts as a SOAP client for a key-generation web service: GetKey sends one hardware ID string and
 * returns the single string the service sends back. GetKeyAsync sends the same request through
 * InvokeAsync, and OnGetKeyOperationCompleted wraps the outcome in GetKeyCompletedEventArgs and
 * raises GetKeyCompleted. The Url and UseDefaultCredentials overrides share one flag. Through it,
 * a proxy that turned on default credentials by itself for a localhost endpoint turns them off
 * again when pointed at a non-local address, unless the caller set credentials explicitly.
 */
namespace ForexSpeedUp.KeyService {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="KeyGenSoap", Namespace="http://tempuri.org/")]
    public partial class KeyGen : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Created on the first GetKeyAsync call and reused by every later asynchronous call.
        /// </summary>
        private System.Threading.SendOrPostCallback GetKeyOperationCompleted;
        
        /// <summary>
        /// False only when the constructor enabled default credentials by itself for a local
        /// endpoint. Any explicit set of UseDefaultCredentials, or a non-local starting URL, makes
        /// it true.
        /// </summary>
        private bool useDefaultCredentialsSetExplicitly;
        
        public KeyGen() {
            // The endpoint comes from application settings, and assigning it runs the overriding
            // Url setter below.
            this.Url = global::ForexSpeedUp.Properties.Settings.Default.Scalper_KeyGenService_KeyGen;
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
                // From now on, Url changes no longer reset credentials, because the setter above
                // requires this flag to be false.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event GetKeyCompletedEventHandler GetKeyCompleted;
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetKey", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetKey(string HardwareID) {
            object[] results = this.Invoke("GetKey", new object[] {
                        HardwareID});
            // The service returns one value, which is the first element of the results array.
            return ((string)(results[0]));
        }
        
        public void GetKeyAsync(string HardwareID) {
            this.GetKeyAsync(HardwareID, null);
        }
        
        public void GetKeyAsync(string HardwareID, object userState) {
            if ((this.GetKeyOperationCompleted == null)) {
                this.GetKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetKeyOperationCompleted);
            }
            this.InvokeAsync("GetKey", new object[] {
                        HardwareID}, this.GetKeyOperationCompleted, userState);
        }
        
        private void OnGetKeyOperationCompleted(object arg) {
            if ((this.GetKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // With no subscriber, the completed call's result and error are dropped.
                this.GetKeyCompleted(this, new GetKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetKeyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                // Throws if the call failed or was cancelled, so Result never reads results left
                // unset by a failed call.
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
