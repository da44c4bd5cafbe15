/*
 * Finishes the publish wizard using the shared data that the wizard hands over beforehand.
 */
namespace Garletor.TranslationStudio.ProjectServerPlugin.PublishProjectWizard
{
	using Garletor.Desktop.Platform.Services;
	using Garletor.Desktop.Platform.Wizard.Framework;
	using Garletor.TranslationStudio.Api.ProjectManagement;

	public class PublishProjectWizardService : AbstractWizardBackendService, IPublishProjectWizardService
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly IProjectManagementService _projectManagementService;
		private readonly IServerProjectService _serverProjectService;
		private IPublishProjectSharedWizardData _model;

		public PublishProjectWizardService(IEventAggregator eventAggregator,
			IProjectManagementService projectManagementService,
			IServerProjectService serverProjectService)
		{
			_eventAggregator = eventAggregator;
			_projectManagementService = projectManagementService;
			_serverProjectService = serverProjectService;
		}
		public override void SetSharedData(ISharedWizardData data)
		{
			// SetSharedData must run before ExecuteFinish, which reads _model without a null
			// check.
			_model = (IPublishProjectSharedWizardData)data;
		}

		public override void ExecuteFinish()
		{
			// Only a published project raises the type-changed event and possibly starts
			// synchronization; the project list is refreshed in either case.
			if (_model.Project.IsPublished)
			{
				_eventAggregator.Publish(new ProjectTypeChangedEvent(_model.Project));
				// Synchronization starts only when the published project is also the one currently
				// open.
				if (_projectManagementService.CurrentProject == _model.Project)
				{
					_serverProjectService.CommuteServerManager.StartProjectSynchronization(_model.Project);
				}
			}
			_projectManagementService.RefreshProjects();
		}
	}
}
