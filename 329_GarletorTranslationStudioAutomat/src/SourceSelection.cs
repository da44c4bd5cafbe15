/*
 * Exposes the source side of a document's selection. The base class is given the native bilingual
 * document's source. GetActiveRange reads ContentSelection, which takes the document view as the
 * side-by-side editing view and returns its source pane's selection. A missing editor or an
 * invalid selection yields a null range, and each access records a usage event.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
	public class SourceSelection : AbstractContentSelection
	{
	    internal SourceSelection(DocumentSelection documentSelection) : base(documentSelection.Document.NativeBilingualDocument.Source, documentSelection)
        {
	    }

        internal override ContentRange GetActiveRange()
        {
            ApiUsageTracker.TrackEvent("SourceSelection.GetActiveRange",  typeof(SourceSelection).FullName);

            // The side-by-side view gives the range of its target selection alone: the source side's comes from its
            // edit control's selection.
            var selection = ContentSelection;
            return selection != null && selection.IsValid ? new ContentRange(selection) : null;
        }

        internal override IContentSelection ContentSelection
        {
            get {
                ApiUsageTracker.TrackEvent("SourceSelection.ContentSelection",  typeof(SourceSelection).FullName);

                // The explicit cast throws if the document view is not the side-by-side editing
                // view.
                var sideBySideEditor = ((Garletor.TranslationStudio.Editor.TranslationEditor.SideBySideDocumentEditingView)DocumentSelection.View).SideBySideEditor;
                return sideBySideEditor?.Source.Selection;
            }
        }
    }
}
