/*
 * Bookmark navigation: going to a bookmark, or to the last segment in the current project or
 * anywhere, and checking whether those bookmarks exist. It also builds a predicate for each
 * BookmarksFilter, looks up and compares project files, and raises an event when auto bookmarks
 * update.
 */
using System;
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Bookmarks
{
	internal interface IBookmarkNavigator
	{
		event EventHandler AutoBookmarksUpdated;

		IEnumerable<IProjectFile> GetProjectFiles(ITranslatableDocument document);
		bool FilesAreEqual(ProjectFileInfo[] projectFileInfo, IEnumerable<IProjectFile> enumerable);
		Func<Bookmark, bool> GetBookmarksFilterFunc(BookmarksFilter filter);
		void GoToLastSegmentInCurrentProject();
		bool HasLastSegmentInCurrentProjectBookmark();
		bool HasLastSegmentAnywhere();
		void GoToLastSegmentAnywhere();
		void GoToBookmark(Bookmark bookmark);
	}
}
