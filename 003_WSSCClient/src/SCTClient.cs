/*
 * Measures how long WS-Security messages secured by a shared security context take to send. Main
 * first obtains a security context token from the issuing service, authenticating with client and
 * server X509 certificates from the local machine's personal store. It then runs ten timed batches
 * of one hundred SecureEcho calls. Each call derives a key from that context and uses it to sign
 * and encrypt the request. Each batch's wall-clock duration is printed, followed by the total and
 * the per-batch average.
 */
using System;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Microsoft.Web.Services2;
using Microsoft.Web.Services2.Security;
using Microsoft.Web.Services2.Security.Tokens;

using Microsoft.Web.Services2.Security.X509;


namespace WSSCClient {
	public class SCTClient {
		[STAThread]
		static void Main(string[] args) {
			SecurityContextTokenServiceClient sct = new
			   SecurityContextTokenServiceClient(new Uri("http://localhost/WSSCService/SCTService.asmx"));

			X509CertificateStore store = X509CertificateStore.LocalMachineStore(
				X509CertificateStore.MyStore);
			// The store must be opened before the certificate lookups below can search it.
			store.OpenRead();

			// create client Token
			X509CertificateCollection clientCert = store.FindCertificateBySubjectString("IXWSSCClient");
			// Taking element 0 uses the first subject match; an empty collection makes this index
			// fail.
			X509SecurityToken clientToken = new X509SecurityToken(clientCert[0]);

			// create server Token
			X509CertificateCollection serverCert = store.FindCertificateBySubjectString("WSSCServer");
			X509SecurityToken serverToken = new X509SecurityToken(serverCert[0]);

			// Issue security context token
			SecurityContextToken sc = sct.IssueSecurityContextTokenAuthenticated(clientToken, serverToken);

			double total = 0;
			for (int j = 0; j < 10; j++) 
			{
				DateTime start = DateTime.Now;
				for(int i=0;i<100;i++)
				{
					// A new proxy per call gives each request a fresh RequestSoapContext, so
					// tokens and elements never pile up from earlier calls.
					WSSCClient.WSSCService.SCTServiceWse service
						= new WSSCClient.WSSCService.SCTServiceWse();

					SoapContext req_cxt = service.RequestSoapContext;
					// Every message gets its own key derived from the same context token, so the
					// handshake above runs only once.
					DerivedKeyToken k = new
						DerivedKeyToken(sc);
					req_cxt.Security.Tokens.Add(k);
					req_cxt.Security.Elements.Add(new
						MessageSignature(k));
					req_cxt.Security.Elements.Add(new EncryptedData
						(k));
					// The echoed reply is discarded; only the round-trip time matters.
					service.SecureEcho(data);
				}
				DateTime end = DateTime.Now;
				TimeSpan duration = end-start;
				double ms = duration.TotalMilliseconds;
				// Duration parts are joined without zero padding, for example 0:0:2:5 for 2.005
				// seconds.
				Console.WriteLine("Duration: "+duration.Hours+":"+duration.Minutes+":"+duration.Seconds
					+":"+duration.Milliseconds+" Ticks: "+duration.Ticks+" for String of size "+data.Length);
				total += ms;
			}
			Console.WriteLine();
			Console.WriteLine("Total Duration: "+total+" ms");
			// The divisor 10 must match the outer loop count, or the average is wrong.
			Console.WriteLine("Average Duration: "+(total/10)+" ms per 100 msgs");
			Console.ReadLine();
		}

		private static string data = "0123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789";
	}
}
