/*
 * Also carries no data, so only its type signals the notification.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.Helpers
{
    public class SubscriptionDialogClosedEvent
    {
        public SubscriptionDialogClosedEvent()
        {
        }
    }
}
