using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.TrackChanges
{
    /// <summary>
    /// This class will create new DocumentRevision objects.
    /// </summary>
    internal static class RevisionFactory
    {
        /// <summary>
        /// Static factory method for creating a DocumentRevision object.
        /// </summary>
        /// <param name="revisionNode">A revision marker container node</param>
        /// <param name="segmentId">A corresponding segment id</param>
        /// <param name="document">An <see cref="ITranslatableDocument" />. Needed when the revision object is bound to a document.</param>
        /// <returns>new DocumentRevision </returns>
        public static IDocumentRevision CreateDocumentRevision(IRevisionMarkerContainerNode revisionNode, SegmentId segmentId, ITranslatableDocument document=null)
        {
            // The document is set after construction, so a revision made without one keeps a null
            // Document and is not bound to any document.
            return new DocumentRevision(revisionNode, segmentId){Document = document};
        }
    }
}
