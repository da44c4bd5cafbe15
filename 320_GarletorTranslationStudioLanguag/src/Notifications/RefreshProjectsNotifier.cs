/*
 * Turns project refresh failures into entries of one notification group and publishes them through
 * the event aggregator. NotifyErrorOccured reports a single project, while
 * ShowLoadCloudProjectsFailedNotification summarises failed accounts. Both go through
 * AddNotification, which publishes remove, add-or-create-group and show-view events in that order
 * under the shared key. FormatErrorCode maps the two known error codes to resource texts for the
 * account summary. The class keeps no state beyond the aggregator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
    public class RefreshProjectsNotifier : IRefreshProjectsNotifier
    {
        public static readonly Guid NotificationId = Guid.NewGuid();
        private const string RefreshProjectsNotificationKey = "RefreshProjectsNotificationKey";
        private const string Pattern = "{0} ({1})";
        private readonly IEventAggregator _aggregator;

        public RefreshProjectsNotifier(IEventAggregator aggregator)
        {
            _aggregator = aggregator;
        }


        /// <summary>
        /// Each call builds a notification with a fresh id, but AddNotification receives
        /// projectGuid. The remove event therefore targets projectGuid, while the clear action
        /// targets the new id.
        /// </summary>
        public void NotifyErrorOccured(Guid projectGuid, string projectName)
        {
            var id = Guid.NewGuid();
            var notification = new Garletor.Desktop.Platform.Implementation.Notifications.Model.Notifications
            {
                Id = id,
                Title = StringResources.RefreshProjectsFailedNotificationTitle,

                AlwaysVisibleDetails =
                {
                    string.Format(
                        StringResources.RefreshProjectFailedNotificationDescription, projectName)
                },
                AllowsUserToDismiss = true,
                ClearNotificationAction = new ClearNotificationAction(RefreshProjectsNotificationKey, id)
            };
            AddNotification(notification, projectGuid);
        }

        /// <summary>
        /// Keys are account names and values are error codes. Each pair becomes a line such as
        /// "acme (text)", and the lines are joined with "\n" into the first detail. An empty
        /// dictionary gives an empty first line. A null dictionary throws.
        /// </summary>
        public void ShowLoadCloudProjectsFailedNotification(Dictionary<string, string> accounts)
        {
            var notification = new Garletor.Desktop.Platform.Implementation.Notifications.Model.Notifications
            {
                Id = NotificationId,
                Title = StringResources.LanguageCloudGetProjectsFailed_NotificationTitle,

                AlwaysVisibleDetails =
                {
                    string.Join("\n", accounts.Select(x => string.Format(Pattern, x.Key, FormatErrorCode(x.Value))).ToArray()),
                    StringResources.LanguageCloudGetProjectsFailed_NotificationDescription
                },
                AllowsUserToDismiss = true,
                ClearNotificationAction = new ClearNotificationAction(RefreshProjectsNotificationKey, NotificationId)
            };

    
            AddNotification(notification, notification.Id);
        }

        private void AddNotification(INotification notification, Guid notificationId)
        {
            _aggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(RefreshProjectsNotificationKey, notificationId));
            _aggregator.Publish(new AddNotificationOrCreateGroupEvent(RefreshProjectsNotificationKey, notification, StringResources.RefreshProjectsNotificationGroupTitle));
            _aggregator.Publish(new ShowNotificationsViewEvent(true, true));
        }

        /// <summary>
        /// Compares exact, case-sensitive strings. Any other code, including an empty one, becomes
        /// an empty string, so the line reads "acme ()". A null code throws before either
        /// comparison.
        /// </summary>
        private string FormatErrorCode(string errorCode)
        {
            return errorCode.Equals(@"ErrorCodeUnauthorized")
                ? StringResources.LanguageCloudErrorNotification_Unauthorized : errorCode.Equals(@"ErrorCodeValidation")
                    ? StringResources.LanguageCloudErrorNotification_Validation : string.Empty;
        }
    }
}
