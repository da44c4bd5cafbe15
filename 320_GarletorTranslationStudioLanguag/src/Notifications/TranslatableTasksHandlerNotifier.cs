using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.Files.Actions;
using Garletor.TranslationStudio.LanguageCloud.Commands.LanguageCloudStart;
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
    /// <summary>
    /// This class is defining how to show each notification 
    /// </summary>
    public class TranslatableTasksHandlerNotifier : ITranslatableTasksHandlerNotifier
    {
        /// <summary>
        /// Every notification from this class goes into the "LCTaskNotificationGroup" group, and
        /// its clear action targets that same key.
        /// </summary>
        private readonly INotificationShower _notificationShower;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILanguageCloudUriHelper _languageCloudUriHelper;
        private readonly IProcessStarter _processStarter;

        public TranslatableTasksHandlerNotifier(INotificationShower notificationShower, IEventAggregator eventAggregator, ILanguageCloudUriHelper languageCloudUriHelper, IProcessStarter processStarter)
        {
            _notificationShower = notificationShower;
            _eventAggregator = eventAggregator;
            _languageCloudUriHelper = languageCloudUriHelper;
            _processStarter = processStarter;
        }

        /// <summary>
        /// Shows a notification that some tasks are unassigned and therefore will not be available for the user to work on them
        /// </summary>
        /// <param name="ownerID">Task project id</param>
        /// <param name="notificationID">Unique id per notification</param>
        /// <param name="title">Title</param>
        /// <param name="details">Details</param>
        /// <param name="fileNames">File names of the unassigned tasks</param>
        public void ShowUnavailableTasksNotification(Guid ownerID, Guid notificationID, string title, List<string> details, List<string> fileNames)
        {
            // Shown with Show rather than ShowOneTime, so each call with a new notificationID adds
            // another entry to the group.
            _notificationShower.Create(title, notificationID)
                 .WithOwner(ownerID)
                 .WithAlwaysVisibleDetails(details)
                 .WithCollapsibleDetails(fileNames)
                 .WithClearAction("LCTaskNotificationGroup")
                 .Show("LCTaskNotificationGroup", StringResources.TranslatableTaskHandler_NotitficationGroupTitle);
        }

        /// <summary>
        /// Shows a notification containing files that are being used in another task. This action will have a hyperlink 
        /// redirecting the user to the browser where those tasks can be activated.
        /// </summary>
        /// <param name="ownerID">Task project id</param>
        /// <param name="notificationID">Unique id per notification</param>
        /// <param name="title">Title</param>
        /// <param name="details">Details</param>
        /// <param name="fileNames">File names of the tasks with multiple users</param>
        public void ShowMultiUserTasksNotification(Guid ownerID, Guid notificationID, string title, List<string> details, List<string> fileNames)
        {
            //Create action : that will have a hyperlink redirecting the user to the browser
            var command = new OpenActiveTasksInLanguageCloudCommand("LCTaskNotificationGroup", notificationID, _eventAggregator, _languageCloudUriHelper, _processStarter);

            // The link command gets the same group key and notificationID, so clicking it removes
            // this exact notification.
            _notificationShower.Create(title, notificationID)
                        .WithOwner(ownerID)
                        .WithAlwaysVisibleDetails(details)
                        .WithCollapsibleDetails(fileNames)
                        .WithLinkAction(command)
                        .WithClearAction("LCTaskNotificationGroup")
                        .Show("LCTaskNotificationGroup", StringResources.TranslatableTaskHandler_NotitficationGroupTitle);

        }

        /// <summary>
        /// Shows a notification containing that their file(s) are still being processed.
        /// </summary>
        /// <param name="ownerID">Task project id</param>
        /// <param name="notificationID">Unique id per notification</param>
        /// <param name="title">Title</param>
        /// <param name="details">Details</param>
        public void ShowFilePreviewInProgressNotification(Guid ownerID, Guid notificationID, string title, List<string> details)
        {
            //Create action : basic notification that their files are still being processed
            _notificationShower.Create(title, notificationID)
                         .WithOwner(ownerID)
                         .WithAlwaysVisibleDetails(details)
                         .WithClearAction("LCTaskNotificationGroup")
                         .Show("LCTaskNotificationGroup", StringResources.TranslatableTaskHandler_NotitficationGroupTitle);
        }

        /// <summary>
        /// Shows a notification that all tasks have been completed (with or without errors)
        /// </summary>
        /// <param name="ownerID">Task project id</param>
        /// <param name="notificationID">Unique id per notification</param>
        /// <param name="title">Title</param>
        /// <param name="details">Details</param>
        public void ShowTaskCompletedNotification(Guid ownerID, Guid notificationID, string title, List<string> details)
        {
            // Completion is reported the same way whether or not there were errors; any errors
            // must already be in details.
            _notificationShower.Create(title, notificationID)
                       .WithOwner(ownerID)
                       .WithAlwaysVisibleDetails(details)
                       .WithClearAction("LCTaskNotificationGroup")
                       .Show("LCTaskNotificationGroup", StringResources.TranslatableTaskHandler_NotitficationGroupTitle);
        }
    }
}
