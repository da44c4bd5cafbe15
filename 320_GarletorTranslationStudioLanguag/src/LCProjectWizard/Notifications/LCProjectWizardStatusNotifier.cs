/*
 * Shows the project upload and preparation notifications of the cloud project wizard through an
 * INotificationShower. Each notification uses the same per-instance NotificationId and the group
 * title for project uploads, and is shown under the project name; most also offer a clear action.
 * Actions attached to the notifications are commands that receive that id, the project data and
 * the event aggregator. On construction the notifier subscribes to ProjectPreparedEvent. The first
 * non-null event shows the preparation-completed notification and then drops the subscription.
 * Preparation-completed notifications are deduplicated per project guid under a lock.
 */
using System;
using System.Collections.Generic;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Implementation.Notifications;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.Events;
using Garletor.TranslationStudio.LanguageCloud.Notifications;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Notifications
{
    public class LCProjectWizardStatusNotifier : ILCProjectWizardStatusNotifier
    {
        /// <summary>
        /// Set to null once the first prepared event has been handled, so later events no longer
        /// reach this instance.
        /// </summary>
        private IDisposable _subscription;
        private readonly IEventAggregator _aggregator;
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly ILanguageCloudUriHelper _uriHelper;
        private readonly INotificationShower _notificationShower;

        /// <summary>
        /// Generated once per notifier, so every notification and command this instance creates
        /// carries the same id.
        /// </summary>
        public Guid NotificationId { get; }
        
        /// <summary>
        /// Keyed by project guid; only the keys are checked, the value is always this notifier's
        /// NotificationId.
        /// </summary>
        private readonly Dictionary<Guid, Guid> _projectPreparationNotified = new Dictionary<Guid, Guid>();

        public LCProjectWizardStatusNotifier(IEventAggregator eventAggregator, IMessageService messageService,
                                             IExceptionHandlingService exceptionHandlingService, ILanguageCloudUriHelper uriHelper,
                                             INotificationShower notificationShower)
        {
            _aggregator = eventAggregator;
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;
            _uriHelper = uriHelper;
            _notificationShower = notificationShower;
            NotificationId = Guid.NewGuid();

            // Any prepared event raised before this line runs is not seen by the notifier.
            _subscription = _aggregator.GetEvent<ProjectPreparedEvent>().Subscribe(OnProjectPreparedEvent);
        }

        /// <summary>
        /// Unlike the other notifications, this one has no action and no clear action, so the user
        /// cannot dismiss it from here.
        /// </summary>
        public void ShowCreateProjectInProgressNotification(string projectName)
        {
            _notificationShower.Create(string.Format(StringResources.ProjectUploadInProgressNotificationTitle, projectName), NotificationId)
                               .WithAlwaysVisibleDetails(new List<string>
                                {
                                    StringResources.ProjectUploadCreateProjectNotificationDescription
                                })
                               .Show(projectName, StringResources.ProjectUploadNotificationGroupTitle);
        }

        public void ShowPreparingProjectNotification(string projectName, Guid projectGuid)
        {
            // This action lets the user open the still-preparing project, and it gets the project
            // guid so it can address that project.
            OpenProjectInLanguageCloudCommand preparingProjectAction = new OpenProjectInLanguageCloudCommand(projectName,
                NotificationId, projectGuid, _aggregator, _uriHelper);

            _notificationShower.Create(StringResources.PreparingProjectNotificationTitle, NotificationId)
                               .WithOwner(projectGuid)
                               .WithAlwaysVisibleDetails(new List<string>
                                {
                                    StringResources.PreparingProjectNotificationDescriptionLine1,
                                    StringResources.PreparingProjectNotificationDescriptionLine2,
                                    StringResources.PreparingProjectNotificationDescriptionLine3,
                                    StringResources.PreparingProjectNotificationDescriptionLine4
                                })
                               .WithAction(preparingProjectAction)
                               .WithClearAction(projectName)
                               .Show(projectName, StringResources.ProjectUploadNotificationGroupTitle);
        }

        public void ShowProjectSaveFailureNotification(string projectName, string message,
            Exception exception)
        {
            // The error message and exception are not shown directly; this command carries them at
            // error level for the user to open on demand.
            var showMoreCommand = new ShowOperationFailedDetailsWithMessageCommand(
                message, 
                exception,
                projectName,
                NotificationId,
                _aggregator,
                _messageService,
                _exceptionHandlingService,
                MessageLevel.Error);

            // The visible detail only names the project; the error text is reached through
            // showMoreCommand.
            _notificationShower
                .Create(StringResources.ProjectUploadErrorNotificationTitle, NotificationId)
                .WithAlwaysVisibleDetails(new List<string>
                {
                    string.Format(StringResources.ProjectUploadErrorNotificationDescription, projectName)
                })
                .WithAction(showMoreCommand)
                .WithClearAction(projectName)
                .Show(projectName, StringResources.ProjectUploadNotificationGroupTitle);
        }

        public void ShowInternetConnectionFailureNotification(string projectName)
        {
            _notificationShower
                .Create(StringResources.ProjectUploadErrorNotificationTitle, NotificationId)
                .WithAlwaysVisibleDetails(new List<string>
                {
                    string.Format(StringResources.ProjectUpload_InternetConnectionError, projectName)
                })
                .WithClearAction(projectName)
                .Show(projectName, StringResources.ProjectUploadNotificationGroupTitle);
        }

        /// <summary>
        /// Same layout as the internet failure, but its detail text comes from the general page's
        /// data-load error string.
        /// </summary>
        public void ShowServerConnectionFailureNotification(string projectName)
        {
            _notificationShower
                .Create(StringResources.ProjectUploadErrorNotificationTitle, NotificationId)
                .WithAlwaysVisibleDetails(new List<string>
                {
                    string.Format(StringResources.GeneralPage_DataLoadError, projectName)
                })
                .WithClearAction(projectName)
                .Show(projectName, StringResources.ProjectUploadNotificationGroupTitle);
        }

        /// <summary>
        /// Here the project name goes into the title, while the description is a fixed
        /// no-connection message.
        /// </summary>
        public void ShowProjectCreationFailureNotification(string projectName)
        {
            _notificationShower
                .Create(string.Format(StringResources.ProjectUploadFailedNotificationTitle, projectName), NotificationId)
                .WithAlwaysVisibleDetails(
                    new List<string> { StringResources.ProjectUploadFailedNoConnectionNotificationDescription })
                .WithClearAction(projectName)
                .Show(projectName, StringResources.ProjectUploadNotificationGroupTitle);
        }

        /// <summary>
        /// The caller's errorMessage is shown verbatim as the only detail line.
        /// </summary>
        public void ShowApiErrorNotification(string projectName, string errorMessage)
        {
            _notificationShower
                .Create(StringResources.ProjectUploadErrorNotificationTitle, NotificationId)
                .WithAlwaysVisibleDetails(new List<string> { errorMessage })
                .WithClearAction(projectName)
                .Show(projectName, StringResources.ProjectUploadNotificationGroupTitle);
        }

        /// <summary>
        /// Can be called directly or from OnProjectPreparedEvent. Because the dictionary entry is
        /// never removed, each project guid gets this notification at most once per notifier.
        /// </summary>
        public void ShowProjectPreparationCompletedNotification(string projectName, Guid projectGuid)
        {
            // making sure only one notification is shown
            lock (_projectPreparationNotified)
            {
                // Checking and adding inside one lock stops concurrent calls from both passing.
                // Example: two calls for guid G arrive together; the first adds G and shows, the
                // second finds G and returns.
                if (_projectPreparationNotified.ContainsKey(projectGuid))
                {
                    return;
                }
                _projectPreparationNotified[projectGuid] = NotificationId;

                // The begin-work action is tied to the project guid so it acts on the project that
                // just finished preparing.
                var beginWorkCommand = new BeginWorkCommand(projectName, NotificationId, _aggregator, projectGuid);
                _notificationShower
                    .Create(string.Format(StringResources.ProjectPreparationCompletedTitle, projectName), NotificationId)
                    .WithOwner(projectGuid)
                    .WithAlwaysVisibleDetails(
                        new List<string>
                        {
                            StringResources.ProjectPreparationCompletedDescription,
                            StringResources.ProjectPreparationCompletedDescription1
                        })
                    .WithAction(beginWorkCommand)
                    .WithClearAction(projectName)
                    .Show(projectName, StringResources.ProjectUploadNotificationGroupTitle);
            }
        }

        /// <summary>
        /// A null event is ignored and the subscription stays active; the first non-null event is
        /// handled and then the subscription is released.
        /// </summary>
        private void OnProjectPreparedEvent(ProjectPreparedEvent e)
        {
            if (e != null)
            {
                ShowProjectPreparationCompletedNotification(e.ProjectName, e.ProjectId);
                // Disposing after the notification is shown means only the first prepared event
                // reaches this instance; later projects depend on direct calls to
                // ShowProjectPreparationCompletedNotification.
                _subscription?.Dispose();
                _subscription = null;
            }
        }
    }
}
