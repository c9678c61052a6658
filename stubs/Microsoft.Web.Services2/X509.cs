// Stand-in for Microsoft.Web.Services2 (WSE 2.0), which no registry serves: hands on to the runtime's X509Store.
using System.Security.Cryptography.X509Certificates;

namespace Microsoft.Web.Services2.Security.X509
{
	public class X509CertificateStore
	{
		public const string MyStore = "My";

		readonly X509Store store;

		X509CertificateStore(X509Store store)
		{
			this.store = store;
		}

		public static X509CertificateStore LocalMachineStore(string storeName)
		{
			return new X509CertificateStore(new X509Store(storeName, StoreLocation.LocalMachine));
		}

		public bool OpenRead()
		{
			store.Open(OpenFlags.ReadOnly);
			return true;
		}

		public X509CertificateCollection FindCertificateBySubjectString(string subject)
		{
			X509CertificateCollection certificates = new X509CertificateCollection();
			certificates.AddRange(store.Certificates.Find(X509FindType.FindBySubjectName, subject, false));
			return certificates;
		}
	}

	public class X509CertificateCollection : X509Certificate2Collection
	{
	}
}
