/*
 * Handles a document that has both TQA entries and tracked changes by rejecting the revisions
 * inside every TQA range in the side-by-side view, then warning the user. The order of calls
 * matters. SaveAndRemoveRevisionMarkers must run before the rejections and RestoreRevisionMarkers
 * after them, because the two share saved static state.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Util;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    internal class RevisionConflictSolver : IRevisionConflictSolver
    {
        public void SolveRevisionConflict(ITranslatableDocument document, IMessageService messageService)
        {
            TranslatableDocument translatableDocument = document as TranslatableDocument;
            // Nothing happens unless the document is a TranslatableDocument that has both TQAs and
            // track changes, and its active view is side-by-side.
            if (translatableDocument != null &&
                translatableDocument.DoesDocumentContainTQAs() &&
                translatableDocument.DoesDocumentContainTrackChanges())
            {
                var sideBySideDoc = translatableDocument.ActiveView as SideBySideDocumentEditingView;
                if (sideBySideDoc != null)
                {
                    sideBySideDoc.SideBySideEditor.SaveAndRemoveRevisionMarkers();
                    
                    foreach (var tqa in translatableDocument.TQAs)
                    {
                        sideBySideDoc.ActiveTargetRange = new DesktopEditor.EditorApi.ContentRange(tqa.Node.StartNode, tqa.Node.EndNode);
                        sideBySideDoc.SideBySideEditor.Target.RejectRevisionsAtSelection();
                    }

                    // Flushing the undo buffer stops the user from undoing the rejections that
                    // resolved the conflict.
                    translatableDocument.NativeBilingualDocument.UndoBuffer.Flush();

                    messageService.ShowWarning(
                        StringResources.TranslatableDocument_RevisionsConflict_LoadDocumentWarning_Message,
                        StringResources.TranslatableDocument_RevisionsConflict_Warning_Title);

                    sideBySideDoc.SideBySideEditor.RestoreRevisionMarkers();
                }
            }
        }
    }
}
