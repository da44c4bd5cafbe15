/*
 * Offers the download command for the projects selected in the projects view. AreProjectsSupported
 * lets the selection qualify only when every selected project is cloud based and the command
 * itself can run. Running the action downloads just one project.
 */
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using Garletor.TranslationStudio.LanguageCloud.Commands;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
	/// <summary>
	/// Downloads the selected projects that are in the cloud, through the projects view's download command.
	/// </summary>
	internal class DownloadCloudProjectAction : AbstractSelectedProjectAction
	{
		private readonly DownloadCloudProjectCommand _downloadCloudProjectCommand;

		public DownloadCloudProjectAction(IStudioWindow studioWindow, IProjectManagementService projectManagementService,
			IProjectsViewService projectsViewService, DownloadCloudProjectCommand downloadCloudProjectCommand)
			: base(studioWindow, projectManagementService, projectsViewService)
		{
			_downloadCloudProjectCommand = downloadCloudProjectCommand;
		}

		public override void Execute()
		{
			// Only the first selected project's id is passed, even when several projects qualify.
			_downloadCloudProjectCommand.Execute(Projects.First().Guid);
		}

		protected override bool AreProjectsSupported(IProject[] projects)
		{
			// A null or empty selection fails the pattern check before All runs; this matters
			// because All would return true on an empty array. CanExecute gets null, so it checks
			// the command's own state, not the selection.
			return projects is { Length: > 0 } && projects.All(project => project.IsCloudBased) && _downloadCloudProjectCommand.CanExecute(null);
		}
	}
}
