/*
 * Builds a dismissible notification for an unauthorized-file-access exception, titled with the
 * file's name and language code. Publish adds it to the accept-or-reject task group and then asks
 * the notifications view to show. The notification id is the file's guid, so repeated failures on
 * the same file target a single entry.
 */
using System;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Model;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Common.Files
{
    public class UnauthorizedFileAccessNotification
    {
        /// <summary>
        /// The same key names the group for adding, for removing and for the clear action, so all
        /// three must agree.
        /// </summary>
        private const string AcceptOrRejectTaskNotificationKey = "AcceptOrRejectTaskNotificationGroup";
        private readonly Notifications _notification;

        public UnauthorizedFileAccessNotification(UnauthorizedFileAccessException unauthorizedFileAccessException)
        {
            var file = unauthorizedFileAccessException.File;
            // When File is null a fresh id is used, matching the null guard in the title below.
            var notificationId = file?.Guid ?? Guid.NewGuid();

            _notification = new Notifications
            {
                Id = notificationId,
                Title = string.Format(StringResources.UnauthorizedFileAccess_Title,
                    file?.Filename,
                    file?.Language?.IsoAbbreviation),
                AlwaysVisibleDetails =
                {
                    StringResources.UnauthorizedFileAccess_Details
                },
                AllowsUserToDismiss = true,
                ClearNotificationAction = new ClearNotificationAction(AcceptOrRejectTaskNotificationKey, notificationId)
            };
        }

        public void Publish()
        {
            var aggregator = GlobalServices.Context.GetService<IEventAggregator>();

            // Any entry with the same id is removed from the group first, so publishing again for
            // the same file replaces it rather than adding a second.
            aggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(
                AcceptOrRejectTaskNotificationKey,
                _notification.Id));

            aggregator.Publish(new AddNotificationOrCreateGroupEvent(
                AcceptOrRejectTaskNotificationKey,
                _notification,
                StringResources.TaskHandlerNotificationGroup_Title));

            aggregator.Publish(new ShowNotificationsViewEvent(true, true));
        }
    }
}
