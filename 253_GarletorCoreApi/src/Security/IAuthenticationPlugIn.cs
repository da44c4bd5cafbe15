/*
 * Contract for a plug-in that checks a user name and password.
 */
namespace Garletor.Core.Api.Security
{
	public interface IAuthenticationPlugIn
	{
		
		bool Authenticate(string userName, string password);

		string AuthenticationType { get; }
	}
}
