/*
 * Declares four notification levels and a notifier that shows a message, given an API context.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.UI
{
    public enum NotificationLevel
    {
        Information, Warning, Error, None
    }
    public interface ISubscriptionNotifier
    {
        void Show(NotificationMessages notificationMessage, IApiContext apiContext);
    }
}
