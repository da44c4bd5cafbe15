/*
 * Tracks the active document, the selected comments and a set of filter flags for the comments
 * window. The constructor and the active-document handler keep a content-changed subscription only
 * on the current active document, so a change to it clears the selection and raises
 * RepositoryContentChanged. GetComments reads the comments afresh on each call, from the active
 * document alone or from every open translatable document, and keeps those whose severity's filter
 * flag is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Comments
{
	/// <summary>
	/// The comments of the editor's active document (or of every open document): read again when another document
	/// becomes active, the active one's content changes or a filter is turned on or off.
	/// </summary>
	internal class CommentsRepository : ICommentsRepository
	{
		private readonly IEditorService _editorService;
		private IEnumerable<IDocumentComment> _selectedComments = Enumerable.Empty<IDocumentComment>();
		private CommentFilter _filter = CommentFilter.All;

		public CommentsRepository(IEditorService editorService)
		{
			_editorService = editorService;
			_editorService.ActiveDocumentChanged += EditorService_ActiveDocumentChanged;
			ActiveDocument = _editorService.ActiveDocument as ITranslatableDocument;
			if (ActiveDocument != null)
			{
				ActiveDocument.ContentChanged += ActiveDocument_ContentChanged;
			}
		}

		public event EventHandler RepositoryContentChanged;

		public event EventHandler SelectedCommentsChanged;

		public event EventHandler SelectedCommentChanged;

		public IEnumerable<IDocumentComment> SelectedComments
		{
			get { return _selectedComments; }
			set
			{
				// A null selection is stored as empty, so SelectedComment yields null instead of
				// throwing; both events fire even when the selection did not change.
				_selectedComments = value ?? Enumerable.Empty<IDocumentComment>();
				SelectedCommentsChanged?.Invoke(this, EventArgs.Empty);
				SelectedCommentChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public IDocumentComment SelectedComment => _selectedComments.FirstOrDefault();

		public ITranslatableDocument ActiveDocument { get; private set; }

		public IEnumerable<IDocumentComment> GetComments()
		{
			// The ActiveDocumentOnly flag narrows the search to the active document, which yields
			// nothing when no document is active; otherwise every open translatable document is
			// read.
			var documents = HasActiveFilter(CommentFilter.ActiveDocumentOnly)
				? new[] { ActiveDocument }.Where(document => document != null)
				: _editorService.Documents.OfType<ITranslatableDocument>();
			return documents.SelectMany(document => document.Comments).Where(comment => IsShown(comment.Severity)).ToList();
		}

		public bool HasActiveFilter(CommentFilter filter)
		{
			// True only when every flag in the argument is set, so a combined argument needs all
			// of its flags.
			return (_filter & filter) == filter;
		}

		public void ToggleFilter(CommentFilter filter, bool active)
		{
			_filter = active ? _filter | filter : _filter & ~filter;
			OnContentChanged();
		}

		/// <summary>
		/// Errors are the comments of high severity, warnings of medium, information the others.
		/// </summary>
		private bool IsShown(Severity severity)
		{
			switch (severity)
			{
				case Severity.High:
					return HasActiveFilter(CommentFilter.Errors);
				case Severity.Medium:
					return HasActiveFilter(CommentFilter.Warnings);
				default:
					return HasActiveFilter(CommentFilter.Information);
			}
		}

		private void EditorService_ActiveDocumentChanged(IDocument document)
		{
			if (ActiveDocument != null)
			{
				// The old document is unsubscribed first, so its later changes no longer clear
				// this selection.
				ActiveDocument.ContentChanged -= ActiveDocument_ContentChanged;
			}
			ActiveDocument = document as ITranslatableDocument;
			if (ActiveDocument != null)
			{
				ActiveDocument.ContentChanged += ActiveDocument_ContentChanged;
			}
			OnContentChanged();
		}

		private void ActiveDocument_ContentChanged(IDocument document)
		{
			OnContentChanged();
		}

		private void OnContentChanged()
		{
			// The selection is cleared before the content event fires, so listeners see an empty
			// selection when they read the comments again.
			SelectedComments = Enumerable.Empty<IDocumentComment>();
			RepositoryContentChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
