using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Comments
{
	/// <summary>
	/// The comments of the editor's active document: read again when another document becomes active or the active
	/// one's content changes.
	/// </summary>
	internal class CommentsRepository : ICommentsRepository
	{
		private readonly IEditorService _editorService;
		private IEnumerable<IDocumentComment> _selectedComments = Enumerable.Empty<IDocumentComment>();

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

		public IEnumerable<IDocumentComment> SelectedComments
		{
			get { return _selectedComments; }
			set
			{
				_selectedComments = value ?? Enumerable.Empty<IDocumentComment>();
				SelectedCommentsChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public ITranslatableDocument ActiveDocument { get; private set; }

		public IEnumerable<IDocumentComment> GetComments()
		{
			return ActiveDocument?.Comments ?? Enumerable.Empty<IDocumentComment>();
		}

		private void EditorService_ActiveDocumentChanged(IDocument document)
		{
			if (ActiveDocument != null)
			{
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
			SelectedComments = Enumerable.Empty<IDocumentComment>();
			RepositoryContentChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
