namespace Garletor.Core.Api.Security
{
	/// <summary>
	/// Picks sign-in and user-info plug-ins per instance, so accounts in different instances may be
	/// checked differently.
	/// </summary>
	public interface IAuthenticationManager
	{
		/// <summary>
		/// Gets the IAuthentication plug-in for the specified site.
		/// </summary>
		/// <param name="instance">The instance provides a way to segment user accounts into different sites.</param>
		/// <param name="userName">The userName value determines which authentication should be done.</param>
		/// <returns>A specialized IAuthenticationPlugIn interface.</returns>
		IAuthenticationPlugIn GetAuthenticationPlugIn(string instance, string userName);

		/// <summary>
		/// Gets the user information plug-in for the specified instance.
		/// </summary>
		/// <param name="instance">The instance for the user information.</param>
		/// <returns>A specialized IUserInfoPlugIn interface.</returns>
		IUserInfoPlugIn GetUserInfoPlugIn(string instance);
	}
}
