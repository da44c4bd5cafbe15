/*
 * Holds bookmark settings, defaulting to no jump to the latest segment on document open and the
 * any-document list filter.
 */
namespace Garletor.TranslationStudio.Editor.Bookmarks
{
    public class BooksmarksConfig
    {
        public BooksmarksConfig()
        {
            JumpToLatestSegmentWhenOpeningDocument = false;
            BookmarksFilter = BookmarksFilter.AnyDocument;
        }

        public bool JumpToLatestSegmentWhenOpeningDocument { get; set; }

        public BookmarksFilter BookmarksFilter { get; set; }
    }
}
