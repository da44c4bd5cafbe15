/*
 * Empty message type with no members; only its type is meaningful.
 */
namespace Garletor.Desktop.Platform.Events
{
    public class ReturnFocusEvent
	{
		public ReturnFocusEvent()
		{
		}
	}
}
