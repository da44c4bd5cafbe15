using Garletor.Desktop.Platform.PluginManagement;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
	/// <summary>
	/// Makes the permission checker over the user manager clients and the signed-in identities that the server
	/// connection registers in the program.
	/// </summary>
	public class PermissionCheckerFactory
	{
		public PermissionChecker GetPermissionChecker()
		{
			return new PermissionChecker(StudioPluginManager.Resolve<IUserManagerClientFactory>(), StudioPluginManager.Resolve<IIdentityInfoCache>());
		}
	}
}
