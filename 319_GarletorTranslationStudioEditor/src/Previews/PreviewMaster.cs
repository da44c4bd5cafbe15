using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Previews
{
    /// <summary>
    /// Fans each document-context change out to two preview managers: the one owned by the editor
    /// control and the application-wide one. Both calls always run in the same order, control
    /// first.
    /// </summary>
    internal class PreviewMaster : IPreviewMaster
    {
        private readonly IApplicationPreviewManager _applicationPreviewManager;
        private readonly IControlPreviewManager _controlPreviewManager;

        /// <summary>
        /// Creates a new instance of a <see cref="PreviewMaster"/>.
        /// </summary>
        /// <param name="applicationPreviewManager">The <see cref="IPreviewManager"/> to which to forward relevant calls.</param>
        /// <param name="controlPreviewMager">The <see cref="IPreviewManager"/> that belongs to the editor control.</param>
        public PreviewMaster(IApplicationPreviewManager applicationPreviewManager,
            IControlPreviewManager controlPreviewMager)
        {
            // Neither manager is checked for null here; a null only fails later, when a context
            // call is forwarded.
            _applicationPreviewManager = applicationPreviewManager;
            _controlPreviewManager = controlPreviewMager;
        }

        /// <summary>
        /// Informs all preview managers that the current document context is removed.
        /// </summary>
        /// <param name="document">The current document for which the context is removed.</param>
        public void RemoveDocumentContext(ITranslatableDocument document)
        {
            // The control's manager is told first in both methods, so the editor's own preview
            // drops the document before the application previews do.
            _controlPreviewManager.RemoveDocumentContext(document);
            _applicationPreviewManager.RemoveDocumentContext(document);
        }

        /// <summary>
        /// Informs all preview managers that a new document context is set.
        /// </summary>
        /// <param name="document">The current document for which the context is set.</param>
        public void SetDocumentContext(ITranslatableDocument document)
        {
          _controlPreviewManager.SetDocumentContext(document);
          _applicationPreviewManager.SetDocumentContext(document);
        }
    }
}
