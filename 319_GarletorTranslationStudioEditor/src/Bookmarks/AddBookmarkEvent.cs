/*
 * Carries the bookmark being added as the payload of an event.
 */
namespace Garletor.TranslationStudio.Editor.Bookmarks
{
    internal class AddBookmarkEvent
    {
        public AddBookmarkEvent(Bookmark bookmark)
        {
            Bookmark = bookmark;
        }
        public Bookmark Bookmark { get; }
    }
}
