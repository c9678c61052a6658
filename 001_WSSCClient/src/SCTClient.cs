/*
 * Times repeated signed and encrypted echo calls to a web service. A security context token is
 * first obtained from a token service, using client and server X.509 certificates found in the
 * local machine's personal store. Ten batches of 50 SecureEcho calls follow. Each call uses a
 * fresh proxy and a new derived key token built from that one context token. Each batch's elapsed
 * milliseconds and their sum are printed, and the program then waits for Enter.
 */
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
           		 X509CertificateStore.LocalMachineStore(X509CertificateStore.MyStore);
			// The store must be opened before searching it; certificates are matched by a
			// substring of their subject name.
			store.OpenRead();    
            X509CertificateCollection clientCerts = store.FindCertificateBySubjectString("IXWSSCClient");
			// If no certificate matches, indexing the empty collection throws before any request
			// is sent.
			X509SecurityToken clientToken = new X509SecurityToken(clientCerts[0]);
            X509CertificateCollection serverCerts = store.FindCertificateBySubjectString("WSSCServer");
			X509SecurityToken serverToken = new X509SecurityToken(serverCerts[0]);

			// The context token is issued once, outside the timed loops, so the printed durations
			// cover only the echo calls.
			SecurityContextToken scToken = 
						stsClient.IssueSecurityContextTokenAuthenticated(clientToken,
																		  serverToken);

			int total_ms = 0;

			for (int i = 0; i < 10; i++)
			{
				DateTime start = DateTime.Now;

				for (int j = 0; j < 50; j++)
				{
					// A new proxy per call gives each request its own SOAP context, so the token
					// and elements added below apply to this request alone.
					SCTServiceWse wsscClient = new SCTServiceWse();

					SoapContext reqContext = wsscClient.RequestSoapContext;
			
					DerivedKeyToken dkToken  = new DerivedKeyToken(scToken);
					reqContext.Security.Tokens.Add(dkToken);

					// Signing and encryption both use the key derived for this request.
					reqContext.Security.Elements.Add(new MessageSignature(dkToken));
					reqContext.Security.Elements.Add(new EncryptedData(dkToken));

					string input = "0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789";
					wsscClient.SecureEcho(input);
				}

				DateTime end = DateTime.Now;
				TimeSpan duration = end - start;
			    // The cast truncates, e.g. 1234.7 ms becomes 1234. The total therefore sums ten
			    // truncated batch times covering 500 calls.
			    int ms = (int)duration.TotalMilliseconds;
				Console.WriteLine("Duration: " + ms + " ms");
				total_ms = total_ms + ms;

			}

			Console.WriteLine("Total Duration: " + total_ms  + " ms");
			Console.ReadLine();
		}
	}
}
