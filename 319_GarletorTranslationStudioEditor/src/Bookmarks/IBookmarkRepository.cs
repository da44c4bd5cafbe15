/*
 * Holds the bookmark list and its config. It adds, removes and loads bookmarks, and raises events
 * on changes and on save.
 */
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Editor.Bookmarks
{
	public interface IBookmarkRepository
	{
		event EventHandler RepositoryChanged;
		event EventHandler OnSave;

		List<Bookmark> Bookmarks { get; }

		BooksmarksConfig Config { get; }

		void AddBookmark(Bookmark bookmark);

		void Remove(IEnumerable<Bookmark> bookmarks);

		void Load();
	}
}
