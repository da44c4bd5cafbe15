// Stand-in for Microsoft.Web.Services3.WebServicesClientProtocol (Web Services Enhancements 3.0): the base of a SOAP
// client proxy that applies a security policy. The stand-in keeps the credential token and policy set on it; calls go
// out as plain SOAP calls of the framework's client protocol.
using System.Web.Services.Protocols;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Security.Tokens;

namespace Microsoft.Web.Services3
{
	public class WebServicesClientProtocol : SoapHttpClientProtocol
	{
		public SecurityToken ClientCredential { get; private set; }

		public Policy Policy { get; private set; }

		public void SetClientCredential<TSecurityToken>(TSecurityToken clientToken) where TSecurityToken : SecurityToken
		{
			ClientCredential = clientToken;
		}

		public void SetPolicy(Policy policy)
		{
			Policy = policy;
		}
	}
}
