using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
	/// <summary>
	/// The projects view's list (<see cref="ProjectsListViewPartControl"/>): the projects of the project management
	/// service, the rows selected the projects view service's selection, a row opened (double-click or Enter) the
	/// project opened in the files view.
	/// </summary>
	internal class ProjectsListViewPart : AbstractViewPart
	{
		private readonly IProjectManagementService _projectManagementService;
		private readonly IProjectsViewService _projectsViewService;
		private ProjectsListViewPartControl _control;

		public ProjectsListViewPart(IProjectManagementService projectManagementService, IProjectsViewService projectsViewService)
		{
			_projectManagementService = projectManagementService;
			_projectsViewService = projectsViewService;
		}

		public override IInternalUIControl GetControl()
		{
			// Made once, on the first request.
			return _control ?? (_control = new ProjectsListViewPartControl(_projectManagementService, _projectsViewService));
		}

		public override void Refresh()
		{
			base.Refresh();
			_control?.ShowProjects();
		}

		public override void Dispose()
		{
			_control?.Dispose();
			base.Dispose();
		}
	}
}
