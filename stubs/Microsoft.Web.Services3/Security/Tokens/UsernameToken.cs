// Stand-in for Microsoft.Web.Services3.Security.Tokens.UsernameToken (Web Services Enhancements 3.0): a user name and
// password credential.
namespace Microsoft.Web.Services3.Security.Tokens
{
	public class UsernameToken : SecurityToken
	{
		public UsernameToken(string username, string password, PasswordOption passwordOption)
		{
			Username = username;
			Password = password;
			PasswordOption = passwordOption;
		}

		public string Username { get; }

		public string Password { get; }

		public PasswordOption PasswordOption { get; }
	}
}
