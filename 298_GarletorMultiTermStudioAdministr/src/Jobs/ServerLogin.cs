/*
 * Connects to a server and keeps the connection only when the logged-in user is an administrator
 * on a compatible server version.
 */
using Garletor.MultiTerm.Client.Connectors;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	internal class ServerLogin
	{
		/// <summary>
		/// Initiates login process for the specified server node.
		/// </summary>
		/// <param name="node">Server node.</param>
		/// <returns>True on success, false otherwise.</returns>
		public static bool Login(ServerNode node)
		{
			if (node == null || !node.Connect()) return false;

			bool loggedIn = true;

			// The admin check comes first, so a non-admin user on an incompatible server sees only
			// the rights message; either failure disconnects the node and returns false.
			if (MtUserType.mtUSAdmin != node.UserType)
			{
				GlobalServices.MessageService.ShowInformation(PluginResources.Administrator_Login_NoAdminRights);

				node.Disconnect();

				loggedIn = false;
			}
			else if (EServerVersion.SV26COMPATIBLE != node.ServerVersion)
			{
				GlobalServices.MessageService.ShowInformation(PluginResources.Administrator_Login_Incompatible);

				node.Disconnect();

				loggedIn = false;
			}

			return loggedIn;
		}
	}
}
