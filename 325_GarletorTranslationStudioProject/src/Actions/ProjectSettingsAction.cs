using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using Garletor.TranslationStudio.ProjectManagement.Helpers.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
	/// <summary>
	/// Opens the settings of the project selected in the projects view, through the open project settings executer (one
	/// project, which allows the project settings operation), as the manager's project settings command does.
	/// </summary>
	internal class ProjectSettingsAction : AbstractSelectedProjectAction
	{
		private readonly IOpenProjectSettingsExecuter _openProjectSettingsExecuter;

		public ProjectSettingsAction(IStudioWindow studioWindow, IProjectManagementService projectManagementService,
			IProjectsViewService projectsViewService, IOpenProjectSettingsExecuter openProjectSettingsExecuter)
			: base(studioWindow, projectManagementService, projectsViewService)
		{
			_openProjectSettingsExecuter = openProjectSettingsExecuter;
		}

		public override void Execute()
		{
			_openProjectSettingsExecuter.OpenProjectSettings(Projects);
		}

		protected override bool AreProjectsSupported(IProject[] projects)
		{
			return _openProjectSettingsExecuter.CanOpenProjectSettings(projects);
		}
	}
}
