using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Xml;
using Microsoft.Web.Services2;
using Microsoft.Web.Services2.Security;
using Microsoft.Web.Services2.Security.Tokens;

namespace WSSCService
{
	public class SCTService : System.Web.Services.WebService
	{
		public SCTService()
		{
			//CODEGEN: This call is required by the ASP.NET Web Services Designer
			InitializeComponent();
		}

		#region Component Designer generated code
		
		//Required by the Web Services Designer 
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);		
		}
		#endregion		

        [WebMethod]
        public string SecureEcho(string input)
        {
			SoapContext requestContext = RequestSoapContext.Current;

			// check Security header, and throw appropriate errors if an invalid/no header is recieved
			int numDerivedKeyTokens = 0;

			foreach (SecurityToken token in requestContext.Security.Tokens)
			{
				if (token is DerivedKeyToken)
				{
					numDerivedKeyTokens++;
				}
			}
			
			if (numDerivedKeyTokens != 1)
			{
				//we are expecting a DK token, since we are using WS-SC, which uses DK tokens to secure
				throw new SecurityFault("An invalid security token was provided", 
					SecurityFault.InvalidSecurityTokenCode);
			}

			//extract the DK token, which is what we will use
			DerivedKeyToken signToken = null ;
			DerivedKeyToken encToken = null;
			
			foreach (ISecurityElement element in requestContext.Security.Elements) 
			{
				// look for a signed element then extract the signing token
				if (element is MessageSignature) 
				{
					MessageSignature ms = element as MessageSignature;
					signToken = (DerivedKeyToken)ms.SigningToken;
				}

				// check encrypted elements, look for body's encrypting token
				if (element is EncryptedData) 
				{
					EncryptedData ed = element as EncryptedData;

					XmlElement targetElement = ed.TargetElement;
					if (SoapEnvelope.IsSoapBody(targetElement)) 
						encToken = (DerivedKeyToken)ed.SecurityToken;	// store the encrypting token
				}
			}

			// check the signing/encrypting tokens are valid: if Body isn't encrypted/return body isn't encrypted
			if (signToken == null || encToken == null)
				throw new SecurityFault ("An error was discovered processing the <Security> header", 
					SecurityFault.InvalidSecurityCode);


			// create newly derived-key token, and add to the SOAP response header
			DerivedKeyToken newToken = new DerivedKeyToken (signToken.Root as IDerivableToken);
			SoapContext responseContext = ResponseSoapContext.Current;
        
			responseContext.Security.Tokens.Add(newToken);

			// add a signature to the header
			responseContext.Security.Elements.Add(new MessageSignature(newToken));
			responseContext.Security.Elements.Add(new EncryptedData(newToken));
            
			return "Received: " + input;
        }
	}
}
