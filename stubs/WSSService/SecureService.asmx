<%@ WebService Language="C#" Class="SecureService" %>
// Stand-in for the SecureService that 004_WSSClient calls, which is not part of this project:
// it answers SecureEcho as SCTService does, and leaves the request's Security header unread.
using System.Web.Services;

[WebService(Namespace="http://tempuri.org/")]
public class SecureService : WebService
{
	[WebMethod]
	public string SecureEcho(string input)
	{
		return "Received: " + input;
	}
}
