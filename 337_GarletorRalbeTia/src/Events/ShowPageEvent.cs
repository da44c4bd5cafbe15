/*
 * Immutable message naming the page id a listener should show.
 */
namespace Garletor.RalbeTia.Events
{
  public class ShowPageEvent
  {
    public ShowPageEvent(string pageId)
    {
      PageId = pageId;
    }

    public string PageId { get; }
  }
}
