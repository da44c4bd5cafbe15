using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using Garletor.TranslationStudio.ProjectManagement.Helpers.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
	/// <summary>
	/// Saves the project selected in the projects view as a project template, through the create project template executer
	/// (one project, which allows the create project template operation, where the licence allows creating projects), as
	/// the manager's create project template command does.
	/// </summary>
	internal class CreateProjectTemplateAction : AbstractSelectedProjectAction
	{
		private readonly ICreateProjectTemplateExecuter _createProjectTemplateExecuter;

		public CreateProjectTemplateAction(IStudioWindow studioWindow, IProjectManagementService projectManagementService,
			IProjectsViewService projectsViewService, ICreateProjectTemplateExecuter createProjectTemplateExecuter)
			: base(studioWindow, projectManagementService, projectsViewService)
		{
			_createProjectTemplateExecuter = createProjectTemplateExecuter;
		}

		public override void Execute()
		{
			_createProjectTemplateExecuter.CreateProjectTemplate(Projects);
		}

		protected override bool AreProjectsSupported(IProject[] projects)
		{
			return _createProjectTemplateExecuter.CanCreateProjectTemplate(projects);
		}
	}
}
