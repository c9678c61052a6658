/*
 * Holds two client proxies for the same SecureEcho operation at the same default endpoint.
 * SCTServiceWse derives from the WSE client protocol, which gives it the RequestSoapContext that
 * Main fills with security tokens, signatures and encryption. SCTService derives from the plain
 * SOAP client and cannot carry those headers. Each proxy offers a blocking call and a Begin/End
 * asynchronous pair. All three route through the base class's Invoke, BeginInvoke or EndInvoke by
 * operation name.
 */
namespace WSSCClient.WSSCService {
    [System.Web.Services.WebServiceBindingAttribute(Name="SCTServiceSoap", Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SCTServiceWse : Microsoft.Web.Services2.WebServicesClientProtocol {
        
        public SCTServiceWse() {
            // Callers may overwrite Url after construction to target another host.
            this.Url = "http://localhost/WSSCService/SCTService.asmx";
        }
        
        /// <summary>
        /// The document/literal wrapped style puts the input string inside an element named for the
        /// operation, using the action and namespaces given here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SecureEcho", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SecureEcho(string input) {
            // The name passed to Invoke must match this method's name, because the base class
            // finds the SOAP metadata by it.
            object[] results = this.Invoke("SecureEcho", new object[] {
                        input});
            // Element 0 of the results holds the return value; out parameters would follow it.
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginSecureEcho(string input, System.AsyncCallback callback, object asyncState) {
            // Returns at once; callback runs when the reply arrives and must pass the result to
            // EndSecureEcho.
            return this.BeginInvoke("SecureEcho", new object[] {
                        input}, callback, asyncState);
        }
        
        public string EndSecureEcho(System.IAsyncResult asyncResult) {
            // Waits for the call started by BeginSecureEcho if it has not finished, and rethrows
            // any fault it raised.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
    
    [System.Web.Services.WebServiceBindingAttribute(Name="SCTServiceSoap", Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SCTService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public SCTService() {
            this.Url = "http://localhost/WSSCService/SCTService.asmx";
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SecureEcho", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SecureEcho(string input) {
            object[] results = this.Invoke("SecureEcho", new object[] {
                        input});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginSecureEcho(string input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SecureEcho", new object[] {
                        input}, callback, asyncState);
        }
        
        public string EndSecureEcho(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}
