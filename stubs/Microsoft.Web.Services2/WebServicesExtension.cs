// Stand-in for Microsoft.Web.Services2 (WSE 2.0), which no registry serves: the service side, registered in
// a service's web.config. It reads and writes the marks of Security.cs; nothing is verified or decrypted.
using System;
using System.IO;
using System.Web;
using System.Web.Services.Protocols;
using System.Xml;
using Microsoft.Web.Services2.Security.Tokens;

namespace Microsoft.Web.Services2
{
	// Fills RequestSoapContext.Current from the request's Security header, and writes
	// ResponseSoapContext.Current's Security into the response's header.
	public class WebServicesExtension : SoapExtension
	{
		public override object GetInitializer(Type serviceType)
		{
			return null;
		}

		public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute)
		{
			return null;
		}

		public override void Initialize(object initializer)
		{
		}

		public override void ProcessMessage(SoapMessage message)
		{
			if (message.Stage == SoapMessageStage.AfterDeserialize)
			{
				Stream input = HttpContext.Current.Request.InputStream;
				input.Position = 0;
				XmlDocument envelope = new XmlDocument();
				envelope.Load(input);
				XmlElement security = (XmlElement)envelope.GetElementsByTagName("Security", Security.Security.Namespace)[0];
				if (security != null)
					RequestSoapContext.Current.Security.Load(security, (XmlElement)envelope.GetElementsByTagName("Body", SoapEnvelope.Namespace)[0]);
			}
			else if (message.Stage == SoapMessageStage.BeforeSerialize)
				message.Headers.Add(ResponseSoapContext.Current.Security.GetHeader());
		}
	}

	// Answers SecurityContextTokenServiceClient at the service's own URL with a new context.
	public class SecurityContextTokenIssuer : IHttpModule
	{
		public void Init(HttpApplication application)
		{
			application.BeginRequest += Issue;
		}

		public void Dispose()
		{
		}

		static void Issue(object sender, EventArgs e)
		{
			HttpContext context = ((HttpApplication)sender).Context;
			if (context.Request.Headers["SOAPAction"] != SecurityContextTokenServiceClient.IssueAction)
				return;
			string identifier = "uuid:" + Guid.NewGuid();
			SecurityContextToken.Issued[identifier] = true;
			context.Response.ContentType = "text/xml";
			context.Response.Write(SoapEnvelope.Format("", "<RequestSecurityTokenResponse xmlns='http://schemas.xmlsoap.org/ws/2004/04/trust'>"
				+ "<SecurityContextToken xmlns='http://schemas.xmlsoap.org/ws/2004/04/sc'>" + identifier + "</SecurityContextToken></RequestSecurityTokenResponse>"));
			context.ApplicationInstance.CompleteRequest();
		}
	}
}
