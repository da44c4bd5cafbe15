// Stand-in for Microsoft.Web.Services3.Security.Tokens.SecurityToken (Web Services Enhancements 3.0).
namespace Microsoft.Web.Services3.Security.Tokens
{
	public abstract class SecurityToken
	{
	}
}
