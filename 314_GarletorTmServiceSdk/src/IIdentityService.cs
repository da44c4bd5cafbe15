using System;
using System.Net.Http.Headers;

namespace Garletor.TmService.Sdk
{
	/// <summary>
	/// Credentials are stored per server and user name. Upsert replaces an existing entry, and
	/// expires is a duration rather than a point in time.
	/// </summary>
	public interface IIdentityService
	{
		/// <summary>
		/// Sets basic authentication header with userName and accessToken
		/// </summary>        
		void AddUser(Uri server, string userName, string accessToken, TimeSpan expires);

		/// <summary>
		/// Adds or updates an existing authentication header
		/// </summary>        
		void Upsert(Uri server, string userName, string accessToken, TimeSpan expires);

		/// <summary>
		/// Attempts to obtain an access token to server API or an email for service principal.
		/// </summary>
		/// <returns>Returns access token</returns>
		bool TryGetToken(Uri server, string userName, out string token);
	}
}
