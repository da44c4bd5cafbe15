using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Implementation.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// An editor action that works on the active view of the active document: it follows the document's view
    /// changes as well as the active document, and is enabled while there is an editing view.
    /// </summary>
    public abstract class AbstractActiveDocumentEditingViewAction : AbstractActiveDocumentAction
    {
        private IInternalDocument _observedDocument;

        protected AbstractActiveDocumentEditingViewAction(string id, string text, IEditorService editorService)
            : base(id, text, editorService)
        {
        }

        /// <summary>
        /// The active view of the active document, when it is an editing view.
        /// </summary>
        protected IDocumentEditingView ActiveEditingView => (EditorService.ActiveDocument as IInternalDocument)?.ActiveView?.DocumentView as IDocumentEditingView;

        /// <summary>
        /// The active document, when it is a translatable one.
        /// </summary>
        protected ITranslatableDocument ActiveDocument => EditorService.ActiveDocument as ITranslatableDocument;

        protected override void OnActiveDocumentChanged()
        {
            if (_observedDocument != null)
            {
                _observedDocument.ActiveViewChanged -= Document_ActiveViewChanged;
            }
            _observedDocument = EditorService.ActiveDocument as IInternalDocument;
            if (_observedDocument != null)
            {
                _observedDocument.ActiveViewChanged += Document_ActiveViewChanged;
            }
            base.OnActiveDocumentChanged();
            OnActiveViewChanged();
        }

        private void Document_ActiveViewChanged(IInternalDocument document)
        {
            OnActiveViewChanged();
        }

        /// <summary>
        /// The active document's active view changed (or the active document did).
        /// </summary>
        protected virtual void OnActiveViewChanged()
        {
            UpdateAction();
        }

        protected override bool IsActionEnabled()
        {
            return base.IsActionEnabled() && ActiveEditingView != null;
        }
    }
}
