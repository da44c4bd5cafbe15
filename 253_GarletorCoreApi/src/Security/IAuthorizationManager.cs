namespace Garletor.Core.Api.Security
{
	/// <summary>
	/// Returns the authorization plug-in for an instance, in the same way the authentication
	/// manager returns sign-in plug-ins.
	/// </summary>
	public interface IAuthorizationManager
	{
		/// <summary>
		/// Gets an authorization plug-in for a specific user.
		/// </summary>
		/// <param name="instance">The site that the user belongs to.</param>
		/// <returns>An object conforming to the interface for retrieving authorization information.</returns>
		IAuthorizationInfoPlugIn GetAuthorizationInfoPlugIn(string instance);
	}
}
