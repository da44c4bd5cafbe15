/*
 * Shows a translatable document's views by giving each view reference its own site. The base
 * control asks CreateDocumentViewSite for one, and the site hands out the shared editor service,
 * the control's document as ITranslatableDocument, and the reference.
 */
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Implementation.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// Shows a translatable document's views; each view gets a site that knows the document as a translatable one.
    /// </summary>
    public class TranslatableDocumentViewPartControl : AbstractInternalDocumentViewPartControl
    {
        private readonly IEditorService _editorService;

        public TranslatableDocumentViewPartControl(IEditorService editorService)
        {
            _editorService = editorService;
        }

        protected override IDocumentViewSite CreateDocumentViewSite(IDocumentViewReference documentViewReference)
        {
            // The explicit cast throws InvalidCastException when the control's document is not an
            // ITranslatableDocument, so this control must only be given translatable documents.
            return new TranslatableDocumentViewSite(_editorService, (ITranslatableDocument)Document, documentViewReference);
        }

        private class TranslatableDocumentViewSite : ITranslatableDocumentViewSite
        {
            public TranslatableDocumentViewSite(IEditorService editorService, ITranslatableDocument document, IDocumentViewReference documentViewReference)
            {
                EditorService = editorService;
                Document = document;
                DocumentViewReference = documentViewReference;
            }

            public IEditorService EditorService { get; }

            public ITranslatableDocument Document { get; }

            /// <summary>
            /// An explicit implementation, so callers holding the base site interface get the same
            /// document object under its base type.
            /// </summary>
            IInternalDocument IDocumentViewSite.Document => Document;

            public IDocumentViewReference DocumentViewReference { get; }
        }
    }
}
