/*
 * Empty message type with no members; receivers learn only from its type.
 */
namespace Garletor.Desktop.Platform.Events
{
    public class CustomersChangedEvent
	{
		public CustomersChangedEvent()
		{
		}
	}
}
