/*
 * Refreshes the current project from the cloud, but only after the user is logged in. A login
 * dialog may be shown for that.
 */
using System.Threading.Tasks;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Utils = Garletor.BestMatchServiceStudioIntegration.Common.Utils;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
	internal class RefreshFilesListAction : AbstractAction
	{
		private readonly ILanguageCloudService _languageCloudService;
		private readonly IProjectManagementService _projectManagementService;

		public RefreshFilesListAction(ILanguageCloudService languageCloudService, IProjectManagementService projectManagementService)
		{
			_languageCloudService = languageCloudService;
			_projectManagementService = projectManagementService;
		}

		public override void Execute()
		{
			// The dialog is allowed here; if login still fails or is declined, nothing is
			// refreshed.
			if (!_languageCloudService.EnsureLoggedIn(new Utils.LoginInformation { ShowLoginDialog = true }))
			{
				return;
			}
			// Only the current project is refreshed, and the project list is not reloaded
			// afterwards. The call is not awaited, so Execute returns before the refresh ends.
			RefreshProjectAsync(_projectManagementService.CurrentProject);
		}

		private async Task RefreshProjectAsync(IProject project)
		{
			await _projectManagementService.RefreshCloudProjectAsync(project);
		}
	}
}
