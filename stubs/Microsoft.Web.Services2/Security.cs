// Stand-in for Microsoft.Web.Services2 (WSE 2.0), which no registry serves: tokens, signatures and
// encryptions are marks in the wsse:Security header; nothing is signed or encrypted.
using System.Collections;
using System.Collections.Generic;
using System.Web.Services.Protocols;
using System.Xml;
using Microsoft.Web.Services2.Security.Tokens;

namespace Microsoft.Web.Services2.Security
{
	public class Security
	{
		internal const string Namespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";

		public List<SecurityToken> Tokens { get; } = new List<SecurityToken>();

		public List<ISecurityElement> Elements { get; } = new List<ISecurityElement>();

		// Each token is a mark with its Id and value; each element names the Id of its token.
		internal SoapUnknownHeader GetHeader()
		{
			XmlElement security = new XmlDocument().CreateElement("wsse", "Security", Namespace);
			// Each token here becomes an element named after its class with its value as text,
			// where WSE writes an X509 token as a wsse:BinarySecurityToken.
			foreach (SecurityToken token in Tokens)
				Mark(security, token.GetType().Name, "Id", token.Id).InnerText = token.Value;
			foreach (ISecurityElement element in Elements)
			{
				MessageSignature signature = element as MessageSignature;
				SecurityToken token = signature != null ? signature.SigningToken : ((EncryptedData)element).SecurityToken;
				// Both marks are wsse elements with a Token attribute, where WSE writes a
				// ds:Signature from the XML Signature namespace and puts xenc:EncryptedData in
				// place of the Body's content.
				Mark(security, signature != null ? "Signature" : "EncryptedData", "Token", token.Id);
			}
			SoapUnknownHeader header = new SoapUnknownHeader();
			header.Element = security;
			return header;
		}

		static XmlElement Mark(XmlElement security, string name, string attribute, string value)
		{
			XmlElement mark = security.OwnerDocument.CreateElement("wsse", name, Namespace);
			mark.SetAttribute(attribute, value);
			return (XmlElement)security.AppendChild(mark);
		}

		internal void Load(XmlElement security, XmlElement body)
		{
			Hashtable tokens = new Hashtable();
			foreach (XmlElement mark in security.SelectNodes("*"))
			{
				SecurityToken token = (SecurityToken)tokens[mark.GetAttribute("Token")];
				if (mark.LocalName == "Signature")
					Elements.Add(new MessageSignature(token));
				else if (mark.LocalName == "EncryptedData")
					Elements.Add(new EncryptedData(token) { TargetElement = body });
				else
				{
					token = SecurityToken.FromXml(mark);
					tokens[token.Id] = token;
					Tokens.Add(token);
				}
			}
		}
	}

	public interface ISecurityElement
	{
	}

	public class MessageSignature : ISecurityElement
	{
		public MessageSignature(SecurityToken token)
		{
			SigningToken = token;
		}

		public SecurityToken SigningToken { get; }
	}

	public class EncryptedData : ISecurityElement
	{
		public EncryptedData(SecurityToken token)
		{
			SecurityToken = token;
		}

		public SecurityToken SecurityToken { get; }

		// The SOAP Body that this encryption stands for.
		public XmlElement TargetElement { get; internal set; }
	}

	public class SecurityFault : SoapException
	{
		public static readonly XmlQualifiedName InvalidSecurityTokenCode = new XmlQualifiedName("InvalidSecurityToken", Security.Namespace);

		public static readonly XmlQualifiedName InvalidSecurityCode = new XmlQualifiedName("InvalidSecurity", Security.Namespace);

		public SecurityFault(string message, XmlQualifiedName code) : base(message, code)
		{
		}
	}
}
