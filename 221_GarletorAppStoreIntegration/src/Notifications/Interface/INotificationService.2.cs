/*
 * Publishes and refreshes notifications, clears or updates one by Guid, and raises events when an
 * update launched from a notification starts and finishes; the two delegates share a signature yet
 * are distinct types.
 */
using System;

namespace Garletor.AppStoreIntegration.Notifications.Interface
{
    public delegate void StartedUpdateFromNotificationEventRaiser(Notification notification);
    public delegate void FinishUpdateFromNotificationEventRaiser(Notification notification);

    public interface INotificationService
    {
        event FinishUpdateFromNotificationEventRaiser FinishedUpdateFromNotification;
        event StartedUpdateFromNotificationEventRaiser StartedUpdateFromNotification;

        void ClearUsedNotification(Guid notificationId);

        void PublishNotifications();

        void UpdateNotificationButton(Guid notificationId, bool isDownloading = true);

        void UpdateNotifications();
    }
}
