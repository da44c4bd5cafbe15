/*
 * Tracks three automatic bookmarks (last segment anywhere, in the current document and in the
 * current project) and navigates to any bookmark by opening its files and moving to its segment.
 * Editor and project events drive it. When a document becomes active, it unsubscribes from the old
 * view and, the first time that document is seen, optionally jumps to the document's saved last
 * segment. It then subscribes to segment changes in the new view, which find or create the three
 * bookmarks and copy the active segment's position into them. The three bookmarks live in the
 * repository, and their type switches between LastSegment* values used for in-memory lookups and
 * LastWorkedOn* values set when the repository saves, so each lookup by a LastSegment* type is
 * preceded by RestoreInMemoryBookmarkTypes. AutoBookmarksUpdated is raised whenever the three
 * references or their contents change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Editing;

namespace Garletor.TranslationStudio.Editor.Bookmarks
{
    /// <summary>
    /// IBookmarkNavigator implementation that takes care of
    /// the auto Last Worked On bookmarks
    /// and going to bookmarks
    /// </summary>
	class BookmarkNavigator : IBookmarkNavigator
	{
		#region Private member(s)
		private readonly IEditorService _editorService;
		private readonly IProjectManagementService _projectManagementService;
		private readonly IBookmarkRepository _bookmarkRepository;
		private readonly ILogger<BookmarkNavigator> _logger;
		/// <summary>
		/// Documents seen as active in this session; a translatable document not yet in this list
		/// gets the optional jump to its saved last segment, closing removes it, and the
		/// AllOpenDocuments filter matches against it.
		/// </summary>
		private readonly List<ITranslatableDocument> _documents;
		/// <summary>
		/// The three automatic bookmarks are the same objects held in the repository's Bookmarks
		/// list, so setting their properties changes the stored bookmarks; null means none has been
		/// found or created yet.
		/// </summary>
		private Bookmark _lastSegmentAnywhereBookmark;
		private Bookmark _lastSegmentInDocumentBookmark;
		private Bookmark _lastSegmentInProjectBookmark;
		private ITranslatableDocument _currentDocument;
		/// <summary>
		/// True only while GoToBookmark runs, so segment changes caused by the jump do not
		/// overwrite the automatic bookmarks in UpdateAutoBookmarks.
		/// </summary>
		private bool _goingToBookmark;
		#endregion
		#region Event(s)
		public event EventHandler AutoBookmarksUpdated;
		#endregion
    
		#region Constructor(s)

		public BookmarkNavigator(IEditorService editorService,
		                         IProjectManagementService projectManagementService,
		                         ILoggerFactory loggerFactory,
		                         IBookmarkRepository bookmarkRepository)
		{
			_editorService = editorService;
			_projectManagementService = projectManagementService;
			_bookmarkRepository = bookmarkRepository;
			_bookmarkRepository.OnSave += OnBookmarkRepositorySave;
			_logger = loggerFactory.CreateLogger<BookmarkNavigator>();
			
			_documents = new List<ITranslatableDocument>();

			_editorService.DocumentClosed += HandleEditorServiceDocumentClosed;
			_editorService.ActiveDocumentChanged += HandleEditorServiceActiveDocumentChanged;
			_projectManagementService.CurrentProjectChanged += OnProjectManagementServiceCurrentProjectChanged;
            
			// This runs inside the constructor, so the AutoBookmarksUpdated raised by the load
			// reaches no handlers yet.
			LoadLastBookmarks();
		}

		#endregion
		#region Private method(s)
		private void LoadLastBookmarks()
		{
			// Stored bookmarks carry the LastWorkedOn* types; each lookup takes the first match,
			// so further bookmarks of the same type are ignored.
			_lastSegmentAnywhereBookmark = _bookmarkRepository.Bookmarks.FirstOrDefault(b => b.BookmarkType == BookmarkType.LastWorkedOnSegmentAnywhere);
			_lastSegmentInDocumentBookmark = _bookmarkRepository.Bookmarks.FirstOrDefault(b => b.BookmarkType == BookmarkType.LastWorkedOnSegmentInDocument);
			_lastSegmentInProjectBookmark = _bookmarkRepository.Bookmarks.FirstOrDefault(b => b.BookmarkType == BookmarkType.LastWorkedOnSegmentInProject);

			// Switches the three found bookmarks to the LastSegment* types that every later lookup
			// in this class searches for.
			RestoreInMemoryBookmarkTypes();

			AutoBookmarksUpdated?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// OnSave event listener of BookmarkRepository
		/// Reverts back the recently used Last Worked On bookmarks to normal status after the Repository saves
		/// </summary>
		private void OnBookmarkRepositorySave(object sender, EventArgs args)
		{
			// The repository's save lets this class put the stored LastWorkedOn types back after
			// saving; RestoreInMemoryBookmarkTypes switches these three back before the next lookup
			// by the in-memory types.
			if (_lastSegmentAnywhereBookmark != null)
			{
				_lastSegmentAnywhereBookmark.BookmarkType = BookmarkType.LastWorkedOnSegmentAnywhere;
			}

			if (_lastSegmentInDocumentBookmark != null)
			{
				_lastSegmentInDocumentBookmark.BookmarkType = BookmarkType.LastWorkedOnSegmentInDocument;
			}

			if (_lastSegmentInProjectBookmark != null)
			{
				_lastSegmentInProjectBookmark.BookmarkType = BookmarkType.LastWorkedOnSegmentInProject;
			}
		}

		/// <summary>
		/// Puts the LastSegment* types back on the three tracked bookmarks; after a repository save
		/// they carry LastWorkedOn* types, so any lookup by LastSegment* type made without this
		/// call first would miss them and create duplicates.
		/// </summary>
		private void RestoreInMemoryBookmarkTypes()
		{
			if (_lastSegmentAnywhereBookmark != null)
			{
				_lastSegmentAnywhereBookmark.BookmarkType = BookmarkType.LastSegmentAnywhere;
			}
			if (_lastSegmentInDocumentBookmark != null)
			{
				_lastSegmentInDocumentBookmark.BookmarkType = BookmarkType.LastSegmentInDocument;
			}
			if (_lastSegmentInProjectBookmark != null)
			{
				_lastSegmentInProjectBookmark.BookmarkType = BookmarkType.LastSegmentInProject;
			}
		}

		private void OnProjectManagementServiceCurrentProjectChanged(object sender, EventArgs e)
		{
			RestoreInMemoryBookmarkTypes();
			// Replaces the project bookmark with the one stored for the new current project; when
			// none matches it becomes null, HasLastSegmentInCurrentProjectBookmark returns false,
			// and the next segment activation creates one.
			_lastSegmentInProjectBookmark = _bookmarkRepository.Bookmarks.FirstOrDefault(b => b.BookmarkType == BookmarkType.LastSegmentInProject &&
			                                                                   b.ProjectId == _projectManagementService.CurrentProject?.Guid);
			AutoBookmarksUpdated?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Event listener for the EditorService's ActiveDocumentChanged event
		/// Invokes the local method OnActiveDocumentChanged.
		/// </summary>
		/// <param name="document">Active document</param>
		private void HandleEditorServiceActiveDocumentChanged(IDocument document)
		{
			// Non-translatable documents are ignored, so the tracked current document and its
			// segment subscription stay unchanged.
			if (document is not ITranslatableDocument translatableDocument)
			{
				return;
			}
			OnActiveDocumentChanged(translatableDocument);
		}
		
		/// <summary>
		/// Document has been closed in the desktop editor.
		/// Removes the document from the list of known documents.
		/// </summary>
		private void HandleEditorServiceDocumentClosed(IDocument document)
		{
			// The cast gives null for other document types; since only non-null documents are ever
			// added, Remove then finds nothing.
			_documents.Remove(document as ITranslatableDocument);
		}
		#endregion
		#region Private method(s)

		private void OnActiveDocumentChanged(ITranslatableDocument document)
		{
			if (_currentDocument != null)
			{
				// Unsubscribing keeps segment changes in a no-longer-active document from moving
				// the automatic bookmarks.
				if (_currentDocument.ActiveView is ISideBySideDocumentEditingView oldView)
				{
					oldView.ActiveSegmentChanged -= HandleCurrentDocumentActiveSegmentChanged;
				}
			}

			RestoreInMemoryBookmarkTypes();

			// The jump happens only on a document's first activation; since closing removes it
			// from the list, reopening a closed document counts as a first activation again.
			if (!_documents.Contains(document))
			{
				_documents.Add(document);
				if(_bookmarkRepository.Config.JumpToLatestSegmentWhenOpeningDocument)
				{
					// Matches the LastSegmentInDocument bookmark whose stored file list equals
					// this document's project files in the same order.
					var bookmark = _bookmarkRepository.Bookmarks.FirstOrDefault(
													   b => b.BookmarkType == BookmarkType.LastSegmentInDocument &&
													        FilesAreEqual(b.Files, GetProjectFiles(document)));
					if (bookmark != null)
					{
						GoToBookmark(bookmark);
					}
				}
			}

			_currentDocument = document;
			if (_currentDocument != null)
			{
				// Only side-by-side views are tracked; with any other view there is no segment
				// subscription and the automatic bookmarks stay as they were.
				if (_currentDocument.ActiveView is ISideBySideDocumentEditingView activeView)
				{
					activeView.ActiveSegmentChanged += HandleCurrentDocumentActiveSegmentChanged;
					// Initialization must come first, because UpdateAutoBookmarks does nothing
					// while any of the three bookmarks is null.
					InitializeAutoBookmarks(_currentDocument);
					UpdateAutoBookmarks(_currentDocument);
				}
			}
		}
		
		private void HandleCurrentDocumentActiveSegmentChanged(object sender, EventArgs e)
		{
			if (sender is ISideBySideDocumentEditingView activeView && activeView.HasActiveSegment)
			{
				// Re-initializes only while a bookmark is missing, for example after a project
				// change found no project bookmark; otherwise it only updates positions.
				if (_lastSegmentAnywhereBookmark == null ||
				    _lastSegmentInDocumentBookmark == null ||
				    _lastSegmentInProjectBookmark == null)
				{
					InitializeAutoBookmarks(activeView.Document);
				}
				UpdateAutoBookmarks(activeView.Document);
			}
		}
		#endregion
		#region Public method(s)

		/// <summary>
		/// Opens the bookmark's files as one merged document from the project whose Guid equals the
		/// bookmark's ProjectId, then moves to its segment. A missing project or a null document
		/// returns quietly, and an InvalidOperationException is logged as a warning. Other
		/// exceptions, such as the ArgumentException below, reach the caller, and the flag is reset
		/// in every case.
		/// </summary>
		public void GoToBookmark(Bookmark bookmark)
		{
			if (bookmark == null)
			{
				return;
			}

			try
			{
				_goingToBookmark = true;
				var project = _projectManagementService.Projects.FirstOrDefault(p => p.Guid == bookmark.ProjectId);
				if (project == null)
				{
					return;
				}

				var bookmarkFileIds = bookmark.Files.Select(f => f.Id);
				// Files are picked by matching project file Guids against the ids stored in the
				// bookmark, so their order follows the project's file list rather than the
				// bookmark's.
				var filesToOpen = project.GetTranslatableFiles()?.Where(f => bookmarkFileIds.Contains(f.Guid));
                if (filesToOpen == null)
                {
                    throw new ArgumentException(StringResources.FileNotFoundInProject);
                }
                var document = _editorService.OpenTranslatableFilesMerged(filesToOpen.ToArray());
				if (document == null)
				{
					return;
				}

				if (document.ActiveView is ISideBySideDocumentEditingView view)
				{
					// A file name is passed only for bookmarks spanning several files, to say
					// which file of the merged document holds the segment; with three files and
					// ActiveFileIndex 1, the second stored name is used.
					view.GoToSegmentNumber(bookmark.SegmentNumber, true, fileName:bookmark.Files.Length>1 ? bookmark.Files[bookmark.ActiveFileIndex].Name:null);
				}
			}
			catch (InvalidOperationException ex)
			{
				_logger.LogWarning(ex, "Goto Bookmark failed");
			}
            finally
            {
                _goingToBookmark = false;
            }
		}

		/// <summary>
		/// Finds each automatic bookmark by type and adds a new one to the repository when none
		/// matches. AddBookmark can still return null (for example, with no active segment), which
		/// leaves that field null until the next segment change retries.
		/// </summary>
		private void InitializeAutoBookmarks(ITranslatableDocument document)
		{
			if (document == null)
			{
				_lastSegmentInDocumentBookmark = null;
				_lastSegmentInProjectBookmark = null;
				_lastSegmentInProjectBookmark = null;
				return;
			}

			RestoreInMemoryBookmarkTypes();

			// The anywhere bookmark matches on type alone, the document bookmark on type plus an
			// identical ordered file list, and the project bookmark on type plus project id.
			_lastSegmentAnywhereBookmark = _bookmarkRepository.Bookmarks.FirstOrDefault(b => b.BookmarkType == BookmarkType.LastSegmentAnywhere);
			if (_lastSegmentAnywhereBookmark == null)
			{
				_lastSegmentAnywhereBookmark = AddBookmark(StringResources.LastSegment, BookmarkType.LastSegmentAnywhere, document);
			}

			_lastSegmentInDocumentBookmark = _bookmarkRepository.Bookmarks.FirstOrDefault(
				b => b.BookmarkType == BookmarkType.LastSegmentInDocument &&
				     FilesAreEqual(b.Files, GetProjectFiles(_currentDocument)));

			if (_lastSegmentInDocumentBookmark == null)
			{
				_lastSegmentInDocumentBookmark = AddBookmark(StringResources.LastSegmentInDocument, BookmarkType.LastSegmentInDocument, document);
			}

			var project = document.Descriptor.Project;
			_lastSegmentInProjectBookmark = _bookmarkRepository.Bookmarks.FirstOrDefault(
				b => b.BookmarkType == BookmarkType.LastSegmentInProject && b.ProjectId == project.Guid);
			if (_lastSegmentInProjectBookmark == null)
			{
				_lastSegmentInProjectBookmark = AddBookmark(StringResources.LastSegmentInProject, BookmarkType.LastSegmentInProject, document);
			}
		}

		/// <summary>
		/// Copies the active segment's project, files, segment number and file index into the three
		/// bookmarks. It returns without changes during a jump, while any bookmark or the document
		/// is missing, with no active segment, or when the file index falls outside the document's
		/// files (for example, index 2 with two files).
		/// </summary>
		private void UpdateAutoBookmarks(ITranslatableDocument document)
		{
			if (_goingToBookmark)
			{
				return;
			}
			
			if (_lastSegmentAnywhereBookmark == null ||
			    _lastSegmentInProjectBookmark == null ||
			    _lastSegmentInDocumentBookmark == null ||
			    document == null)
			{
				return;
			}
			var project = document.Descriptor.Project;
			var files = document.Descriptor.TranslatableFiles;
			var view = document.ActiveView;
			if (!view.HasActiveSegment)
			{
				return;
			}

			var tu = view.ActiveTargetSegment.Segment;
			var activeSegmentPair = tu.ParentParagraphUnit?.GetSegmentPair(tu.Properties.Id);
			if (activeSegmentPair == null || document?.NativeBilingualDocument == null)
			{
				return;
			}
			// Uses the paragraph unit id and segment id to find which file of the merged target
			// document holds the segment.
			var fileIndex = FilterFrameworkUtilities.GetFileIndex(
				document.NativeBilingualDocument.Target,
				tu.ParentParagraphUnit.Properties.ParagraphUnitId.Id,
				tu.Properties.Id.Id);

			if (fileIndex < 0 || fileIndex >= files.Length)
			{
				return;
			}
			var file = files[fileIndex];

			_lastSegmentAnywhereBookmark.ProjectId = project.Guid;
			_lastSegmentAnywhereBookmark.ProjectName = project.Name;
			
			if (files.Any())
			{
				// Only the project and anywhere bookmarks get the new file list, sharing one
				// array; the document bookmark keeps the files it had when found or created.
				_lastSegmentInProjectBookmark.Files = files.Select(
					pf => new ProjectFileInfo
					{
						Id = pf.Guid,
						Name = pf.Filename
					}).ToArray();
				_lastSegmentAnywhereBookmark.Files = _lastSegmentInProjectBookmark.Files;
			}
			// The segment number flows from the document bookmark to the project bookmark to the
			// anywhere bookmark, so all three hold the same value.
			_lastSegmentInDocumentBookmark.SegmentNumber = activeSegmentPair.Properties.Id.Id;
			_lastSegmentInProjectBookmark.SegmentNumber = _lastSegmentInDocumentBookmark.SegmentNumber;
			_lastSegmentAnywhereBookmark.SegmentNumber = _lastSegmentInProjectBookmark.SegmentNumber;

			if (file != null && _lastSegmentInProjectBookmark.Files.Any())
			{
				// Array.IndexOf compares with ProjectFileInfo.Equals, so the index found depends
				// on how that type defines equality; -1 means no entry matched.
				_lastSegmentInDocumentBookmark.ActiveFileIndex = Array.IndexOf(_lastSegmentAnywhereBookmark.Files, new ProjectFileInfo() { Id = file.Guid, Name = file.Filename });
				_lastSegmentInProjectBookmark.ActiveFileIndex = _lastSegmentInDocumentBookmark.ActiveFileIndex;
				_lastSegmentAnywhereBookmark.ActiveFileIndex = _lastSegmentInProjectBookmark.ActiveFileIndex;
			}
			
			AutoBookmarksUpdated?.Invoke(this, EventArgs.Empty); 
		}

		/// <summary>
		/// Builds a bookmark of the given type and notes for the document's active segment and adds
		/// it to the repository. It returns null without adding when there is no document, no
		/// active segment, no segment pair, or an out-of-range file index.
		/// </summary>
		private Bookmark AddBookmark(string notes, BookmarkType t, ITranslatableDocument document)
		{
			if (document == null)
			{
				_logger.LogError("Cannot add bookmark: No active document.");
				return null;
			}

			var project = document.Descriptor.Project;
			var files = document.Descriptor.TranslatableFiles;
			var view = document.ActiveView as ISideBySideDocumentEditingView;
			if (!view.HasActiveSegment)
			{
				return null;
			}

			var tu = view.ActiveTargetSegment.Segment;
			var activeSegmentPair = tu.ParentParagraphUnit?.GetSegmentPair(tu.Properties.Id);
			if (activeSegmentPair == null)
			{
				return null;
			}
			var fileIndex = FilterFrameworkUtilities.GetFileIndex(
				document.NativeBilingualDocument.Target,
				tu.ParentParagraphUnit.Properties.ParagraphUnitId.Id,
				tu.Properties.Id.Id);

			if (fileIndex < 0 || fileIndex >= files.Length)
			{
				return null;
			}
			var file = files[fileIndex];
			var bookmark = new Bookmark
			{
				ProjectId = project.Guid,
				ProjectName = project.Name,
				Files = files.Select(
					pf => new ProjectFileInfo
					{
						Id = pf.Guid,
						Name = pf.Filename
					}).ToArray(),
				SegmentNumber = activeSegmentPair?.Properties.Id.Id,
				Text = notes,
				BookmarkType = t
			};

			bookmark.ActiveFileIndex = Array.IndexOf(bookmark.Files, new ProjectFileInfo() { Id = file.Guid, Name = file.Filename });

			_bookmarkRepository.AddBookmark(bookmark);

			return bookmark;
		}

		/// <summary>
		/// Maps each translatable file to the project file with the same Guid, keeping the
		/// document's file order; a file with no match gives a null entry, and a null document
		/// gives an empty sequence.
		/// </summary>
		public IEnumerable<IProjectFile> GetProjectFiles(ITranslatableDocument document)
		{
			if (document == null)
			{
				return Enumerable.Empty<IProjectFile>();
			}
			return document.Descriptor.TranslatableFiles.Select(tf => document.Descriptor.Project.GetProjectFiles(pf => pf.Guid == tf.Guid).FirstOrDefault());
		}

		/// <summary>
		/// Compares position by position on Guid only, so order matters: stored [A, B] against [B,
		/// A] is false. Different counts or a null input are false before any comparison.
		/// </summary>
		public bool FilesAreEqual(ProjectFileInfo[] projectFileInfo, IEnumerable<IProjectFile> enumerable)
		{
			if (projectFileInfo == null || enumerable == null || projectFileInfo.Length != enumerable.Count())
			{
				return false;
			}

			var i = 0;
			foreach (var pf in enumerable)
			{
				if (pf.Guid != projectFileInfo[i].Id)
				{
					return false;
				}
				i += 1;
			}

			return true;
		}
		
		#endregion
		#region IBookmarkNavigator implementation
		/// <summary>
		/// The returned predicates read editor and project state when they run, not when they are
		/// created, so a filter kept across document or project changes follows the current state;
		/// an unknown filter value throws ArgumentException.
		/// </summary>
		public Func<Bookmark, bool> GetBookmarksFilterFunc(BookmarksFilter filter)
		{
			switch (filter)
			{
				case BookmarksFilter.AnyDocument:
					return b => true;
				case BookmarksFilter.AllOpenDocuments:
                    // True when the bookmark's file list matches any document in the session list.
                    return b => _documents.Exists(d => FilesAreEqual(b.Files, GetProjectFiles(d)));
				case BookmarksFilter.CurrentDocument:
					return b => _editorService.ActiveDocument != null && FilesAreEqual(b.Files, GetProjectFiles(_editorService.ActiveDocument as ITranslatableDocument));
				case BookmarksFilter.CurrentProject:
					return b => _projectManagementService.CurrentProject != null && b.ProjectId == _projectManagementService.CurrentProject.Guid;
				default:
					throw new ArgumentException(string.Format(StringResources.UnknownBookmarksFilterException, filter));
			}
		}

		public void GoToLastSegmentInCurrentProject()
		{
			GoToBookmark(_lastSegmentInProjectBookmark);
		}

		public void GoToLastSegmentAnywhere()
		{
			GoToBookmark(_lastSegmentAnywhereBookmark);
		}

		public bool HasLastSegmentInCurrentProjectBookmark()
		{
			return _lastSegmentInProjectBookmark != null;
		}

		public bool HasLastSegmentAnywhere()
		{
			return _lastSegmentAnywhereBookmark != null;
		}
		#endregion
    }
}
