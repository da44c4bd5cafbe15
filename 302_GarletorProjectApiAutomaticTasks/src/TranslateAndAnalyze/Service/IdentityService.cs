/*
 * Keeps access tokens in memory by server and user name, each with an expiry time, and shares them
 * through the static Instance. AddUser adds an entry that expires at UTC now plus the given
 * lifetime. TryGetToken returns the first unexpired match. If there is none, it removes every
 * entry for that server and user, so expired entries are cleared when they are looked up.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Service
{
	public class IdentityService
	{
		public static IdentityService Instance { get; } = new IdentityService();

		private readonly List<Identity> _identities;

		public IdentityService()
		{
			_identities = new List<Identity>();
		}

		/// <summary>
		/// Repeated calls for the same user add duplicate entries. Lookup takes the first unexpired
		/// one in insertion order.
		/// </summary>
		public void AddUser(Uri server, string userName, string accessToken, TimeSpan expires)
		{
			_identities.Add(new Identity
			{
				UserName = userName,
				Server = server,
				AccessToken = accessToken,
				ExpiryTime = DateTime.UtcNow + expires
			});
		}

		public bool TryGetToken(Uri server, string userName, out string token)
		{
			token = null;
			var identity = _identities.FirstOrDefault(i => i.Equivalent(userName, server) && !i.IsExpired());
			if (identity == null)
			{
				_identities.RemoveAll(i => i.Equivalent(userName, server));
				return false;
			}
			token = identity.AccessToken;
			return true;
		}

		private class Identity
		{
			public string UserName { get; set; }
			public Uri Server { get; set; }
			public string AccessToken { get; set; }
			public DateTime ExpiryTime { get; set; }

			public bool Equivalent(string userName, Uri server)
			{
				// Servers are compared with Uri equality. User names match without regard to case,
				// so "Admin" matches "ADMIN".
				return server == Server && string.Equals(userName, UserName, StringComparison.InvariantCultureIgnoreCase);
			}

			public bool IsExpired()
			{
				// An entry whose expiry time equals the current time already counts as expired.
				return ExpiryTime.ToUniversalTime() <= DateTime.UtcNow;
			}
		}
	}
}
