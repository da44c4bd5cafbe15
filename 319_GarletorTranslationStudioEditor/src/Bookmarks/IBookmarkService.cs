/*
 * Declares the bookmark operations used by the editor's ribbon: listing, filtering, adding,
 * editing, deleting and jumping to bookmarks, plus a "last segment" bookmark that can be looked up
 * across all projects or per project.
 */
using System;
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.ProjectManagement;
// ReSharper disable InconsistentNaming

namespace Garletor.TranslationStudio.Editor.Bookmarks
{
    public interface IBookmarkService
    {
        SortableList<Bookmark> BookmarksView { get; }
        bool CanAddBookmark { get; }
        BookmarksFilter Filter { get; set; }
        /// <summary>
        /// There is no property-changed notification for this flag; listeners re-read it when
        /// LastSegmentChanged fires.
        /// </summary>
        bool HasLastSegment { get; }
        event EventHandler CurrentDocumentChanged;
        event EventHandler LastSegmentChanged;
        void DeleteBookmark(Bookmark b);
        IEnumerable<Bookmark> GetAllBookmarks();
        Bookmark GetLastSegmentAnywhereBookmark();
        Bookmark GetLastSegmentInProjectBookmark(Garletor.ProjectApi.IProject project);
        bool GotoBookmark(Bookmark bookmark);
        void GotoLastSegment();
        void GotoLastSegment(Garletor.ProjectApi.IProject project);
        void GotoLastSegmentInCurrentProject();
        bool HasLastSegmentInProject(Garletor.ProjectApi.IProject project);
        Bookmark ShowAddBookmarkDialog();
        void ShowEditBookmarkDialog(Bookmark bookmark);
    }
}
