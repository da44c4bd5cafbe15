/*
 * Carries one view id string, fixed at construction and read-only afterwards.
 */
namespace Garletor.Desktop.Platform.Events
{
    public class ViewActivatedEvent
	{
		public ViewActivatedEvent(string viewId)
		{
			ViewId = viewId;
		}

		public string ViewId { get; }
	}
}
