using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    /// <summary>
    /// The names of the bookmarks opened so far, by their w:id, so a w:bookmarkEnd (which carries
    /// only the id) can be matched with its name.
    /// </summary>
    internal class BookmarkContext
    {
        private readonly Dictionary<string, string> _bookmarks = new Dictionary<string, string>();

        /// <summary>
        /// A second bookmark with the same id replaces the first.
        /// </summary>
        public virtual void AddBookmark(string id, string name)
        {
            _bookmarks[id] = name;
        }

        /// <summary>
        /// Null when no bookmark with the id was opened.
        /// </summary>
        public virtual string GetBookmark(string id)
        {
            _bookmarks.TryGetValue(id, out var name);
            return name;
        }
    }
}
