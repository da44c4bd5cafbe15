/*
 * Orders bookmarks so that every automatic bookmark comes before any Manual one, using the base
 * list comparison within each group.
 */
namespace Garletor.TranslationStudio.Editor.Bookmarks
{
    /// <summary>
    /// The bookmarks comparer.
    /// </summary>
    public class BookmarksListComparer : SortableListComparer<Bookmark>
    {
        /// <summary>
        /// For example, (Manual, LastSegmentAnywhere) gives 1, (LastSegmentInDocument, Manual)
        /// gives -1, and two Manual bookmarks go to base.Compare.
        /// </summary>
        public override int Compare(Bookmark item1, Bookmark item2)
        {
            if (item1.BookmarkType == BookmarkType.Manual)
            {
                if (item2.BookmarkType != BookmarkType.Manual)
                {
                    return 1;
                }
            }
            else if (item2.BookmarkType == BookmarkType.Manual && item1.BookmarkType != BookmarkType.Manual)
            {
                return -1;
            }

            return base.Compare(item1, item2);
        }
    }
}
