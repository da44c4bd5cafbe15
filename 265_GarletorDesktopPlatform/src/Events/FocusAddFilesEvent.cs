/*
 * Empty message type; publishing it conveys nothing beyond the type itself.
 */
namespace Garletor.Desktop.Platform.Events
{
    public class FocusAddFilesEvent
	{
		public FocusAddFilesEvent()
		{
		}
	}
}
