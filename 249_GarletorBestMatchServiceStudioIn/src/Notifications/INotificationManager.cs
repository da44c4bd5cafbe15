/*
 * Declares one call that shows the quota-reached notification.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.Notifications
{
    public interface INotificationManager
    {
        void ShowQuotaReachedNotification();
    }
}
