/*
 * Keeps the user's bookmarks and three automatic "last segment" bookmarks (anywhere, per project
 * and per document) in step with what the editor shows. It also builds the filtered, sorted list
 * that the bookmarks view displays. Nothing works until the main window's Initialized event fires:
 * that handler fetches the editor and project services, subscribes to document and project events,
 * and fills the view. Opening or activating a document rewires the active-segment subscription and
 * finds or creates the automatic bookmarks, and each later segment move rewrites them in place.
 * Navigating to a bookmark sets a flag so that the segment moves it causes don't overwrite them,
 * and the repository is saved when the window closes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.ComponentModel;
using System;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Editing;

namespace Garletor.TranslationStudio.Editor.Bookmarks
{
	/// <summary>
	/// Manages <see cref="Bookmark"/>s and notifies subscribers when the current document or the last segment has changed.
	/// </summary>
	internal class BookmarkService : IBookmarkService
	{
		#region Private members

		private readonly IBookmarkRepository _bookmarkRepository;
		private readonly IDisplayService _displayService;
		private readonly ILogger<BookmarkService> _log;
		/// <summary>
		/// Translatable documents open in the editor, added on open and removed on close; the
		/// AllOpenDocuments filter matches bookmarks against this list.
		/// </summary>
		private readonly List<ITranslatableDocument> _documents = new List<ITranslatableDocument>();
		/// <summary>
		/// Document whose side-by-side view is subscribed for active-segment changes; it is
		/// replaced in OnActiveDocumentChanged.
		/// </summary>
		private ITranslatableDocument _currentDocument;
		private IEditorService _editorService;
		/// <summary>
		/// True only while GotoBookmark runs, so UpdateAutoBookmarks ignores the segment moves that
		/// navigation causes.
		/// </summary>
		private bool _goingToBookmark;
		/// <summary>
		/// The three cached automatic bookmarks are the repository's own objects, edited in place
		/// by UpdateAutoBookmarks; that method does nothing unless all three are set.
		/// </summary>
		private Bookmark _lastSegmentAnywhereBookmark;
		private Bookmark _lastSegmentInDocumentBookmark;
		private Bookmark _lastSegmentInProjectBookmark;
		private IProjectManagementService _projectManagementService;

		#endregion

		public BookmarkService(IBookmarkRepository bookmarkRepository, IStudioWindow window, IDisplayService displayService, ILogger<BookmarkService> log)
		{
			_bookmarkRepository = bookmarkRepository;
			_displayService = displayService;
			_log = log;

			// Starts empty and is filled the first time UpdateBookmarksView runs, on window
			// initialization; BookmarksListComparer keeps it ordered.
			BookmarksView = new SortableList<Bookmark>
			{
				Comparer = new BookmarksListComparer()
			};

			// The editor and project services are only fetched in this handler, so members that
			// use them need the window to have initialized first.
			window.Initialized += HandleWindowInitialized;
			window.Closing += HandleApplicationClosing;
		}

		#region IBookmarkService

		/// <summary>
		/// Occurs when the current document has changed.
		/// </summary>
		public event EventHandler CurrentDocumentChanged;

		/// <summary>
		/// Occurs when the last segment changes.
		/// </summary>
		public event EventHandler LastSegmentChanged;

		/// <summary>
		/// Gets the collection of bookmarks visible according to the current <see cref="Filter"/>.
		/// </summary>
		public SortableList<Bookmark> BookmarksView { get; private set; }

		/// <summary>
		/// Gets a value indicating whether a bookmark can be added to the current document.
		/// </summary>
		public bool CanAddBookmark => _currentDocument != null;

		/// <summary>
		/// Gets or sets the <see cref="BookmarksFilter"/>.
		/// Changing this property will update the <see cref="BookmarksView"/> collection.
		/// </summary>
		public BookmarksFilter Filter
		{
			get { return _bookmarkRepository.Config.BookmarksFilter; }
			set
			{
				// Skipping an unchanged value avoids clearing and rebuilding the view.
				if (Filter == value)
				{
					return;
				}

				// The filter lives in the repository's Config, and the getter reads it back from
				// there.
				_bookmarkRepository.Config.BookmarksFilter = value;
				UpdateBookmarksView();
			}
		}

		/// <summary>
		/// Gets a value indicating whether the last segment bookmark (global) has been set.
		/// </summary>
		public bool HasLastSegment
		{
			get
			{
				// Reads the cached field set while a document is active, not the repository, so it
				// stays false until a translatable document has been active.
				return _lastSegmentAnywhereBookmark != null;
			}
		}

		#endregion

		#region IBookmarkService methods

		/// <summary>
		/// Deletes the specified bookmark.
		/// </summary>
		/// <param name="b">Bookmark to be deleted.</param>
		public void DeleteBookmark(Bookmark b)
		{
			// Removed from both the repository and the displayed list so the two stay consistent.
			_bookmarkRepository.Remove(b);
			BookmarksView.Remove(b);
		}

		/// <summary>
		/// Gets all bookmarks.
		/// </summary>
		/// <returns>All bookmarks.</returns>
		public IEnumerable<Bookmark> GetAllBookmarks()
		{
			return _bookmarkRepository.Bookmarks;
		}

		/// <summary>
		/// Gets the last segment bookmark (global).
		/// </summary>
		/// <returns></returns>
		public Bookmark GetLastSegmentAnywhereBookmark()
		{
			// Returns the first match, or null when none has been created yet.
			return _bookmarkRepository.Bookmarks.FirstOrDefault(b => b.BookmarkType == BookmarkType.LastSegmentAnywhere);
		}

		/// <summary>
		/// Gets the last segment in the provided <paramref name="project"/> bookmark.
		/// </summary>
		/// <param name="project"></param>
		/// <returns></returns>
		public Bookmark GetLastSegmentInProjectBookmark(IProject project)
		{
			// There is one per project, matched by the project's Guid.
			return _bookmarkRepository.Bookmarks.FirstOrDefault(b => b.BookmarkType == BookmarkType.LastSegmentInProject && b.ProjectId == project.Guid);
		}

		/// <summary>
		/// Goes to the specified <paramref name="bookmark"/>.
		/// </summary>
		/// <param name="bookmark">The bookmark to go to.</param>
		/// <returns>true, if the <paramref name="bookmark"/> was found.</returns>
		/// <exception cref="System.ArgumentException">If the <paramref name="bookmark"/>'s files are not found.</exception>
		public bool GotoBookmark(Bookmark bookmark)
		{
			// Null input, as from GotoLastSegment when no such bookmark exists, returns false
			// quietly.
			if (bookmark == null)
			{
				return false;
			}
			try
			{
				// Reset in the finally block on every exit path, including the early returns and
				// exceptions.
				_goingToBookmark = true;

				var project = _projectManagementService.Projects.FirstOrDefault(p => p.Guid == bookmark.ProjectId);
				if (project == null)
				{
					return false;
				}

				var bookmarkFileIds = bookmark.Files.Select(f => f.Id);
				// Keeps project files whose Guid appears in the bookmark; the exception is thrown
				// only when the project returns no file list at all.
				var files = project.GetTranslatableFiles()?.Where(f => bookmarkFileIds.Contains(f.Guid));
				if (files == null)
				{
					throw new ArgumentException(StringResources.FileNotFoundInProject);
				}

				// The matched files are opened together as one merged document.
				var doc = _editorService.OpenTranslatableFilesMerged(files.ToArray()) as ITranslatableDocument;
				if (doc == null)
				{
					return false;
				}

				var view = doc.ActiveView.DocumentView as ISideBySideDocumentEditingView;
				// Only a true result counts as success.
				return view.GoToSegmentNumber(bookmark.SegmentNumber, true) == true;
			}
			catch (InvalidOperationException e)
			{
				// Only InvalidOperationException is logged and turned into false; the
				// ArgumentException above reaches the caller.
				_log.LogWarning(e, "Goto Bookmark failed");
				return false;
			}
			finally
			{
				_goingToBookmark = false;
			}
		}

		/// <summary>
		/// Goes to the last segment anywhere.
		/// </summary>
		public void GotoLastSegment()
		{
			GotoBookmark(GetLastSegmentAnywhereBookmark());
		}

		/// <summary>
		/// Goes to the last segment in the provided <paramref name="project"/>.
		/// </summary>
		/// <param name="project">The project.</param>
		public void GotoLastSegment(IProject project)
		{
			GotoBookmark(GetLastSegmentInProjectBookmark(project));
		}

		/// <summary>
		/// Goes to the last segment in the current <see cref="IProject"/>.
		/// </summary>
		public void GotoLastSegmentInCurrentProject()
		{
			// Uses whatever project is current at the time of the call.
			GotoLastSegment(_projectManagementService.CurrentProject);
		}

		/// <summary>
		/// Checks whether last segment was set for the provided <paramref name="project"/>.
		/// </summary>
		/// <param name="project">The project.</param>
		/// <returns>true if the bookmark has been set for the <paramref name="project"/> otherwise false.</returns>
		public bool HasLastSegmentInProject(IProject project)
		{
			return GetLastSegmentInProjectBookmark(project) != null;
		}

		/// <summary>
		/// Shows the Add Bookmark dialog, adds a new bookmark if the dialog was confirmed.
		/// </summary>
		public Bookmark ShowAddBookmarkDialog()
		{
			// Notes start empty; a cancelled dialog returns null and adds nothing.
			var data = new BookmarkDialogData { Title = StringResources.AddBookmark, Icon = new Icon(StringResources.bookmark_blue_add, new Size(32, 32)), Notes = string.Empty };
			if (_displayService.ShowDialog<IWindow<BookmarkDialogData>, BookmarkDialogData>(data) != true)
			{
				return null;
			}

			var bookmark = AddBookmark(data.Notes);
			return bookmark;
		}

		/// <summary>
		/// Shows the edit bookmark dialog.
		/// </summary>
		public void ShowEditBookmarkDialog(Bookmark bookmark)
		{
			// Prefilled with the bookmark's text. On confirm only Text changes; the change stays
			// on the object until the repository is saved at closing, and the view is not
			// re-sorted.
			var data = new BookmarkDialogData { Title = StringResources.EditBookmark, Icon = new Icon(StringResources.bookmark_blue_edit, new Size(32, 32)), Notes = bookmark.Text };
			if (_displayService.ShowDialog<IWindow<BookmarkDialogData>, BookmarkDialogData>(data) == true)
			{
				bookmark.Text = data.Notes;
			}
		}

		#endregion

		#region IBookmarkService events

		/// <summary>
		/// Raised last in OnActiveDocumentChanged, after the view has been rebuilt.
		/// </summary>
		protected void OnCurrentDocumentChanged()
		{
			CurrentDocumentChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raised only after UpdateAutoBookmarks has written the new position into all three
		/// automatic bookmarks.
		/// </summary>
		protected virtual void OnLastSegmentChanged()
		{
			LastSegmentChanged?.Invoke(this, EventArgs.Empty);
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Dialog-created bookmarks are always Manual, the only type the Filter applies to.
		/// </summary>
		private Bookmark AddBookmark(string notes)
		{
			return AddBookmark(notes, BookmarkType.Manual);
		}

		/// <summary>
		/// Adds a <see cref="Bookmark"/> of the provided <paramref name="type"/> with current file and segment information for the provided <paramref name="notes"/>.
		/// </summary>
		/// <param name="notes">The bookmark name or other notes for the bookmarked segment and file.</param>
		/// <param name="type">The type of the bookmark.</param>
		/// <returns>The newly created bookmark.</returns>
		private Bookmark AddBookmark(string notes, BookmarkType type)
		{
			// Returns null and adds nothing when there is no active translatable document, no
			// side-by-side view with an active segment, no segment pair for that segment, or a
			// file index outside the document's files.
			if (!(_editorService.ActiveDocument is ITranslatableDocument doc))
			{
				_log.LogError("Cannot add bookmark: No active document.");
				return null;
			}

			var project = doc.Descriptor.Project;
			var files = doc.Descriptor.TranslatableFiles;
			var editingView = doc.ActiveView.DocumentView as ISideBySideDocumentEditingView;
			if (editingView == null || !editingView.HasActiveSegment)
			{
				return null;
			}

			var segment = editingView.ActiveTargetSegment.Segment;
			var sp = segment.ParentParagraphUnit?.GetSegmentPair(segment.Properties.Id);

			if (sp == null)
			{
				return null;
			}

			// Index of the file holding the active segment within the document's translatable
			// files; for a merged document of 3 files, only 0 to 2 are used and anything else
			// returns null.
			var i = FilterFrameworkUtilities.GetFileIndex(doc.NativeBilingualDocument.Target,
				segment.ParentParagraphUnit.Properties.ParagraphUnitId.Id, segment.Properties.Id.Id);

			if (i < 0 || i >= files.Length)
			{
				return null;
			}

			var activeFile = files[i];
			var bookmark = new Bookmark
			{
				ProjectId = project.Guid,
				ProjectName = project.Name,
				Files = files.Select(pf => new ProjectFileInfo { Id = pf.Guid, Name = pf.Filename }).ToArray(),
				SegmentNumber = sp?.Properties.Id.Id,
				Text = notes,
				BookmarkType = type
			};
			// Position of the active file in Files, found by IndexOf with an entry built from the
			// same id and name.
			bookmark.ActiveFileIndex =
				Array.IndexOf(bookmark.Files, new ProjectFileInfo {Id = activeFile.Guid, Name = activeFile.Filename});
			AddBookmark(bookmark);
			return bookmark;
		}

		/// <summary>
		/// Adds the bookmark to both the repository and the view, then re-sorts so the new entry
		/// lands in comparer order.
		/// </summary>
		private void AddBookmark(Bookmark bookmark)
		{
			_bookmarkRepository.AddBookmark(bookmark);
			BookmarksView.Add(bookmark);
			BookmarksView.Sort();
		}

		/// <summary>
		/// Order-sensitive comparison by Guid: [A, B] against [A, B] is true, while [A, B] against
		/// [B, A] or [A] is false. The sequence is enumerated twice, once by Count and once by the
		/// loop.
		/// </summary>
		private bool FilesAreEqual(ProjectFileInfo[] projectFileInfo, IEnumerable<IProjectFile> enumerable)
		{
			if (projectFileInfo.Length != enumerable.Count())
			{
				return false;
			}

			var index = 0;
			foreach (var file in enumerable)
			{
				if (file.Guid != projectFileInfo[index].Id)
				{
					return false;
				}
				index++;
			}
			return true;
		}

		/// <summary>
		/// The returned delegate reads _documents, the active document and the current project when
		/// it is called, not when it is created.
		/// </summary>
		private Func<Bookmark, bool> GetBookmarksFilterFunc()
		{
			switch (Filter)
			{
				case BookmarksFilter.AnyDocument:
					return b => true;
				case BookmarksFilter.AllOpenDocuments:
					return b => _documents.Exists(d => FilesAreEqual(b.Files, GetProjectFiles(d)));
				case BookmarksFilter.CurrentDocument:
					return b => _editorService.ActiveDocument is ITranslatableDocument activeDoc && FilesAreEqual(b.Files, GetProjectFiles(activeDoc));
				case BookmarksFilter.CurrentProject:
					return b => _projectManagementService.CurrentProject != null && b.ProjectId == _projectManagementService.CurrentProject.Guid;
				default:
					// An enum value outside the four cases throws.
					throw new ArgumentException(string.Format(StringResources.UnknownBookmarksFilterException, Filter));
			}
		}

		private Bookmark GetLastSegmentInDocumentBookmark(ITranslatableDocument doc)
		{
			var bookmark = _bookmarkRepository.Bookmarks.FirstOrDefault(b => b.BookmarkType == BookmarkType.LastSegmentInDocument && FilesAreEqual(b.Files, GetProjectFiles(doc)));
			return bookmark;
		}

		private IEnumerable<IProjectFile> GetProjectFiles(ITranslatableDocument document)
		{
			// Maps each translatable file to its project file by Guid, keeping the descriptor's
			// order.
			return document.Descriptor.TranslatableFiles.Select(tf => document.Descriptor.Project.GetProjectFile(tf.Guid));
		}

		private void GotoLastSegment(ITranslatableDocument document)
		{
			// Does nothing if this document has no saved last-segment bookmark.
			var bookmark = GetLastSegmentInDocumentBookmark(document);
			if (bookmark != null)
			{
				GotoBookmark(bookmark);
			}
		}

		private void HandleApplicationClosing(object sender, CancelEventArgs e)
		{
			_bookmarkRepository.Save();
		}

		private void HandleCurrentDocumentActiveSegmentChanged(object sender, EventArgs e)
		{
			// Views without an active segment are ignored, so clearing the selection leaves the
			// last position in place.
			if (sender is ISideBySideDocumentEditingView view && view.HasActiveSegment)
			{
				UpdateAutoBookmarks();
			}
		}

		private void HandleEditorServiceActiveDocumentChanged(IDocument document)
		{
			// A translatable document not yet recorded is left to
			// HandleEditorServiceDocumentOpened, which adds it and then calls
			// OnActiveDocumentChanged itself. Non-translatable or null documents still trigger the
			// update, so the current document can be cleared.
			if (!(document is ITranslatableDocument) || _documents.Contains(document as ITranslatableDocument))
			{
				OnActiveDocumentChanged();
			}
		}

		private void HandleEditorServiceDocumentClosed(IDocument document)
		{
			// A non-translatable document casts to null, and the removal has no effect.
			_documents.Remove(document as ITranslatableDocument);
		}

		private void HandleEditorServiceDocumentOpened(IDocument document)
		{
			var doc = document as ITranslatableDocument;
			if (doc != null)
			{
				_documents.Add(doc);
			}

			// Jumps before OnActiveDocumentChanged subscribes to the new view; the flag set by
			// GotoBookmark keeps the jump from overwriting the automatic bookmarks.
			if (doc != null && _bookmarkRepository.Config.JumpToLatestSegmentWhenOpeningDocument)
			{
				GotoLastSegment(doc);
			}

			OnActiveDocumentChanged();
		}

		private void HandleProjectManagementServiceCurrentProjectChanged(object sender, EventArgs e)
		{
			UpdateBookmarksView();
		}

		private void HandleWindowInitialized(object sender, EventArgs e)
		{
			if (!(sender is IStudioWindow window))
			{
				throw new BookmarksException("Bookmarks init failed");
			}
			// Unsubscribes itself so the setup runs only once.
			window.Initialized -= HandleWindowInitialized;

			_editorService = window.ServiceContext.GetService<IEditorService>();
			_projectManagementService = window.ServiceContext.GetService<IProjectManagementService>();

			_editorService.DocumentOpened += HandleEditorServiceDocumentOpened;
			_editorService.DocumentClosed += HandleEditorServiceDocumentClosed;
			_editorService.ActiveDocumentChanged += HandleEditorServiceActiveDocumentChanged;

			_projectManagementService.CurrentProjectChanged += HandleProjectManagementServiceCurrentProjectChanged;

			// Built before the automatic bookmarks are looked up; those run here only if a current
			// document has already been set, and otherwise return early.
			UpdateBookmarksView();

			InitializeLastSegmentAnywhereBookmark();
			InitializeLastSegmentInProjectBookmark();
			InitializeLastSegmentInDocumentBookmark();
		}

		private void InitializeLastSegmentAnywhereBookmark()
		{
			if (_currentDocument == null)
			{
				_lastSegmentInProjectBookmark = null;
				return;
			}

			// Reuses the stored bookmark when one exists; otherwise one is created from the active
			// segment, which can return null and leave the field unset.
			_lastSegmentAnywhereBookmark = GetLastSegmentAnywhereBookmark();
			if (_lastSegmentAnywhereBookmark == null)
			{
				_lastSegmentAnywhereBookmark = AddBookmark(StringResources.LastSegment, BookmarkType.LastSegmentAnywhere);
			}
		}

		private void InitializeLastSegmentInDocumentBookmark()
		{
			if (_currentDocument == null)
			{
				_lastSegmentInDocumentBookmark = null;
				return;
			}

			// Matched by an identical, same-order file list.
			_lastSegmentInDocumentBookmark = GetLastSegmentInDocumentBookmark(_currentDocument);
			if (_lastSegmentInDocumentBookmark == null)
			{
				_lastSegmentInDocumentBookmark =
					AddBookmark(StringResources.LastSegmentInDocument, BookmarkType.LastSegmentInDocument);
			}
		}

		private void InitializeLastSegmentInProjectBookmark()
		{
			if (_currentDocument == null)
			{
				_lastSegmentInProjectBookmark = null;
				return;
			}

			// Looked up for the project of the current document.
			var project = _currentDocument.Descriptor.Project;
			_lastSegmentInProjectBookmark = GetLastSegmentInProjectBookmark(project);
			if (_lastSegmentInProjectBookmark == null)
			{
				_lastSegmentInProjectBookmark = AddBookmark(StringResources.LastSegmentInProject, BookmarkType.LastSegmentInProject);
			}
		}

		#endregion

		#region Internal methods

		internal void OnActiveDocumentChanged()
		{
			if (_currentDocument != null)
			{
				// Unsubscribes from the previous document's view first, so its segment changes
				// stop updating the automatic bookmarks.
				var oldView = _currentDocument.ActiveView.DocumentView as ISideBySideDocumentEditingView;
				oldView.ActiveSegmentChanged -= HandleCurrentDocumentActiveSegmentChanged;
			}

			_currentDocument = _editorService.ActiveDocument as ITranslatableDocument;
			if (_currentDocument != null)
			{
				var sideBySideView = _currentDocument.ActiveView.DocumentView as ISideBySideDocumentEditingView;
				sideBySideView.ActiveSegmentChanged += HandleCurrentDocumentActiveSegmentChanged;

				// These must run before UpdateAutoBookmarks, which returns unless all three
				// bookmarks are set.
				InitializeLastSegmentAnywhereBookmark();
				InitializeLastSegmentInProjectBookmark();
				InitializeLastSegmentInDocumentBookmark();
				UpdateAutoBookmarks();
			}

			UpdateBookmarksView();
			OnCurrentDocumentChanged();
		}

		internal void UpdateAutoBookmarks()
		{
			if (_goingToBookmark)
			{
				return;
			}
			// Also returns when any automatic bookmark is missing, for example when creating it
			// failed because no segment was active.
			if (_lastSegmentAnywhereBookmark == null || _lastSegmentInProjectBookmark == null ||
			    _lastSegmentInDocumentBookmark == null)
			{
				return;
			}

			var doc = _editorService.ActiveDocument as ITranslatableDocument;
			var project = doc.Descriptor.Project;
			var files = doc.Descriptor.TranslatableFiles;
			var editingView = doc.ActiveView.DocumentView as ISideBySideDocumentEditingView;
			if (!editingView.HasActiveSegment)
			{
				return;
			}

			var segment = editingView.ActiveTargetSegment.Segment;
			var sp = segment.ParentParagraphUnit?.GetSegmentPair(segment.Properties.Id);

			if (sp == null)
			{
				return;
			}

			var i = FilterFrameworkUtilities.GetFileIndex(doc.NativeBilingualDocument.Target,
				segment.ParentParagraphUnit.Properties.ParagraphUnitId.Id, segment.Properties.Id.Id);

			if (i < 0 || i >= files.Length)
			{
				return;
			}

			var activeFile = files[i];
			_lastSegmentAnywhereBookmark.ProjectId = project.Guid;
			_lastSegmentAnywhereBookmark.ProjectName = project.Name;
			// The in-project and anywhere bookmarks get a new file list, and the anywhere bookmark
			// shares the same array; the in-document bookmark keeps the files it was created with.
			if (files.Any())
			{
				_lastSegmentInProjectBookmark.Files =
					files.Select(pf => new ProjectFileInfo { Id = pf.Guid, Name = pf.Filename }).ToArray();
				_lastSegmentAnywhereBookmark.Files = _lastSegmentInProjectBookmark.Files;
			}

			// The same segment-pair id is copied down the chain to all three bookmarks.
			_lastSegmentInDocumentBookmark.SegmentNumber = sp.Properties.Id.Id;
			_lastSegmentInProjectBookmark.SegmentNumber = _lastSegmentInDocumentBookmark.SegmentNumber;
			_lastSegmentAnywhereBookmark.SegmentNumber = _lastSegmentInProjectBookmark.SegmentNumber;

			if (activeFile != null && _lastSegmentInProjectBookmark.Files.Any())
			{
				// Looked up in the array just shared by the anywhere and in-project bookmarks,
				// then copied to all three.
				_lastSegmentInDocumentBookmark.ActiveFileIndex = Array.IndexOf(_lastSegmentAnywhereBookmark.Files,
					new ProjectFileInfo { Id = activeFile.Guid, Name = activeFile.Filename });
				_lastSegmentInProjectBookmark.ActiveFileIndex = _lastSegmentInDocumentBookmark.ActiveFileIndex;
				_lastSegmentAnywhereBookmark.ActiveFileIndex = _lastSegmentInProjectBookmark.ActiveFileIndex;
			}

			OnLastSegmentChanged();
		}

		private void UpdateBookmarksView()
		{
			// Rebuilds the whole list from the repository on each call rather than patching it.
			BookmarksView.Clear();

			var project = _projectManagementService.CurrentProject;
			// With no project the Guid is empty, but the project null check below still hides
			// every in-project bookmark.
			var projectId = project?.Guid ?? Guid.Empty;

			var document = _editorService.ActiveDocument as ITranslatableDocument;

			var bookmarksFilterFunc = GetBookmarksFilterFunc();
			// Last-segment-in-document bookmarks show only for the active document; last-in-project
			// ones show only for the current project; the filter applies to manual bookmarks only,
			// so the global last-segment bookmark always shows.
			foreach (var b in _bookmarkRepository.Bookmarks.Where(b =>
				(b.BookmarkType != BookmarkType.LastSegmentInProject || (project != null && projectId == b.ProjectId)) &&
				(b.BookmarkType != BookmarkType.LastSegmentInDocument ||
				 (document != null && FilesAreEqual(b.Files, GetProjectFiles(document)))) &&
				(b.BookmarkType != BookmarkType.Manual || bookmarksFilterFunc(b))))
			{
				BookmarksView.Add(b);
			}

			// Sorted with the comparer set in the constructor.
			BookmarksView.Sort();
		}

		#endregion
	}

	/// <summary>
	/// <see cref="BookmarkService"/> exception.
	/// </summary>
	public class BookmarksException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BookmarksException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		public BookmarksException(string message) : base(message)
		{
		}
	}
}
