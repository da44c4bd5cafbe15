/*
 * Keeps an editor action's Enabled flag in step with the editor's active document. The constructor
 * subscribes to the editor service's active-document change event, and each change reruns the
 * enablement check before remembering the now-active document. By default the action is enabled
 * only while some document is active.
 */
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Api.Implementation.Editor
{
    public abstract class AbstractActiveDocumentAction : AbstractEditorViewAction
    {
        private IDocument _previousActiveDocument;

        protected AbstractActiveDocumentAction(string id, string text, IEditorService editorService)
            : base(id, text, editorService)
        {
            EditorService.ActiveDocumentChanged += EditorService_ActiveDocumentChanged;
        }

        ~AbstractActiveDocumentAction()
        {
            EditorService.ActiveDocumentChanged -= EditorService_ActiveDocumentChanged;
        }

        protected IDocument PreviousActiveDocument
        {
            get { return _previousActiveDocument; }
        }

        /// <summary>
        /// Called when the active document changes.
        /// </summary>
        protected virtual void OnActiveDocumentChanged()
        {
            UpdateAction();
        }
        
        /// <summary>
        /// Updates the state of the action.
        /// </summary>
        protected virtual void UpdateAction()
        {
            Enabled = IsActionEnabled();
        }

        protected virtual bool IsActionEnabled()
        {
            return (EditorService.ActiveDocument != null);
        }

        void EditorService_ActiveDocumentChanged(IDocument document)
        {
            OnActiveDocumentChanged();
            
            // This is stored after the hook runs, so during OnActiveDocumentChanged,
            // PreviousActiveDocument still holds the document that was active before this change,
            // or null on the first change.
            _previousActiveDocument = EditorService.ActiveDocument;
        }
    }
}
