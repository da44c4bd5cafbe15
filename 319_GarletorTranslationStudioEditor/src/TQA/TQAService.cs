/*
 * Runs a caller-supplied action while the side-by-side editor's revision markers are taken out.
 * The markers are put back afterwards even when the action throws.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.TQA
{
    class TQAService
    {
        public void ExecuteAction(Action<AbstractAction> actionToBeExecuted, AbstractDynamicAction action,
            ITranslatableDocument activeDocument)
        {
            // The document is cast to the internal interface to reach its active view. That view
            // is expected to be the side-by-side editing view.
            ITranslatableDocumentEditingView view = ((IInternalDocument)activeDocument).ActiveView.DocumentView as ITranslatableDocumentEditingView;
            SideBySideDocumentEditingView sideBySideDocumentView = view as SideBySideDocumentEditingView;
            try
            {
                // Markers are saved before they are removed, so the action runs on the editor
                // without them and the saved copy can be restored.
                sideBySideDocumentView.SideBySideEditor.SaveAndRemoveRevisionMarkers();
                actionToBeExecuted.Invoke(action);
            }
            finally
            {
                // Restoring in finally means an exception from the action still leaves the markers
                // back in place.
                sideBySideDocumentView.SideBySideEditor.RestoreRevisionMarkers();
            }
        }
    }
}
