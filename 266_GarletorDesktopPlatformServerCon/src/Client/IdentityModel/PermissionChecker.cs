using System;
using System.Linq;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
	/// <summary>
	/// Asks a server's user manager whether the user signed in to it holds a permission, named by its full name,
	/// in any of its resource groups.
	/// </summary>
	public class PermissionChecker
	{
		private readonly IUserManagerClientFactory _userManagerClientFactory;
		private readonly IIdentityInfoCache _identityInfoCache;

		internal PermissionChecker(IUserManagerClientFactory userManagerClientFactory, IIdentityInfoCache identityInfoCache)
		{
			_userManagerClientFactory = userManagerClientFactory;
			_identityInfoCache = identityInfoCache;
		}

		public bool HasPermissionInAnyResourceGroup(string serverUri, string permission)
		{
			var credentials = _identityInfoCache.GetUserCredentials(new Uri(serverUri));
			// Nobody signed in to the server holds no permission there.
			if (credentials == null)
			{
				return false;
			}

			using (var client = (UserManager2012Client)_userManagerClientFactory.Create(serverUri, credentials))
			{
				return client.GetAllPermissions(credentials.GetUserName()).Values
					.SelectMany(permissions => permissions)
					.Any(p => string.Equals(p.FullName, permission, StringComparison.OrdinalIgnoreCase));
			}
		}
	}
}
