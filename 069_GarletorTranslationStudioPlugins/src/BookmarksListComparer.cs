/*
 * Orders bookmarks so those of type Last come after every other type. Two Last bookmarks, or two
 * non-Last ones, fall back to the base list comparison. For example, Last against Goto returns 1
 * and Goto against Last returns -1.
 */
#region Using directives
using System;
using System.Windows.Forms;
using Garletor.Desktop.IntegrationApi;
#endregion

namespace Garletor.TranslationStudio.Plugins.Bookmarks
{
    public class BookmarksListComparer : SortableListComparer<Bookmark> {
        public override Int32 Compare(Bookmark item1, Bookmark item2)
        {
            if (item1.BookmarkType == BookmarkType.Last)
            {
                if (item2.BookmarkType != BookmarkType.Last)
                {
                    return 1;
                }
            }
            else
            {
                if (item2.BookmarkType == BookmarkType.Last)
                {
                    if (item1.BookmarkType != BookmarkType.Last)
                    {
                        return -1;
                    }
                }
            }
            return base.Compare(item1, item2);

        }

    }
}
