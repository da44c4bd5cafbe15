using Microsoft.Extensions.Logging;

using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;
using Garletor.TranslationStudio.LanguageCloud.Events;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels;

using System;
using System.Linq;
using System.Threading.Tasks;

using MideLix.PushNotificationProvider.Messages;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages
{
	/// <summary>
	/// Handles the "ProjectDeleted" push message by turning the cloud project into a local project
	/// instead of removing it.
	/// </summary>
	public class ProjectDeleteMessage : IMessage
	{
		private readonly ILanguageCloudProjectDeletedService _languageCloudProjectDeletedService;
		private readonly IProjectManagementService _projectManagementService;
		private readonly IEventAggregator _eventAggregator;
		private readonly ILogger<ProjectDeleteMessage> _logger;

		/// <summary>
		///		"ProjectDeleted" specifies that
		///		someone deleted project on the platform.
		/// </summary>
		public string Key => "ProjectDeleted";

		/// <summary>
		///		It is possible that process notifications will be loading before projects, therefore this method specifies whether
		///		project with current id is exists.
		/// </summary>
		/// <param name="guid">The project id</param>
		/// <returns>True - if message is ready for processing; False - when it is not</returns>
		public bool CanProcessFor(Guid guid) => _projectManagementService.Projects.Any(project => project.Guid == guid);

		/// <summary>
		/// Gets project id from payload
		/// </summary>
		/// <param name="payload">The JSON payload with required parameters</param>
		/// <returns>The project id</returns>
		public Guid GetTargetId(string payload)
		{
			// The payload must carry a ProjectId in the project deleted model's shape.
			var payloadModel = Newtonsoft.Json.JsonConvert.DeserializeObject<ProjectDeletedModel>(payload);
			return payloadModel.ProjectId.ToGuid();
		}

		public ProjectDeleteMessage(ILanguageCloudProjectDeletedService languageCloudProjectDeletedService, IProjectManagementService projectManagementService, IEventAggregator eventAggregator, ILogger<ProjectDeleteMessage> logger)
		{
			_languageCloudProjectDeletedService = languageCloudProjectDeletedService;
			_projectManagementService = projectManagementService;
			_eventAggregator = eventAggregator;
			_logger = logger;
		}
		/// <summary>
		///		Execution using passed payload, when current user is the part of the project
		/// </summary>
		/// <param name="payload">JSON payload</param>
		public async Task ProcessAsync(string payload)
		{
			var model = Newtonsoft.Json.JsonConvert.DeserializeObject<ProjectDeletedModel>(payload);
			var projectGuid = model.ProjectId.ToGuid();
			_logger.LogInformation($"Processing {Key} message for {projectGuid}");

			// A message for a project that is no longer in the list is ignored.
			var localLCProject = _projectManagementService.Projects.FirstOrDefault(project => project.Guid == projectGuid);
			if (localLCProject is not null)
			{
				var projectOperationResult = await _languageCloudProjectDeletedService.MakeLocalProjectAsync(localLCProject);
				// If the conversion fails, no events are published, and the project stays
				// subscribed and listed as before.
				if (projectOperationResult.IsSuccesful)
				{
					// These events are published on the calling thread, not through a dispatcher
					// as the task handlers do; the list refreshes, then the files view, then the
					// push subscription for this Guid is dropped.
					_eventAggregator.Publish(new ProjectListChangedEvent());
					_eventAggregator.Publish(new RefreshFilesViewServiceEvent());
					_eventAggregator.Publish(new UnsubscribeCloudProjectEvent(new[] { projectGuid }));
				}
			}
		}
	}
}
