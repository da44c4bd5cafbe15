/*
 * Wraps a document view provider for one internal document, taking the id, name and description
 * from the provider. The provider creates the view only on first DocumentView access, and the view
 * is then cached. IsInitialized lets callers skip views that were never created.
 */
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Api.Implementation.Editor
{
    internal class DocumentViewReference : IDocumentViewReference
    {
        private readonly IInternalDocument _document;
        private IDocumentView _lazyDocumentView;

        public DocumentViewReference(IDocumentViewProvider provider, IInternalDocument document)
        {
            Provider = provider;
            _document = document;
        }

        public IDocumentViewProvider Provider { get; }

        public string Id => Provider.Id;

        public string Name => Provider.Name;

        public string Description => Provider.Description;

        public bool IsInitialized => _lazyDocumentView != null;

        public IDocumentView DocumentView => _lazyDocumentView ?? (_lazyDocumentView = Provider.CreateDocumentView(_document));
    }
}
