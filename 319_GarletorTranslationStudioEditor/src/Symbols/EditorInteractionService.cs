/*
 * Puts text into the editor's active target range, moving the selection to the end of the inserted
 * text, and then collapses any non-empty selection left in the target edit control. It expects the
 * active document to be an ITranslatableDocument shown in a SideBySideDocumentEditingView.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.Symbols
{
	internal class EditorInteractionService
	{
		private readonly IEditorService _editorService;

		internal EditorInteractionService(IEditorService editorService)
		{
			_editorService = editorService;
		}

		internal void InsertCharacter(string text)
		{
			var document = _editorService.ActiveDocument as ITranslatableDocument;
			var view = document.ActiveView as SideBySideDocumentEditingView;
			// The inserted text is also formatted into StringResources.Type, and the result is
			// passed as the third argument.
			document.ReplaceTargetRangeWithTextAndMoveSelectionAtTheEnd(view.ActiveTargetRange, text, string.Format(StringResources.Type, text));

			var selection = ((IEditControl)view.SideBySideEditor.Target).Selection;
			if (!selection.IsEmpty)
			{
				selection.Normalize();
				selection.CollapseToUpto();
			}
		}
	}
}
