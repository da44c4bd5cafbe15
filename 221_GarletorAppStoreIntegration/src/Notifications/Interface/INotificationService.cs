/*
 * Contract for publishing and updating notifications, clearing one by its Guid, and switching a
 * notification's button into or out of a downloading state. Two events report when an update
 * started from a notification begins and ends.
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

        /// <summary>
        /// isDownloading defaults to true when the caller omits it.
        /// </summary>
        void UpdateNotificationButton(Guid notificationId, bool isDownloading = true);

        void UpdateNotifications();
        }
}
