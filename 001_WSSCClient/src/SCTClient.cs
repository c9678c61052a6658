namespace WSSCClient
{
	using System;
	using System.Web;

    using Microsoft.Web.Services2;
    using Microsoft.Web.Services2.Security;
    using Microsoft.Web.Services2.Security.Tokens;
    using Microsoft.Web.Services2.Security.X509;

    using WSSCClient.WSSCService;

	public class SCTClient
	{
        [STAThread]
		static void Main(string[] args)
		{
            SecurityContextTokenServiceClient stsClient = new SecurityContextTokenServiceClient(new Uri("http://localhost/WSSCService/SCTService.asmx"));
   
            X509CertificateStore store = 
           		 X509CertificateStore.LocalMachineStore("My");
			store.OpenRead();    
            X509CertificateCollection certs1 = store.FindCertificateBySubjectString("IXWSSCClient");
			X509SecurityToken x509SecurityToken1 = new X509SecurityToken(certs1[0]);
            X509CertificateCollection certs2 = store.FindCertificateBySubjectString("WSSCServer");
			X509SecurityToken x509SecurityToken2 = new X509SecurityToken(certs2[0]);

			SecurityContextToken scToken = 
						stsClient.IssueSecurityContextTokenAuthenticated(x509SecurityToken1,
																		  x509SecurityToken2);

			int total_ms = 0;

			for (int i = 0; i < 10; i++)
			{
				DateTime temp = DateTime.Now;

				for (int j = 0; j < 50; j++)
				{
					SCTServiceWse wsscClient = new SCTServiceWse();

					SoapContext reqContext = wsscClient.RequestSoapContext;
			
					DerivedKeyToken dkToken  = new DerivedKeyToken(scToken);
					reqContext.Security.Tokens.Add(dkToken);

					reqContext.Security.Elements.Add(new MessageSignature(dkToken));
					reqContext.Security.Elements.Add(new EncryptedData(dkToken));

					string input = "0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789";
					string output = wsscClient.SecureEcho(input);
				}

				DateTime temp1 = DateTime.Now;
				TimeSpan duration = temp1 - temp;
			    int totalms = (int)duration.TotalMilliseconds;
				Console.WriteLine("Duration: " + totalms + " ms");
				total_ms = total_ms + totalms;

			}

			Console.WriteLine("Total Duration: " + total_ms  + " ms");
			Console.ReadLine();
		}
	}
}
