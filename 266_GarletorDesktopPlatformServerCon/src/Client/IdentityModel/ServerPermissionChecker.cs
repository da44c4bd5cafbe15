using System;
using System.Linq;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
	/// <summary>
	/// Asks the server's user manager for the signed-in user's permissions: those of the resource group
	/// (inherited from its parents) and the global ones. A permission is named by its full name.
	/// </summary>
	internal class ServerPermissionChecker : IServerPermissionChecker
	{
		private readonly IUserManagerClientFactory _userManagerClientFactory;
		private readonly IIdentityInfoCache _identityInfoCache;

		public ServerPermissionChecker(IUserManagerClientFactory userManagerClientFactory, IIdentityInfoCache identityInfoCache)
		{
			_userManagerClientFactory = userManagerClientFactory;
			_identityInfoCache = identityInfoCache;
		}

		public bool HasPermission(string serverUri, Guid resourceGroupId, string permission)
		{
			var credentials = _identityInfoCache.GetUserCredentials(new Uri(serverUri));
			// Nobody signed in to the server holds no permission there.
			if (credentials == null)
			{
				return false;
			}

			using (var client = (UserManager2012Client)_userManagerClientFactory.Create(serverUri, credentials))
			{
				var permissions = client.GetAllPermissions(credentials.GetUserName());
				return new[] { resourceGroupId, Guid.Empty }
					.Where(permissions.ContainsKey)
					.SelectMany(id => permissions[id])
					.Any(p => string.Equals(p.FullName, permission, StringComparison.OrdinalIgnoreCase));
			}
		}

		public bool HasPermissionInAnyResourceGroup(string serverUri, string permission)
		{
			var credentials = _identityInfoCache.GetUserCredentials(new Uri(serverUri));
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