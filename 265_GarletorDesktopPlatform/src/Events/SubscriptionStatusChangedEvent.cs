/*
 * Holds an empty event class whose type alone carries the notification.
 */
namespace Garletor.Desktop.Platform.Events
{
	public class SubscriptionStatusChangedEvent
	{
	}
}
