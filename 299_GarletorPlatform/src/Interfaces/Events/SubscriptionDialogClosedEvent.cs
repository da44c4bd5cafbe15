/*
 * Data-free event with no members beyond an empty constructor; only its type carries meaning.
 */
namespace Garletor.Platform.Interfaces.Events
{
    public class SubscriptionDialogClosedEvent
    {
        public SubscriptionDialogClosedEvent()
        {
        }
    }
}
