namespace Garletor.TranslationStudio.ProjectServerPlugin.PublishProjectWizard
{
	using System.Linq;
	using Microsoft.Extensions.Logging;
	using Garletor.Desktop.Platform.Wizard.Framework;
	using Garletor.Desktop.Platform;
	using Garletor.Desktop.Platform.Services;
	using Garletor.ProjectApi;
	using Garletor.ProjectApi.Implementation.Server;
	using Garletor.ProjectApi.Server;
	using Garletor.TranslationStudio.ProjectServerPlugin.Jobs;

	/// <summary>
	/// Builds the upload-then-publish job from the data the wizard pages collected.
	/// </summary>
	public class PublishProjectJobRequestFactory : IJobRequestFactory<IPublishProjectSharedWizardData>
	{
		private readonly IStudio _studio;
		private readonly IMessageService _messageService;
		private readonly IEventAggregator _eventAggregator;
		private readonly ILoggerFactory _loggerFactory;
		public PublishProjectJobRequestFactory(IStudio studio, IMessageService messageService, IEventAggregator eventAggregator, ILoggerFactory loggerFactory)
		{
			_studio = studio;
			_messageService = messageService;
			_eventAggregator = eventAggregator;
			_loggerFactory = loggerFactory;
		}

		public (string, IJobRequest[]) CreateJob(IPublishProjectSharedWizardData model)
		{
			// The publish operation is configured with the server and organization before any job
			// runs, so both jobs below see the chosen target (unless the new project wizard's project
			// server page prepared it already for the same target).
			var publication = model.Project.PublishProjectOperation;
			if (publication.ServerUri == null || publication.Status != PublicationStatus.NotStarted ||
				publication.ServerUri != model.CommuteServerUri || publication.OrganizationPath != model.OrganizationPath)
			{
				model.Project.ExecuteOperation("StudioPublishProjectOperation", model.CommuteServerUri,
					model.OrganizationPath);
			}

			// Upload comes first and publish second; the job service runs the requests in array
			// order.
			var jobRequests = new IJobRequest[]
			{
				new UploadProjectJobRequest(model.Project, _loggerFactory.CreateLogger<UploadProjectJobRequest>()),
				new PublishProjectJobRequest(model.Project, _studio, _messageService, _eventAggregator,  _loggerFactory.CreateLogger<PublishProjectJobRequest>())
			};
			// Then the users planned for the project's languages and phases (its planning settings, which the new
			// project wizard's server page writes) are assigned their files.
			if (model.Project.Settings.GetSettingsGroup<ProjectPlanningSettings>().Assignments.Value.Any(ProjectAssignmentsJobRequest.IsPlanned))
			{
				jobRequests = jobRequests.Concat(new[] { new ProjectAssignmentsJobRequest(model.Project) }).ToArray();
			}
			var jobName = string.Format(StringResources.PublishingProject, model.Project.Name);
			return (jobName, jobRequests);
		}
	}
}
