/*
 * Gathers the revision markers met while walking a node tree into a shared revisions list, and
 * tags each one with the segment it falls under. The visitor remembers the id of the last segment
 * container it visited and stamps that id on each revision marker it visits afterwards. Nodes must
 * therefore be visited in document order, with a segment visited before the content inside it. All
 * other node kinds are ignored.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.TrackChanges
{
    /// <summary>
    /// A node visitor for visiting RevisionMarker nodes.
    /// </summary>
    internal class RevisionsNodeVisitor : INodeVisitor
    {
        private readonly IDocumentRevisions _revisions;
        /// <summary>
        /// Updated by VisitSegmentContainerNode and read by VisitRevisionMarkerContainerNode.
        /// </summary>
        private SegmentId _segmentId;
        private readonly ITranslatableDocument _document;

        public RevisionsNodeVisitor(IDocumentRevisions revisions, ITranslatableDocument document)
        {
            _revisions = revisions;
            _document = document;
            // Starts at 0, so revisions visited before any segment carry segment id 0.
            _segmentId = new SegmentId(0);
        }
        public void VisitCommentContainerNode(ICommentContainerNode node)
        {
        }

        public void VisitBookmarkNode(IBookmarkNode node)
        {
        }

        public void VisitFileContainerNode(IFileContainerNode node)
        {
        }

        public void VisitDocumentContainerNode(IDocumentContainerNode node)
        {
        }

        public void VisitLocationMarkerNode(ILocationMarkerNode node)
        {
        }

        public void VisitLockedContentContainerNode(ILockedContentContainerNode node)
        {
        }

        public void VisitMarkerContainerNode(IOtherMarkerContainerNode node)
        {
        }

        public void VisitParagraphUnitContainerNode(IParagraphUnitContainerNode node)
        {
        }

        public void VisitPlaceholderTagNode(IPlaceholderTagNode node)
        {
        }

        public void VisitRevisionMarkerContainerNode(IRevisionMarkerContainerNode node)
        {
            IDocumentRevision revision = new DocumentRevision(node, _segmentId)
            {
                Document = _document
            };
            // Entries are added in visit order with no duplicate check, so visiting the same node
            // twice adds two revisions.
            _revisions.Add(revision);
        }

        /// <summary>
        /// The id is only ever overwritten and never cleared, so revision markers visited after
        /// this segment keep its id until the next segment is visited.
        /// </summary>
        public void VisitSegmentContainerNode(ISegmentContainerNode node)
        {
            //store the current segment id
            _segmentId = node.Segment.Properties.Id;
        }

        public void VisitStartEndNode(IStartEndNode node)
        {
        }

        public void VisitTagPairContainerNode(ITagPairContainerNode node)
        {
        }

        public void VisitTextNode(ITextNode node)
        {
        }
    }
}
