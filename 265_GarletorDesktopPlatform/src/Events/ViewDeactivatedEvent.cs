/*
 * Carries the identifier of a view that has just been deactivated.
 */
namespace Garletor.Desktop.Platform.Events
{
	public class ViewDeactivatedEvent
	{
		public ViewDeactivatedEvent(string viewId)
		{
			ViewId = viewId;
		}

		public string ViewId { get; }
	}
}
