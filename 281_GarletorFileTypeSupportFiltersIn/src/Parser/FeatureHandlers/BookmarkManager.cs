/*
 * Maps bookmarks to the text items they point at, so a later reference can find its bookmark. Text
 * destinations must be added before AddBookmarks runs, because a bookmark is kept only when its
 * HyperlinkDestination matches a registered destination. It is then keyed by that destination's
 * DestinationTextItem, which GetBookmark matches against a reference's Self.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Objects;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Common;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser.FeatureHandlers
{
    public class BookmarkManager
    {
        private IDictionary<string, Bookmark> bookmarks = new Dictionary<string, Bookmark>();
        private IDictionary<string, HyperlinkTextDestination> textDestinations = new Dictionary<string, HyperlinkTextDestination>();

        public void AddTextDestination(HyperlinkTextDestination textDestination)
		{
            // Dictionary.Add throws on a second destination with the same Self.
            textDestinations.Add(textDestination.Self, textDestination);
        }

        public HyperlinkTextDestination GetTextDestination(string textDestinationId)
		{
            return Helper.TryGetValue(textDestinations, textDestinationId);
        }

        public void AddBookmarks(IList<Bookmark> bookmarkList)
		{
            foreach (Bookmark bookmark in bookmarkList)
			{
                // Bookmarks with no destination, or an unknown one, are dropped rather than
                // stored.
                if (bookmark.HyperlinkDestination != null && textDestinations.TryGetValue(bookmark.HyperlinkDestination, out var hyperlinkTextDestination))
				{
                    // Add throws if two bookmarks resolve to the same text item.
                    bookmarks.Add(hyperlinkTextDestination.DestinationTextItem, bookmark);
                }
            }
        }

        public Bookmark GetBookmark(Reference reference)
		{
            if (reference.IsPreviousTheSame()) return null;

            return Helper.TryGetValue(bookmarks, reference.Self);
        }
    }
}
