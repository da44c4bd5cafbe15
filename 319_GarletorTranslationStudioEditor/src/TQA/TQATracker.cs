using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TQA
{
	/// <summary>
	/// The TQAs of the editor's documents and the ones selected in the TQA window: it follows the active document
	/// and its content, and asks the window to list them again when they change.
	/// </summary>
	internal class TQATracker : ITQATracker
	{
		private readonly IEditorService _editorService;
		private IList<IDocumentRevision> _selectedRevisions = new List<IDocumentRevision>();
		private ITranslatableDocument _activeDocument;
		private bool _showActiveDocumentOnly;

		public TQATracker(IEditorService editorService)
		{
			_editorService = editorService;
			_editorService.ActiveDocumentChanged += EditorService_ActiveDocumentChanged;
			Follow(_editorService.ActiveDocument as ITranslatableDocument);
		}

		public event EventHandler SelectionChanged;

		public event EventHandler OnNotifyViewpartUpdate;

		public event EventHandler OnNotifyStatusUpdate;

		public IList<IDocumentRevision> SelectedRevisions
		{
			get { return _selectedRevisions; }
			set
			{
				_selectedRevisions = value ?? new List<IDocumentRevision>();
				SelectionChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// True when an open document holds a TQA.
		/// </summary>
		public bool HasTQA => _editorService.Documents.OfType<ITranslatableDocument>().Any(document => document.TQAs.Count > 0);

		public bool ShowActiveDocumentOnly
		{
			get { return _showActiveDocumentOnly; }
			set
			{
				_showActiveDocumentOnly = value;
				NotifyViewPartUpdate();
			}
		}

		public IList<IDocumentRevision> GetTQAs()
		{
			var documents = ShowActiveDocumentOnly
				? new[] { _activeDocument }.Where(document => document != null)
				: _editorService.Documents.OfType<ITranslatableDocument>();
			return documents.SelectMany(document => document.TQAs).ToList();
		}

		/// <summary>
		/// The selection is let go (its revisions may be gone), the window lists the TQAs again and the status of
		/// the commands is updated.
		/// </summary>
		public void NotifyViewPartUpdate()
		{
			SelectedRevisions = new List<IDocumentRevision>();
			OnNotifyViewpartUpdate?.Invoke(this, EventArgs.Empty);
			NotifyStatusUpdate(HasTQA);
		}

		public void NotifyStatusUpdate(bool hasTQAs)
		{
			OnNotifyStatusUpdate?.Invoke(this, EventArgs.Empty);
		}

		private void EditorService_ActiveDocumentChanged(IDocument document)
		{
			Follow(document as ITranslatableDocument);
			NotifyViewPartUpdate();
		}

		private void Follow(ITranslatableDocument document)
		{
			if (_activeDocument != null)
			{
				_activeDocument.ContentChanged -= ActiveDocument_ContentChanged;
			}
			_activeDocument = document;
			if (_activeDocument != null)
			{
				_activeDocument.ContentChanged += ActiveDocument_ContentChanged;
			}
		}

		private void ActiveDocument_ContentChanged(IDocument document)
		{
			NotifyViewPartUpdate();
		}
	}
}
