/*
 * Enables a Projects view action when the selection holds a cloud project stored locally and, when
 * run, refreshes every selected project from the cloud and then reloads the project list. OnInit
 * runs the base initialisation first and then calls UpdateAction, so the enabled state matches the
 * selection from the start. The support check tries a silent login first, so a signed-out user
 * sees the action disabled rather than a login dialog.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Utils = Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
	internal class RefreshCloudProjectsAction : AbstractSelectedProjectAction
	{
		private readonly ILanguageCloudService _languageCloudService;
		private readonly IProjectManagementService _projectManagementService;
		private readonly ILogger<RefreshCloudProjectsAction> _log;
		public RefreshCloudProjectsAction(ILanguageCloudService languageCloudService, IStudioWindow studioWindow, IProjectManagementService projectManagementService, IProjectsViewService projectsViewService, ILoggerFactory loggerFactory)
			: base(studioWindow, projectManagementService, projectsViewService)
		{
			_languageCloudService = languageCloudService;
			_projectManagementService = projectManagementService;
			_log = loggerFactory.CreateLogger<RefreshCloudProjectsAction>();
		}
	    protected override void OnInit()
	    {
	        base.OnInit();
			UpdateAction();
	    }
		/// <summary>
		/// Starts the refresh and returns without waiting for it to finish.
		/// </summary>
		public override void Execute()
		{
			RefreshProjectsAsync();
		}

		/// <summary>
		/// Logs in without a dialog if needed; still signed out means false. Otherwise one matching
		/// project is enough: with three selected projects of which one is a cloud project with
		/// LocalProject status, the result is true.
		/// </summary>
		protected override bool AreProjectsSupported(IProject[] projects)
		{
			if (!_languageCloudService.ApiContext.HasAccountLoggedIn)
			{
				_languageCloudService.EnsureLoggedIn(new Utils.LoginInformation { ShowLoginDialog = false });

				if (!_languageCloudService.ApiContext.HasAccountLoggedIn)
				{
					return false;
				}
			}

			return projects is {Length: > 0} && projects.Any(p => p is { IsLCProject: true, Status: ProjectStatus.LocalProject });
		}

		private async Task RefreshProjectsAsync()
		{
			// Every selected project is refreshed, not only the ones that passed the support
			// check. The refreshes run at the same time, and the list is reloaded only after all
			// of them complete.
			var refreshTasks = Projects.Select(p => _projectManagementService.RefreshCloudProjectAsync(p));
			await Task.WhenAll(refreshTasks);
			_projectManagementService.RefreshProjects();
		}
	}
}
