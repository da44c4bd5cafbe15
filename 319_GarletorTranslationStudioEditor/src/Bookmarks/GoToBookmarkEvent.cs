/*
 * Carries one bookmark, fixed at construction, as the payload of a go-to-bookmark event.
 */
namespace Garletor.TranslationStudio.Editor.Bookmarks
{
    internal class GoToBookmarkEvent
    {
        public GoToBookmarkEvent(Bookmark bookmark)
        {
            Bookmark = bookmark;
        }

        public Bookmark Bookmark { get; }
    }
}
