/*
 * Adds user notifications to a save-to-cloud operation. StartOperation shows a "started"
 * notification and then starts the wrapped operation. The constructor subscribes to the wrapped
 * operation's finished event. When the job ends, that handler shows either a success notification
 * or a failure notification picked by the failure cause. The started, success and failure
 * notifications share one id. The missing-source-file notice gets its own id, so it shows
 * alongside them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Notifications;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.SaveData.SaveToCloudOperationDecorators
{
    public class SaveToCloudOperationNotifierDecorator : SaveToCloudOperationDecorator
    {
        /// <summary>
        /// Created once per decorator and reused as the id of the started, saved and failure
        /// notifications.
        /// </summary>
        private readonly Guid _notificationId;
        private readonly INotificationShower _notificationShower;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly ILanguageCloudUriHelper _languageCloudUriHelper;
        private readonly string _projectName;
        private readonly string _projectType;
        private readonly Guid _projectId;

        public SaveToCloudOperationNotifierDecorator(ISaveToCloudOperation saveToCloudOperation, 
            INotificationShower notificationShower, 
            IEventAggregator eventAggregator, 
            IMessageService messageService,
            IExceptionHandlingService exceptionHandlingService,
            ILanguageCloudUriHelper languageCloudUriHelper,
            IProjectMigrationWizardData projectMigrationWizardData,
            string projectName, 
            string projectType,
            Guid projectId) : base(saveToCloudOperation, projectMigrationWizardData)
        {
            _notificationId = Guid.NewGuid();
            _notificationShower = notificationShower;
            _eventAggregator = eventAggregator;
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;
            _languageCloudUriHelper = languageCloudUriHelper;
            _projectName = projectName;
            _projectType = projectType;
            _projectId = projectId;

            // Subscribes directly on the wrapped operation, so this handler runs whenever that
            // operation reports completion, including runs started through other wrappers.
            saveToCloudOperation.SaveToCloudJobFinishedEventHandler += SaveToCloudJobFinishedEvent;
        }

        public override void StartOperation()
        {
            // The started notification is owned by the local project id, because no cloud id
            // exists yet.
            _notificationShower
                .Create(StringResources.SaveToCloudStartedNotification, _notificationId)
                .WithOwner(_projectId)
                .WithAlwaysVisibleDetails(new List<string>
                    { string.Format(StringResources.SaveToCloudStartedDescriptionNotification, _projectName, _projectType) })
                .WithClearAction(_projectName)
                .Show(_projectName, StringResources.UploadCloudProjectsNotificationGroupTitle);

            // The notification is shown before the operation starts, so it is on screen before any
            // completion event can arrive.
            base.StartOperation();
        }

        private void SaveToCloudJobFinishedEvent(object sender, JobResultEventArgs e)
        {
            // The "as" cast yields null when ReturnedData is of another type. The failure branch
            // reads it with "?.", so a null there passes a null file name.
            var saveToCloudOperationReturnedData = e.ReturnedData as SaveToCloudOperationReturnedData;
            if (e.isJobFinishedWithoutErrors)
            {
                // On success the owner becomes the cloud project id taken from the returned data.
                // The link action opens that project in Language Cloud.
                _notificationShower
                    .Create(StringResources.LocalProjectSavedToCloudNotification, _notificationId)
                    .WithOwner(saveToCloudOperationReturnedData.LCProjectId.ToGuid())
                    .WithAlwaysVisibleDetails(new List<string>{ string.Format(StringResources.LocalProjectSavedToCloudDescriptionNotification, _projectName, _projectType) })
                    .WithLinkAction(new OpenProjectInLanguageCloudCommand(_projectName, _notificationId, saveToCloudOperationReturnedData.LCProjectId.ToGuid(), _eventAggregator, _languageCloudUriHelper))
                    .WithClearAction(_projectName)
                    .Show(_projectName, StringResources.UploadCloudProjectsNotificationGroupTitle);

                // The extra notice lists a description line followed by one line per file name.
                // For example, files a.docx and b.pdf give three detail lines. It uses a fresh
                // Guid, so it does not take the place of the success notification.
                if (saveToCloudOperationReturnedData.FilesWithoutNativeVersion.Any())
                {
                    var notificationMessage = new List<string>{ StringResources.SaveToCloudMissingSourceFileNotificationDescription };
                    saveToCloudOperationReturnedData.FilesWithoutNativeVersion.ForEach((fileName) => { notificationMessage.Add(fileName); });
                    _notificationShower
                        .Create(StringResources.SaveToCloudMissingSourceFileNotificationTitle, Guid.NewGuid())
                        .WithOwner(saveToCloudOperationReturnedData.LCProjectId.ToGuid())
                        .WithAlwaysVisibleDetails(notificationMessage)
                        .WithClearAction(_projectName)
                        .Show(_projectName, StringResources.UploadCloudProjectsNotificationGroupTitle);
                }
            }
            else
            {
                ShowFailureNotification(e.JobExceptionDetails, saveToCloudOperationReturnedData?.FileWithMissingPreTweakDependencyFile);
            }
        }

        /// <summary>
        /// Checks run in a fixed order, and the first match shows its notification and returns. A
        /// missing pre-tweak dependency file comes first, even when an exception is also present.
        /// Next, a null exception shows nothing. Then unauthorized or connection API errors, then
        /// offline, and last a generic failure.
        /// </summary>
        private void ShowFailureNotification(Exception exception, string fileWithMissingPreTweakDependencyFile)
        {
            if (!string.IsNullOrWhiteSpace(fileWithMissingPreTweakDependencyFile))
            {
                _notificationShower
                    .Create(StringResources.SaveToCloudFailedNotification, _notificationId)
                    .WithOwner(_projectId)
                    .WithAlwaysVisibleDetails(new List<string>{ string.Format(
                        StringResources.SaveToCloudFailedMissingSourcePreTweakedDescriptionNotification,
                        _projectName, fileWithMissingPreTweakDependencyFile) })
                    .WithClearAction(_projectName)
                    .Show(_projectName, StringResources.UploadCloudProjectsNotificationGroupTitle);

                return;
            }

            // With no exception and no dependency file name, no failure notification is shown.
            if (exception == null)
            {
                return;
            }

            // Unauthorized and connection failures share one message, formatted with the project
            // name only.
            if (exception is ApiClientSdk.Core.Exceptions.ApiUnauthorizedException || exception is ApiClientSdk.Core.Exceptions.ApiConnectionException)
            {
                _notificationShower
                    .Create(StringResources.ProjectUploadErrorNotificationTitle, _notificationId)
                    .WithOwner(_projectId)
                    .WithAlwaysVisibleDetails(new List<string>
                    { string.Format(StringResources.GeneralPage_DataLoadError, _projectName)})
                    .WithClearAction(_projectName)
                    .Show(_projectName, StringResources.UploadCloudProjectsNotificationGroupTitle);

                return;
            }

            // Checked after the API exceptions, so it only applies to exceptions that are none of
            // those types.
            if (exception is StudioOfflineException)
            {
                _notificationShower
                    .Create(StringResources.ProjectUploadErrorNotificationTitle, _notificationId)
                    .WithOwner(_projectId)
                    .WithAlwaysVisibleDetails(new List<string>
                    { string.Format(StringResources.ProjectUpload_InternetConnectionError, _projectName) })
                    .WithClearAction(_projectName)
                    .Show(_projectName, StringResources.UploadCloudProjectsNotificationGroupTitle);

                return;
            }

            // Only this generic case carries a link action, which opens the exception details
            // through the message and exception-handling services.
            _notificationShower
                .Create(StringResources.SaveToCloudFailedNotification, _notificationId)
                .WithOwner(_projectId)
                .WithAlwaysVisibleDetails(new List<string>
                    { string.Format(StringResources.SaveToCloudFailedDescriptionNotification, _projectName, _projectType) })
                .WithClearAction(_projectName)
                .WithLinkAction(new ShowOperationFailedDetailsWithMessageCommand(StringResources.SaveToCloudFailedNotification,
                exception, _projectName, _notificationId, _eventAggregator, _messageService, _exceptionHandlingService))
                .Show(_projectName, StringResources.UploadCloudProjectsNotificationGroupTitle);
        }
    }
}
