// Stand-in for Microsoft.Web.Services2 (WSE 2.0), which no registry serves: it carries the
// Security of a SoapContext as marks in the wsse:Security header, and neither signs nor encrypts.
using System.Web;
using System.Web.Services.Protocols;
using System.Xml;

namespace Microsoft.Web.Services2
{
	public class WebServicesClientProtocol : SoapHttpClientProtocol
	{
		public SoapContext RequestSoapContext { get; } = new SoapContext();

		protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
		{
			message.Headers.Add(RequestSoapContext.Security.GetHeader());
			return base.GetWriterForMessage(message, bufferSize);
		}
	}

	public class SoapContext
	{
		public Security.Security Security { get; } = new Security.Security();

		internal static SoapContext Of(string name)
		{
			HttpContext context = HttpContext.Current;
			SoapContext soapContext = context.Items[name] as SoapContext;
			if (soapContext == null)
				context.Items[name] = soapContext = new SoapContext();
			return soapContext;
		}
	}

	public sealed class RequestSoapContext
	{
		public static SoapContext Current
		{
			get { return SoapContext.Of("RequestSoapContext"); }
		}
	}

	public sealed class ResponseSoapContext
	{
		public static SoapContext Current
		{
			get { return SoapContext.Of("ResponseSoapContext"); }
		}
	}

	public class SoapEnvelope
	{
		internal const string Namespace = "http://schemas.xmlsoap.org/soap/envelope/";

		public static bool IsSoapBody(XmlElement element)
		{
			return element.LocalName == "Body" && element.NamespaceURI == Namespace;
		}

		internal static string Format(string header, string body)
		{
			return "<soap:Envelope xmlns:soap='" + Namespace + "'><soap:Header>" + header
				+ "</soap:Header><soap:Body>" + body + "</soap:Body></soap:Envelope>";
		}
	}
}
