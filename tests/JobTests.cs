// The jobs of Security, run against the services on http://localhost/ (services.sh start)
// with the certificates of stubs/make-certificates.sh.
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.Services.Protocols;
using Microsoft.Web.Services2.Security;
using Microsoft.Web.Services2.Security.Tokens;
using Microsoft.Web.Services2.Security.X509;
using WSSCClient.WSSCService;
using Xunit;

public class JobTests
{
	// Runs a client program as its users do, with stdin closed, and returns what it printed.
	static string Run(string part)
	{
		// The program is looked up four directories above the test's base directory, under its
		// part folder, as part/bin/Debug/net48/part.exe, and is started through mono with the path
		// quoted so spaces in it survive.
		string program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../..", part, "bin/Debug/net48", part + ".exe");
		ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + program + "\"")
		{
			UseShellExecute = false,
			RedirectStandardInput = true,
			RedirectStandardOutput = true
		};
		using (Process process = Process.Start(start))
		{
			// Closing stdin at once means a program that waits for input at its end reads end of
			// input instead of hanging the test.
			process.StandardInput.Close();
			// Output is read to its end before WaitForExit, so a full pipe buffer cannot leave
			// both processes waiting on each other; a nonzero exit code then fails the test.
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			Assert.Equal(0, process.ExitCode);
			return output;
		}
	}

	[Fact]
	public void Client001TimesTenRoundsOf50Calls()
	{
		string output = Run("001_WSSCClient");
		// Multiline makes ^ and $ match at each line, so exactly ten whole lines such as
		// "Duration: 412 ms" must appear.
		Assert.Equal(10, Regex.Matches(output, @"^Duration: \d+ ms$", RegexOptions.Multiline).Count);
		// The leading newline keeps the total from matching on the first line of output.
		Assert.Matches(@"\nTotal Duration: \d+ ms", output);
	}

	[Theory]
	[InlineData("003_WSSCClient")]
	[InlineData("004_WSSClient")]
	public void ClientTimesTenRoundsOf100Calls(string part)
	{
		string output = Run(part);
		// Each of the ten lines must read, for example, "Duration: 0:0:0:412 Ticks: 4120000 for
		// String of size 100", four colon-separated numbers and then the tick count.
		Assert.Equal(10, Regex.Matches(output, @"^Duration: \d+:\d+:\d+:\d+ Ticks: \d+ for String of size 100$", RegexOptions.Multiline).Count);
		// Total and average must be on consecutive lines, and either number may have a decimal
		// point.
		Assert.Matches(@"\nTotal Duration: [\d.]+ ms\nAverage Duration: [\d.]+ ms per 100 msgs", output);
	}

	// An SCTServiceWse secured as the clients secure it, with or without the encrypted Body.
	static SCTServiceWse Secured(bool encrypted)
	{
		X509CertificateStore store = X509CertificateStore.LocalMachineStore(X509CertificateStore.MyStore);
		store.OpenRead();
		SecurityContextTokenServiceClient issuer = new SecurityContextTokenServiceClient(new Uri("http://localhost/WSSCService/SCTService.asmx"));
		// The client certificate's token is the base token and the server certificate's token is
		// the issuer token; indexing [0] throws if either subject finds no certificate in the
		// LocalMachine My store.
		SecurityContextToken context = issuer.IssueSecurityContextTokenAuthenticated(
			new X509SecurityToken(store.FindCertificateBySubjectString("IXWSSCClient")[0]),
			new X509SecurityToken(store.FindCertificateBySubjectString("WSSCServer")[0]));
		SCTServiceWse service = new SCTServiceWse();
		// The one derived token is both the request's token and the one its signature, and its
		// encryption if asked for, name.
		DerivedKeyToken token = new DerivedKeyToken(context);
		service.RequestSoapContext.Security.Tokens.Add(token);
		service.RequestSoapContext.Security.Elements.Add(new MessageSignature(token));
		if (encrypted)
			service.RequestSoapContext.Security.Elements.Add(new EncryptedData(token));
		return service;
	}

	[Fact]
	public void SecureEchoAnswersASecuredRequest()
	{
		SCTServiceWse service = Secured(true);
		// With no callback or state, EndSecureEcho blocks until the answer arrives and returns the
		// echoed text with its "Received: " prefix.
		Assert.Equal("Received: abc", service.EndSecureEcho(service.BeginSecureEcho("abc", null, null)));
	}

	[Fact]
	public void SecureEchoFaultsOnAMissingTokenOrEncryption()
	{
		// A plain SCTService sends no security at all and must get the invalid-token fault.
		SoapException fault = Assert.Throws<SoapException>(() => new SCTService().SecureEcho("abc"));
		Assert.Equal("An invalid security token was provided", fault.Message);
		// A signed request without the encrypted Body must get the generic Security header fault
		// instead.
		fault = Assert.Throws<SoapException>(() => Secured(false).SecureEcho("abc"));
		Assert.Equal("An error was discovered processing the <Security> header", fault.Message);
	}
}
