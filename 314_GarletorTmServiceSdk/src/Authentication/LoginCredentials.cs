/*
 * Holds the token and its already shortened lifetime in seconds.
 */
namespace Garletor.TmService.Sdk.Authentication
{
	public class LoginCredentials
	{
		public string AccessToken { get; set; }
		public int ExpiresIn { get; set; }
	}
}
