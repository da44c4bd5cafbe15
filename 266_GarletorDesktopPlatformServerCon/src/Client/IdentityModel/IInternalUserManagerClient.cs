/*
 * Extends the user manager client with role listing and a per-user permission lookup keyed by
 * Guid, and makes it disposable.
 */
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
	internal interface IInternalUserManagerClient : IUserManagerClient, System.IDisposable
	{
		IList<GARLETOR.ApiClientSDK.GS.Models.Role> GetRoles();

		Dictionary<System.Guid, GARLETOR.ApiClientSDK.GS.Models.Permission[]> GetAllPermissions(string userName);
	}
}
