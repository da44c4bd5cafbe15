using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement
{
	/// <summary>
	/// The short form of the server project service's logon for the actions that ask the user to log on
	/// themselves: the logon error is shown again even after an earlier failed connection, with the
	/// service's own message.
	/// </summary>
	public static class ServerProjectServiceExtensions
	{
		public static LogonStatus EnsureUserLoggedOn(this IServerProjectService serverProjectService, IProject serverProject)
		{
			return serverProjectService.EnsureUserLoggedOn(serverProject, true, null);
		}
	}
}
