/*
 * Holds the explorer given to Initialize; DocumentExplorer stays null until Initialize runs, and a
 * later call replaces it.
 */
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{   
    internal class DocumentExplorerProvider : IDocumentExplorerProvider
    {
        public IDocumentExplorer DocumentExplorer { get; private set; }

        public void Initialize(IDocumentExplorer documentExplorer)
        {
            DocumentExplorer = documentExplorer;
        }
    }
}
