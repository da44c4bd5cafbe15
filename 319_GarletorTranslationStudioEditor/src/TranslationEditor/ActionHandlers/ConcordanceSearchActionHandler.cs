/*
 * Enables and runs a concordance search on the text selected in the focused side-by-side editor
 * control. The handler listens for selection changes in the view and for active-document changes
 * in the editor service. When the active document changes, it hooks the new translatable
 * document's translation-provider PropertyChanged and Closing events; Closing unhooks
 * PropertyChanged again. Selection changes and provider property changes both lead to
 * UpdateEnabled. Execute sends the trimmed selection to the document's translation provider,
 * searching source or target according to which side has focus.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.Desktop.Platform;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Editing;
using Garletor.TranslationStudio.Common.RetargetableActions;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using IDocument = Garletor.TranslationStudio.Api.Editor.IDocument;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.ActionHandlers
{
	public class ConcordanceSearchActionHandler : AbstractKeyedRetargetableActionHandler
	{
		private readonly SideBySideDocumentEditingView _view;
		private readonly IEditorService _editorService;
		
		/// <summary>
		/// The document whose Closing event is currently hooked. It is null when the active
		/// document is not an ITranslatableDocument, and then nothing on it is subscribed.
		/// </summary>
		private ITranslatableDocument _activeDocument;
		
		public override string Key => "ConcordanceSearchAction";

		public ConcordanceSearchActionHandler(SideBySideDocumentEditingView view, IEditorService editorService)
		{
			_view = view;
			_editorService = editorService;
			_view.SelectionChanged += View_SelectionChanged;
			_editorService.ActiveDocumentChanged += EditorService_ActiveDocumentChanged;
		}

		/// <summary>
		/// Moves the Closing subscription from the previous document to the new one. A
		/// non-translatable document leaves _activeDocument null, so no handlers are attached until
		/// a translatable one becomes active.
		/// </summary>
		private void EditorService_ActiveDocumentChanged(IDocument document)
		{
			if (_activeDocument != null)
			{
				_activeDocument.Closing -= OnDocumentClosing;
			}

			_activeDocument = document as ITranslatableDocument;

			if (_activeDocument != null)
			{
				_activeDocument.EditorTranslationProvider.PropertyChanged += OnTranslationProviderPropertyChanged;
				_activeDocument.Closing += OnDocumentClosing;
			}
		}

		/// <summary>
		/// Detaches only the provider's PropertyChanged handler; the Closing subscription is
		/// dropped on the next active-document change. This handler never sets cancel, so it does
		/// not block the close.
		/// </summary>
		private void OnDocumentClosing(IDocument document, ref bool cancel)
		{
			if (_activeDocument?.EditorTranslationProvider != null)
			{
				_activeDocument.EditorTranslationProvider.PropertyChanged -= OnTranslationProviderPropertyChanged;
			}
		}

		/// <summary>
		/// The check on InvokeRequired lets provider notifications raised off the UI thread be
		/// queued with BeginInvoke onto the active window's thread, so Enabled is only set there
		/// and the caller is not blocked.
		/// </summary>
		private void OnTranslationProviderPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (StudioPlatform.Studio.ActiveWindow.InvokeRequired)
			{
				StudioPlatform.Studio.ActiveWindow.BeginInvoke(new MethodInvoker(UpdateEnabled));
			}
			else
			{
				UpdateEnabled();
			}
		}
		
		public override void Execute()
		{
			// With no editor or focused control there is nothing to search, so the action disables
			// itself and returns.
			if (_view.SideBySideEditor == null || _view.SideBySideEditor.FocusedControl == null)
			{
				base.Enabled = false;
				return;
			}

			var control = _view.SideBySideEditor.FocusedControl;
			var selection = control.Selection;
			selection.Normalize();
			var range = new ContentRange(selection.From, selection.Upto);
			// Surrounding whitespace is removed, so a selection of "  term " is searched as
			// "term".
			var text = FilterFrameworkUtilities.GetTextFromRange(range).Trim();

			// A selection in the source control searches source text; any other focused control
			// searches target text.
			var searchMode = control.IsSource 
				? ConcordanceSearchMode.Source 
				: ConcordanceSearchMode.Target;

			_view.DocumentImpl.EditorTranslationProvider.ConcordanceSearch(text, searchMode);
		}

		private void UpdateEnabled()
		{
			if (_view.SideBySideEditor != null && _view.SideBySideEditor.FocusedControl != null)
			{
				var haveSelection = !_view.SideBySideEditor.FocusedControl.Selection.IsEmpty;
				// An empty selection, or a language the view cannot concordance-search, keeps the
				// action disabled.
				Enabled = haveSelection && _view.CanConcordanceSearchCurrentLanguage;
			}
			else
			{
				Enabled = false;
			}
		}
		
		private void View_SelectionChanged(IDocumentEditingView view)
		{
			UpdateEnabled();
		}

		/// <summary>
		/// Only the view and editor-service subscriptions are detached here.
		/// </summary>
		public override void Dispose()
		{
			if (_view != null)
			{
				_view.SelectionChanged -= View_SelectionChanged;
			}
			_editorService.ActiveDocumentChanged -= EditorService_ActiveDocumentChanged;
		}
	}
}
