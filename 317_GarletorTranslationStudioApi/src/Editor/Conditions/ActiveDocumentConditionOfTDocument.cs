/*
 * Tracks the editor's active document, caching it as TDocument when it has that type and as null
 * otherwise. Each ActiveDocumentChanged event refreshes the cache, passes the old and new
 * documents to the OnActiveDocumentChanged hook, then calls UpdateValue. GetValue checks the
 * editor service directly rather than the cache.
 */
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.Api.Editor.Conditions
{
    /// <summary>
    /// True while the editor's active document is a <typeparamref name="TDocument"/>; follows the editor's
    /// active document as the non-generic <see cref="ActiveDocumentCondition"/> does.
    /// </summary>
    public class ActiveDocumentCondition<TDocument> : AbstractCondition, IActiveDocumentCondition<TDocument>
        where TDocument : class, IDocument
    {
        public ActiveDocumentCondition(IEditorService editorService)
        {
            EditorService = editorService;
            ActiveDocument = EditorService.ActiveDocument as TDocument;
            EditorService.ActiveDocumentChanged += EditorService_ActiveDocumentChanged;
        }

        public IEditorService EditorService { get; private set; }

        public TDocument ActiveDocument { get; private set; }

        protected virtual void OnActiveDocumentChanged(TDocument oldActiveDocument, TDocument newActiveDocument)
        {
        }

        private void EditorService_ActiveDocumentChanged(IDocument document)
        {
            var oldActiveDocument = ActiveDocument;
            // A document of another type yields null here, so the hook may get null for either
            // argument.
            ActiveDocument = EditorService.ActiveDocument as TDocument;
            OnActiveDocumentChanged(oldActiveDocument, ActiveDocument);
            // Runs after the hook, so a derived class has updated its own state before UpdateValue
            // is called.
            UpdateValue();
        }

        protected override bool GetValue()
        {
            return EditorService.ActiveDocument is TDocument;
        }
    }
}
