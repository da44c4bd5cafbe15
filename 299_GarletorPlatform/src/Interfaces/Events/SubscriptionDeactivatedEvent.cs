/*
 * Parameterless event with no data or state; its type is its entire content.
 */
namespace Garletor.Platform.Interfaces.Events
{
    public class SubscriptionDeactivatedEvent
    {
        public SubscriptionDeactivatedEvent()
        {
        }
    }
}
