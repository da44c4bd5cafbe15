/*
 * Shows the notifications for generating target files from Language Cloud, both for a whole
 * project and for single files, through the started, in-progress, completed, failed and
 * unauthorized stages. All of them share one group key, which is used for Show, for the clear
 * actions, for the commands and for ClearNotifications, so the removal event published there names
 * the same group the notifications were shown in. Completed notifications add a button that opens
 * the output folder, and failed ones add a link command that holds the exception and the exception
 * handling service. The notifier keeps no state beyond its injected services.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
    public class GenerateTargetFileLCNotifier : IGenerateTargetFileLCNotifier
    {
        #region Constants
        /// <summary>
        /// The only source of the group key; every method passes this value, so changing it moves
        /// all of these notifications and ClearNotifications together.
        /// </summary>
        private const string GenerateTargetFilesLCNotificationKey = "GenerateTargetFilesNotificationGroup";
        #endregion

        #region Fields
        /// <summary>
        /// Passed to the folder and failure-details commands, and used by ClearNotifications to
        /// publish the removal event.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly INotificationShower _notificationShower;
        #endregion  

        #region Constructors

        public GenerateTargetFileLCNotifier(IEventAggregator eventAggregator, IExceptionHandlingService exceptionHandlingService, INotificationShower notificationShower)
        {
            _eventAggregator = eventAggregator;
            _exceptionHandlingService = exceptionHandlingService;
            _notificationShower = notificationShower;
        }
        #endregion

        #region Notifications
        /// <summary>
        /// Project-level start and progress notifications use the plain clear action, unlike the
        /// file-level ones below.
        /// </summary>
        public void ShowProjectStartedNotification(Guid notificationId, string projectName, Guid projectId)
        {
            _notificationShower.Create(string.Format(StringResources.GenerateTargetFilesLCProjectStartedNotificationTitle, projectName), notificationId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>() { StringResources.GenerateTargetFilesLCProjectStartedNotificationDescription })
                .WithClearAction(GenerateTargetFilesLCNotificationKey)
                .Show(GenerateTargetFilesLCNotificationKey, StringResources.GenerateTargetFilesLCNotificationGroupTitle);
        }

        /// <summary>
        /// Same as the started notification except for the title and description resources.
        /// </summary>
        public void ShowProjectInProgressNotification(Guid notificationId, string projectName, Guid projectId)
        {
            _notificationShower.Create(string.Format(StringResources.GenerateTargetFilesLCProjectInProgressNotificationTitle, projectName), notificationId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>() { StringResources.GenerateTargetFilesLCProjectInProgressNotificationDescription })
                .WithClearAction(GenerateTargetFilesLCNotificationKey)
                .Show(GenerateTargetFilesLCNotificationKey, StringResources.GenerateTargetFilesLCNotificationGroupTitle);
        }

        /// <summary>
        /// The folder command receives path unchanged; the notifier does not check that it exists.
        /// </summary>
        public void ShowProjectCompletedNotification(Guid notificationId, string projectName, string path, Guid projectId)
        {
            var cmd = new OpenFolderCommand(GenerateTargetFilesLCNotificationKey, notificationId, _eventAggregator, path);
            _notificationShower.Create(string.Format(StringResources.GenerateTargetFilesLCProjectCompleteNotificationTitle, projectName), notificationId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>() { StringResources.GenerateTargetFilesLCProjectCompleteNotificationDescription })
                .WithAction(cmd)
                .WithClearAction(GenerateTargetFilesLCNotificationKey)
                .Show(GenerateTargetFilesLCNotificationKey, StringResources.GenerateTargetFilesLCNotificationGroupTitle);
        }

        /// <summary>
        /// The title is the same fixed failed text used by the file-level failure; only the details
        /// name the project.
        /// </summary>
        public void ShowProjectFailedNotification(Guid notificationId, string projectName, Guid projectId, Exception exception)
        {
            // The exception is kept in the command together with the exception handling service;
            // nothing from it appears in the notification text itself.
            var cmd = new Commands.ShowOperationFailedDetailsCommand(exception, GenerateTargetFilesLCNotificationKey, notificationId, _eventAggregator, _exceptionHandlingService);
            _notificationShower.Create(StringResources.GenerateTargetFilesLCFailedNotificationTitle, notificationId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>() { string.Format(StringResources.GenerateTargetFilesLCProjectFailedNotificationDescription, projectName) })
                .WithLinkAction(cmd)
                .WithClearAction(GenerateTargetFilesLCNotificationKey)
                .Show(GenerateTargetFilesLCNotificationKey, StringResources.GenerateTargetFilesLCNotificationGroupTitle);
        }

        /// <summary>
        /// No project id is taken, so the notification id is also passed as owner; the project name
        /// appears in both the title and the details.
        /// </summary>
        public void ShowProjectUnauthorizedNotification(Guid notificationId, string projectName)
        {
            _notificationShower.Create(string.Format(StringResources.GenerateTargetFilesLCUnauthorizedNotificationTitle, projectName), notificationId)
                .WithOwner(notificationId)
                .WithAlwaysVisibleDetails(new List<string>() { string.Format(StringResources.GenerateTargetFilesLCProjectUnauthorizedNotificationDescription, projectName) })
                .WithClearAction(GenerateTargetFilesLCNotificationKey)
                .Show(GenerateTargetFilesLCNotificationKey, StringResources.GenerateTargetFilesLCNotificationGroupTitle);
        }

        /// <summary>
        /// File-level start and progress notifications use the internal clear action instead of the
        /// plain clear action, and have no buttons.
        /// </summary>
        public void ShowFileStartedNotification(Guid notificationId, string fileName, Guid projectId)
        {
            _notificationShower.Create(string.Format(StringResources.GenerateTargetFilesLCStartedNotificationTitle, fileName), notificationId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>() { StringResources.GenerateTargetFilesLCStartedNotificationDescription })
                .WithInternalClearNotificationAction(GenerateTargetFilesLCNotificationKey)
                .Show(GenerateTargetFilesLCNotificationKey, StringResources.GenerateTargetFilesLCNotificationGroupTitle);
        }

        public void ShowFileInProgressNotification(Guid notificationId, string fileName, Guid projectId)
        {
            _notificationShower.Create(string.Format(StringResources.GenerateTargetFilesLCInProgressNotificationTitle, fileName), notificationId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>() { StringResources.GenerateTargetFilesLCInProgressNotificationDescription })
                .WithInternalClearNotificationAction(GenerateTargetFilesLCNotificationKey)
                .Show(GenerateTargetFilesLCNotificationKey, StringResources.GenerateTargetFilesLCNotificationGroupTitle);
        }

        /// <summary>
        /// Same shape as the project completion: an open-folder button for path, with the file name
        /// in the title.
        /// </summary>
        public void ShowFileCompletedNotification(Guid notificationId, string fileName, string path, Guid projectId)
        {
            var cmd = new OpenFolderCommand(GenerateTargetFilesLCNotificationKey, notificationId, _eventAggregator, path);
            _notificationShower.Create(string.Format(StringResources.GenerateTargetFilesLCCompleteNotificationTitle, fileName), notificationId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>() { StringResources.GenerateTargetFilesLCCompleteNotificationDescription })
                .WithAction(cmd)
                .WithClearAction(GenerateTargetFilesLCNotificationKey)
                .Show(GenerateTargetFilesLCNotificationKey, StringResources.GenerateTargetFilesLCNotificationGroupTitle);
        }

        /// <summary>
        /// The details are formatted with the project name first and the file name second, so the
        /// resource string's placeholders must follow that order.
        /// </summary>
        public void ShowFileFailedNotification(Guid notificationId, string projectName, string fileName, Guid projectId, Exception exception)
        {
            var cmd = new Commands.ShowOperationFailedDetailsCommand(exception, GenerateTargetFilesLCNotificationKey, notificationId, _eventAggregator, _exceptionHandlingService);
            _notificationShower.Create(StringResources.GenerateTargetFilesLCFailedNotificationTitle, notificationId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>() { string.Format(StringResources.GenerateTargetFilesLCFailedNotificationDescription, projectName, fileName) })
                .WithLinkAction(cmd)
                .WithClearAction(GenerateTargetFilesLCNotificationKey)
                .Show(GenerateTargetFilesLCNotificationKey, StringResources.GenerateTargetFilesLCNotificationGroupTitle);
        }

        /// <summary>
        /// Removes a notification by publishing a removal event with this group key and the given
        /// id, rather than through the notification shower.
        /// </summary>
        public void ClearNotifications(Guid notificationId)
        {
            _eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(GenerateTargetFilesLCNotificationKey, notificationId));
        }
        
        #endregion
    }
}
