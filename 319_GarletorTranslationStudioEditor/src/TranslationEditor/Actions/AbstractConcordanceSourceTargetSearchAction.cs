using System.ComponentModel;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Editing;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	/// <summary>
	/// Searches the memories' concordance of the active document for the text selected on one side of its editing
	/// view (source or target), or for the active segment's text on that side when nothing is selected there. Enabled
	/// while the active document's translation provider can search that side.
	/// </summary>
	internal abstract class AbstractConcordanceSourceTargetSearchAction : AbstractAction
	{
		private readonly IEditorService _editorService;
		private readonly string _name;
		private readonly ConcordanceSearchMode _mode;
		private ITranslatableDocument _activeDocument;

		protected AbstractConcordanceSourceTargetSearchAction(IEditorService editorService, string id, string name, ConcordanceSearchMode mode)
		{
			_editorService = editorService;
			_name = name;
			_mode = mode;
		}

		protected override void OnInit()
		{
			base.OnInit();
			if (string.IsNullOrEmpty(Text))
			{
				Text = _name;
			}
			_editorService.ActiveDocumentChanged += EditorService_ActiveDocumentChanged;
			OnActiveDocumentChanged();
		}

		private void EditorService_ActiveDocumentChanged(Api.Editor.IDocument document)
		{
			OnActiveDocumentChanged();
		}

		/// <summary>
		/// Follows the provider of the active document, whose cascades decide what it can search.
		/// </summary>
		private void OnActiveDocumentChanged()
		{
			if (_activeDocument?.EditorTranslationProvider != null)
			{
				_activeDocument.EditorTranslationProvider.PropertyChanged -= EditorTranslationProvider_PropertyChanged;
			}
			_activeDocument = _editorService.ActiveDocument as ITranslatableDocument;
			if (_activeDocument?.EditorTranslationProvider != null)
			{
				_activeDocument.EditorTranslationProvider.PropertyChanged += EditorTranslationProvider_PropertyChanged;
			}
			UpdateAction();
		}

		private void EditorTranslationProvider_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UpdateAction();
		}

		protected void UpdateAction()
		{
			var provider = (_editorService.ActiveDocument as ITranslatableDocument)?.EditorTranslationProvider;
			Enabled = provider != null && (_mode == ConcordanceSearchMode.Source ? provider.CanConcordanceSearchSource : provider.CanConcordanceSearchTarget);
		}

		public override void Execute()
		{
			var document = _editorService.ActiveDocument as TranslatableDocument;
			var view = document?.EditingView;
			if (view?.SideBySideEditor == null || document.EditorTranslationProvider == null)
			{
				return;
			}

			var text = SelectedText(view) ?? ActiveSegmentText(view);
			if (string.IsNullOrEmpty(text))
			{
				return;
			}
			_editorService.ShowConcordanceSearchWindow(false);
			document.EditorTranslationProvider.ConcordanceSearch(text, _mode);
		}

		/// <summary>
		/// The text selected on the action's side, trimmed; null when nothing is selected there.
		/// </summary>
		private string SelectedText(SideBySideDocumentEditingView view)
		{
			var control = _mode == ConcordanceSearchMode.Source ? view.SideBySideEditor.Source : view.SideBySideEditor.Target;
			var selection = control?.Selection;
			if (selection == null || selection.IsEmpty)
			{
				return null;
			}
			selection.Normalize();
			var text = FilterFrameworkUtilities.GetTextFromRange(new ContentRange(selection.From, selection.Upto)).Trim();
			return text.Length > 0 ? text : null;
		}

		private string ActiveSegmentText(SideBySideDocumentEditingView view)
		{
			var target = view.ActiveTargetSegment?.Segment;
			if (target == null)
			{
				return null;
			}
			if (_mode == ConcordanceSearchMode.Target)
			{
				return target.ToString().Trim();
			}
			return target.ParentParagraphUnit?.GetSegmentPair(target.Properties.Id)?.Source.ToString().Trim();
		}
	}
}
