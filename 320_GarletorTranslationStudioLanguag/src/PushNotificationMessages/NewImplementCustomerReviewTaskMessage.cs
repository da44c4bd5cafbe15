/*
 * Handles the "NewImplementCustomerReviewTask" push message by reading a project id from the JSON
 * payload and acting only when that project is already in the local project list. ProcessAsync
 * then asks the project list synchronizer to refresh the project. Only if the refresh was actually
 * performed does it switch to the application dispatcher, show a notification and publish
 * file-related events. Payload parsing reuses NewReviewTaskModel, and the notification text reuses
 * the review-task string resources.
 */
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
using Garletor.TranslationStudio.LanguageCloud.ProjectOperations;
using Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages.PushNotificationMessageModels;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using MideLix.PushNotificationProvider.Messages;

namespace Garletor.TranslationStudio.LanguageCloud.PushNotificationMessages
{
	public class NewImplementCustomerReviewTaskMessage : IMessage
	{
		private readonly INotificationShower _notificationShower;
		private readonly IProjectManagementService _projectManagementService;
		private readonly IEventAggregator _eventAggregator;
		private readonly IApplicationDispatcher _applicationDispatcher;
		private readonly ILogger<NewImplementCustomerReviewTaskMessage> _logger;

		/// <summary>
		/// Key also appears in the information log line written at the start of ProcessAsync.
		/// </summary>
		public string Key => "NewImplementCustomerReviewTask";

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
			// Only ProjectId is read from the model; any other payload fields are ignored here.
			var payloadModel = Newtonsoft.Json.JsonConvert.DeserializeObject<NewReviewTaskModel>(payload);
			return payloadModel.ProjectId.ToGuid();
		}
		public NewImplementCustomerReviewTaskMessage(INotificationShower notificationShower, IProjectManagementService projectManagementService, IEventAggregator eventAggregator, IApplicationDispatcher applicationDispatcher, ILogger<NewImplementCustomerReviewTaskMessage> logger)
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
			var model = Newtonsoft.Json.JsonConvert.DeserializeObject<NewReviewTaskModel>(payload);
			var projectGuid = model.ProjectId.ToGuid();
			_logger.LogInformation($"Processing {Key} message for {projectGuid}");

			// The lookup is repeated even after CanProcessFor, so a project that has left the list
			// in the meantime ends processing here silently, with no log entry.
			var localLCProject = _projectManagementService.Projects.FirstOrDefault(project => project.Guid == projectGuid);
			if (localLCProject is not null)
			{
				// nameof passes the literal operation name "SyncCloudProjectOperation"; the call
				// is awaited, so everything below runs after the refresh finishes.
				var projectOperationResult = await _projectManagementService.ProjectListSynchronizer.RefreshProjectAsync(localLCProject, nameof(SyncCloudProjectOperation));
				// Any result that is not a RefreshOperationsResult, or one whose WasPerformed is
				// false, ends the method without notifying or publishing.
				if (projectOperationResult.Result is RefreshOperationsResult result && result.WasPerformed)
				{
					// The notification and events are handed to the application dispatcher rather
					// than run on whatever thread resumed after the await.
					_applicationDispatcher.BeginInvoke(() =>
					{
						// Each notification gets a new Guid, is owned by the project id and is
						// shown under the shared push notification group; the project name is
						// formatted into its detail text.
						_notificationShower
							.Create(StringResources.PushNotificationNewReviewTaskTitle, Guid.NewGuid())
							.WithOwner(projectGuid)
							.WithAlwaysVisibleDetails(new List<string>
							{
								string.Format(StringResources.PushNotificationNewReviewTaskDescription, localLCProject.Name)
							})
							.Show(Constants.PushNotificationGroupKey, StringResources.PushNotificationGroupTitle);
						// The events go out after the notification. The first has no project id;
						// the other two carry the project's Guid.
						_eventAggregator.Publish(new RefreshFilesViewServiceEvent());
						_eventAggregator.Publish(new FilesCountChangedEvent(localLCProject.Guid));
						_eventAggregator.Publish(new ProjectFilesUpdatedEvent(localLCProject.Guid));
					});
				}
			}
		}
	}
}
