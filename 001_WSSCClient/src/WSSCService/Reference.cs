/*
 * Two generated SOAP client proxies for the same SecureEcho operation at the same endpoint.
 * SCTServiceWse derives from the WSE WebServicesClientProtocol, whose RequestSoapContext lets
 * callers attach security tokens and signature or encryption elements to each request; the timing
 * client uses this one. SCTService derives from plain SoapHttpClientProtocol and sends unsecured
 * messages. Each proxy offers a blocking call and a Begin/End asynchronous pair. Every method
 * wraps its one string argument in an object array and returns the first element of the results
 * cast to string.
 */
namespace WSSCClient.WSSCService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SCTServiceSoap", Namespace="http://tempuri.org/")]
    public class SCTServiceWse : Microsoft.Web.Services2.WebServicesClientProtocol {
        
        /// <remarks/>
        public SCTServiceWse() {
            // This is only the default endpoint; a caller may assign Url before invoking.
            this.Url = "http://localhost/WSSCService/SCTService.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SecureEcho", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SecureEcho(string input) {
            // Invoke locates the SOAP action and namespaces through the attribute on the calling
            // method, so the name passed must match this method's name.
            object[] results = this.Invoke("SecureEcho", new object[] {
                        input});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSecureEcho(string input, System.AsyncCallback callback, object asyncState) {
            // Returns at once; the callback runs when the response arrives, and asyncState is
            // handed back unchanged through the IAsyncResult.
            return this.BeginInvoke("SecureEcho", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndSecureEcho(System.IAsyncResult asyncResult) {
            // Pass the IAsyncResult from BeginSecureEcho; EndInvoke waits for completion and
            // throws any SOAP fault before results are read.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SCTServiceSoap", Namespace="http://tempuri.org/")]
    public class SCTService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public SCTService() {
            // Same default endpoint as the secured proxy, but messages from this class carry no
            // WS-Security header.
            this.Url = "http://localhost/WSSCService/SCTService.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SecureEcho", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SecureEcho(string input) {
            object[] results = this.Invoke("SecureEcho", new object[] {
                        input});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSecureEcho(string input, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SecureEcho", new object[] {
                        input}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndSecureEcho(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}
