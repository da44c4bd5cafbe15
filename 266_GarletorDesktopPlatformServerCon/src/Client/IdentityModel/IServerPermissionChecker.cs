using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
	/// <summary>
	/// Tells whether the user signed in to a server holds a permission in one of its resource groups.
	/// </summary>
	public interface IServerPermissionChecker
	{
		bool HasPermission(string serverUri, Guid resourceGroupId, string permission);

		/// <summary>Whether the user signed in to the server has the permission in any of its organizations.</summary>
		bool HasPermissionInAnyResourceGroup(string serverUri, string permission);
	}
}
