/*
 * Times signed and encrypted SOAP echo calls. Main loads a client and a server certificate from
 * the local machine's personal store. It then runs ten timed rounds of 100 SecureEcho calls each,
 * printing each round's duration, then the total and the average per round.
 */
namespace WSSClient {
	using System;

	using Microsoft.Web.Services2.Security.X509;
	using Microsoft.Web.Services2.Security.Tokens;
	using Microsoft.Web.Services2;
	using Microsoft.Web.Services2.Security;

	public class SecureClient {
		/// <summary>
		/// Payload echoed on every call; its length is printed with each round's timing.
		/// </summary>
		static string data = "0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789";

		[STAThread]
		static void Main(string[] args) {
			X509CertificateStore store = X509CertificateStore.LocalMachineStore( X509CertificateStore.MyStore );
			store.OpenRead();
					
			// client has a cert - used to identify sender to server
			X509CertificateCollection senderCertificate = store.FindCertificateBySubjectString("IXWSSCClient");
			// Indexing [0] throws if no certificate with this subject string is in the store; the
			// same holds for the server lookup below.
			X509SecurityToken senderToken = new X509SecurityToken(senderCertificate[0]);
			
			// server has a cert - used to assure client privacy
			X509CertificateCollection recipientCertificate = store.FindCertificateBySubjectString("WSSCServer");
			X509SecurityToken recipientToken = new X509SecurityToken(recipientCertificate[0]);

			double totalDuration = 0.0;
			for(int i=0; i<10; i++)
			{
				DateTime start = DateTime.Now;
				for(int j=0; j<100; j++)
				{
					// A fresh proxy per call, so its request context holds only the token,
					// signature and encryption added below.
					WSSService.SecureServiceWse service = new WSSClient.WSSService.SecureServiceWse();
					SoapContext requestContext = service.RequestSoapContext;
					requestContext.Security.Tokens.Add(senderToken);
					requestContext.Security.Elements.Add(new MessageSignature(senderToken));			
					requestContext.Security.Elements.Add(new EncryptedData(recipientToken));
					service.SecureEcho(data);				
				}
				DateTime end = DateTime.Now;
				TimeSpan duration = end - start;
				double ms = duration.TotalMilliseconds;
				Console.WriteLine("Duration: " + duration.Hours + ":"+ duration.Minutes + ":"+ duration.Seconds + ":"+ duration.Milliseconds + " Ticks: " + duration.Ticks + " for String of size " + data.Length);
				totalDuration += ms;
			}
			Console.WriteLine();
			Console.WriteLine("Total Duration: "+totalDuration + " ms");
			// Divides by the ten rounds, so a total of 5000 ms prints 500 ms per 100 messages.
			Console.WriteLine("Average Duration: "+totalDuration/10.0 +" ms per 100 msgs");			
			Console.ReadLine();

		}
	}
}
