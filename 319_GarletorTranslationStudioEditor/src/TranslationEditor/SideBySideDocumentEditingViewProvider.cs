using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// The provider of the editor's own side-by-side view: each translatable document makes its view when it is
    /// opened, so the provider hands out that view.
    /// </summary>
    internal class SideBySideDocumentEditingViewProvider : IDocumentViewProvider
    {
        public string Id => SideBySideDocumentEditingView.ViewId;

        public string Name => PluginResources.EditorService_Name;

        public string Description => PluginResources.EditorService_Description;

        /// <summary>
        /// The side-by-side view's commands are the editor's own, which the translatable document editor puts in
        /// the editor's command bars; the view adds none of its own.
        /// </summary>
        public void FillCommandBars(IEditorService editorService, ICommandBars commandBars)
        {
        }

        public bool SupportsDocument(IInternalDocument document)
        {
            return document is TranslatableDocument;
        }

        public IDocumentView CreateDocumentView(IInternalDocument document)
        {
            return ((TranslatableDocument)document).EditingView;
        }
    }
}
