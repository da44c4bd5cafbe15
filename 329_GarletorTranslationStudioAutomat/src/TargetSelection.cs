/*
 * Gives the content selection base class the target side of the active document: the constructor
 * passes the bilingual document's target content, and both members read the side-by-side view's
 * target range or selection, each logging its use with the usage tracker first.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
	/// <summary>
	/// The selection in the target side of the active document's side-by-side view.
	/// </summary>
	public class TargetSelection : AbstractContentSelection
	{
	    internal TargetSelection(DocumentSelection documentSelection) : base(documentSelection.Document.NativeBilingualDocument.Target, documentSelection)
        {
	    }

        internal override ContentRange GetActiveRange()
        {
            ApiUsageTracker.TrackEvent("TargetSelection.GetActiveRange",  typeof(TargetSelection).FullName);

            // The view must be the side-by-side editing view; any other view type makes this cast
            // throw InvalidCastException.
            return ((Garletor.TranslationStudio.Editor.TranslationEditor.SideBySideDocumentEditingView)DocumentSelection.View).ActiveTargetRange;
        }

        internal override IContentSelection ContentSelection
        {
            get {
                ApiUsageTracker.TrackEvent("TargetSelection.ContentSelection",  typeof(TargetSelection).FullName);

                var sideBySideEditor = ((Garletor.TranslationStudio.Editor.TranslationEditor.SideBySideDocumentEditingView)DocumentSelection.View).SideBySideEditor;
                // Null when the view has no side-by-side editor.
                return sideBySideEditor?.Target.Selection;
            }
        }
    }
}
