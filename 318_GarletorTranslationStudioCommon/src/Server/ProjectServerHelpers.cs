using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Server
{
	/// <summary>
	/// Checks on a project published on a project server.
	/// </summary>
	public static class ProjectServerHelpers
	{
		/// <summary>
		/// Whether the user may check the files out on the project's server; with <paramref name="showMessage"/> the
		/// project tells the user when not.
		/// </summary>
		public static bool HasUserPermissionToCheckoutFiles(IProject project, IProjectFile[] files, bool showMessage = false)
		{
			return project.HasUserPermissionToCheckoutFiles(files, showMessage);
		}
	}
}
