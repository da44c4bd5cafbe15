using Microsoft.Extensions.Logging;

using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.ProjectApi.Implementation.LanguageCloud;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Events;
using Garletor.TranslationStudio.LanguageCloud.ProjectOperations;
using Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using MideLix.PushNotificationProvider.Messages;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages
{
	/// <summary>
	/// Handles the "NewTranslationTask" push message; unlike the review handlers, it also announces
	/// that the project is prepared.
	/// </summary>
	public class NewTranslationTaskMessage : IMessage
	{
		private readonly INotificationShower _notificationShower;
		private readonly IProjectManagementService _projectManagementService;
		private readonly IEventAggregator _eventAggregator;
		private readonly IApplicationDispatcher _applicationDispatcher;
		private readonly ILogger<NewTranslationTaskMessage> _logger;

		/// <summary>
		///		"NewTranslationTask" specifies that
		///		project files finished the human-level translation now, status of the project files
		///		is "Completed".
		/// </summary>
		public string Key => "NewTranslationTask";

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
			// The payload is read with the translation task model, not the review model used by
			// the other task handlers.
			var payloadModel = Newtonsoft.Json.JsonConvert.DeserializeObject<NewTranslationTaskModel>(payload);
			return payloadModel.ProjectId.ToGuid();
		}

		public NewTranslationTaskMessage(INotificationShower notificationShower, IProjectManagementService projectManagementService, IEventAggregator eventAggregator, IApplicationDispatcher applicationDispatcher, ILogger<NewTranslationTaskMessage> logger)
		{
			_notificationShower = notificationShower;
			_projectManagementService = projectManagementService;
			_eventAggregator = eventAggregator;
			_applicationDispatcher = applicationDispatcher;
			_logger = logger;
		}

		/// <summary>
		///		Execution using passed payload, when current user is the part of the project
		/// </summary>
		/// <param name="payload">JSON payload</param>
		public async Task ProcessAsync(string payload)
		{
			var model = Newtonsoft.Json.JsonConvert.DeserializeObject<NewTranslationTaskModel>(payload);
			var projectGuid = model.ProjectId.ToGuid();
			_logger.LogInformation($"Processing {Key} message for {projectGuid}");

			// Unlike the review handlers, a missing project is logged at debug level here before
			// the message is dropped.
			var localLCProject = _projectManagementService.Projects.FirstOrDefault(project => project.Guid == projectGuid);
			if (localLCProject is not null)
			{
				var projectOperationResult = await _projectManagementService.ProjectListSynchronizer
					.RefreshProjectAsync(localLCProject, nameof(SyncCloudProjectOperation));
				// Nothing is published unless the refresh actually ran and returned a
				// RefreshOperationsResult.
				if (projectOperationResult.Result is RefreshOperationsResult result && result.WasPerformed)
				{
					// All events and the notification are raised on the application dispatcher,
					// queued without waiting for them to finish.
					_applicationDispatcher.BeginInvoke(() =>
					{
						// ProjectPreparedEvent is published before the notification and the file
						// events, so its handlers run first in this callback.
						_eventAggregator.Publish(new ProjectPreparedEvent(localLCProject.Guid, localLCProject.Name));
						_notificationShower
							.Create(StringResources.PushNotificationNewTranslationTaskTitle, Guid.NewGuid())
							.WithOwner(projectGuid)
							.WithAlwaysVisibleDetails(new List<string>
							{
								string.Format(StringResources.PushNotificationNewTranslationTaskDescription, localLCProject.Name)
							})
							.Show(Constants.PushNotificationGroupKey, StringResources.PushNotificationGroupTitle);
						_eventAggregator.Publish(new RefreshFilesViewServiceEvent());
						_eventAggregator.Publish(new FilesCountChangedEvent(localLCProject.Guid));
						_eventAggregator.Publish(new ProjectFilesUpdatedEvent(localLCProject.Guid));
					});
				}
			}
			else
			{
				_logger.LogDebug($"Project with Id {projectGuid} was not found in projects list");
			}
		}
	}
}
