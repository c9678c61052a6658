/*
 * Two client proxies for the same SecureEcho SOAP operation at a local endpoint. SecureServiceWse
 * derives from the WSE client protocol, which exposes the RequestSoapContext that callers fill
 * with security tokens and elements before invoking. SecureService derives from the plain SOAP
 * HTTP protocol and has no such context. Both offer a blocking call and a Begin/End pair, and each
 * unwraps the echoed string from the first result slot.
 */
namespace WSSClient.WSSService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    using Microsoft.Web.Services2;

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="SecureServiceSoap", Namespace="http://tempuri.org/")]
public class SecureServiceWse : Microsoft.Web.Services2.WebServicesClientProtocol {
    
    /// <summary>
    /// Default endpoint; callers may reassign Url before invoking.
    /// </summary>
    public SecureServiceWse() {
        this.Url = "http://localhost/WSSService/SecureService.asmx";
    }
    

/// <summary>
/// Document/literal wrapped binding: the input goes inside a SecureEcho element in the tempuri.org
/// namespace, and the attribute's first argument is the SOAPAction.
/// </summary>
[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SecureEcho", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string SecureEcho(string input) {
        // Invoke finds this method's attributes by the name given, sends the request and returns
        // the response's values; slot 0 holds the echoed string.
        object[] results = this.Invoke("SecureEcho", new object[] {
                    input});
        return ((string)(results[0]));
    }
    
    /// <summary>
    /// Returns at once; pass the result to EndSecureEcho, which waits until the response arrives.
    /// </summary>
    public System.IAsyncResult BeginSecureEcho(string input, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("SecureEcho", new object[] {
                    input}, callback, asyncState);
    }
    
    public string EndSecureEcho(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="SecureServiceSoap", Namespace="http://tempuri.org/")]
public class SecureService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    public SecureService() {
        this.Url = "http://localhost/WSSService/SecureService.asmx";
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
