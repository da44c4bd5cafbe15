// Stand-in for Microsoft.Web.Services3.Security.Tokens.PasswordOption (Web Services Enhancements 3.0): how a user
// name token carries its password.
namespace Microsoft.Web.Services3.Security.Tokens
{
	public enum PasswordOption
	{
		SendNone,
		SendHashed,
		SendPlainText
	}
}
