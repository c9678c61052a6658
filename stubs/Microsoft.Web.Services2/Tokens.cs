// Stand-in for Microsoft.Web.Services2 (WSE 2.0), which no registry serves: a token is carried as a mark
// (an X509 token with its certificate's data, a context token with its identifier, a derived key with
// the identifier of the context that it comes from); no key is derived and nothing is signed.
using System;
using System.Collections;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace Microsoft.Web.Services2.Security.Tokens
{
	public abstract class SecurityToken
	{
		internal string Id = "SecurityToken-" + Guid.NewGuid();

		internal abstract string Value { get; }

		internal static SecurityToken FromXml(XmlElement mark)
		{
			SecurityToken token;
			if (mark.LocalName == "X509SecurityToken")
				token = new X509SecurityToken(new X509Certificate2(Convert.FromBase64String(mark.InnerText)));
			else
			{
				if (!SecurityContextToken.Issued.ContainsKey(mark.InnerText))
					throw new SecurityFault("An invalid security token was provided", SecurityFault.InvalidSecurityTokenCode);
				SecurityContextToken context = new SecurityContextToken(mark.InnerText);
				token = mark.LocalName == "DerivedKeyToken" ? new DerivedKeyToken(context) : (SecurityToken)context;
			}
			token.Id = mark.GetAttribute("Id");
			return token;
		}
	}

	public interface IDerivableToken
	{
	}

	public class SecurityContextToken : SecurityToken, IDerivableToken
	{
		// The identifiers of the contexts that this service issued.
		internal static readonly Hashtable Issued = Hashtable.Synchronized(new Hashtable());

		readonly string identifier;

		internal SecurityContextToken(string identifier)
		{
			this.identifier = identifier;
		}

		internal override string Value
		{
			get { return identifier; }
		}
	}

	public class DerivedKeyToken : SecurityToken
	{
		public DerivedKeyToken(IDerivableToken baseToken)
		{
			Root = (SecurityToken)baseToken;
		}

		public SecurityToken Root { get; }

		internal override string Value
		{
			get { return Root.Value; }
		}
	}

	public class X509SecurityToken : SecurityToken
	{
		readonly X509Certificate2 certificate;

		public X509SecurityToken(X509Certificate2 certificate)
		{
			this.certificate = certificate;
		}

		internal override string Value
		{
			get { return Convert.ToBase64String(certificate.RawData); }
		}
	}

	public class SecurityContextTokenServiceClient
	{
		internal const string IssueAction = "http://schemas.xmlsoap.org/ws/2004/04/security/trust/RST/SCT";

		readonly Uri destination;

		public SecurityContextTokenServiceClient(Uri destination)
		{
			this.destination = destination;
		}

		// Asks the issuer at the destination for a new context, with the base token's signature and the
		// request encrypted for the issuer's token as marks; the answer's Body holds the context's identifier.
		public SecurityContextToken IssueSecurityContextTokenAuthenticated(SecurityToken baseToken, SecurityToken issuerToken)
		{
			Security security = new Security();
			security.Tokens.Add(baseToken);
			security.Elements.Add(new MessageSignature(baseToken));
			security.Elements.Add(new EncryptedData(issuerToken));
			WebClient client = new WebClient();
			client.Headers["SOAPAction"] = IssueAction;
			client.Headers["Content-Type"] = "text/xml; charset=utf-8";
			XmlDocument response = new XmlDocument();
			response.LoadXml(client.UploadString(destination, SoapEnvelope.Format(security.GetHeader().Element.OuterXml,
				"<RequestSecurityToken xmlns='http://schemas.xmlsoap.org/ws/2004/04/trust'/>")));
			return new SecurityContextToken(response.DocumentElement.InnerText);
		}
	}
}
