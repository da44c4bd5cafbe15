using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
    /// <summary>
    /// Copies a fragment as plain text only: markup is dropped or flattened, and only the text
    /// content is kept.
    /// </summary>
    public class TextOnlyFragmentVisitor: CopyFragmentVisitor
    {
        #region Constructor

        public TextOnlyFragmentVisitor(IDocumentFragment fragment)
            : base(fragment)
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The comment marker is dropped, but the commented text is still copied.
        /// </summary>
        public override void VisitCommentContainerNode(ICommentContainerNode node)
        {
            // Skip over the comments.

            VisitChildren(node);
        }

        public override void VisitRevisionMarkerContainerNode(IRevisionMarkerContainerNode node)
        {
            // Write the insertions and skip the deletions, skipping over the opening and closing revision markers.

            if (node.RevisionMarker.Properties.RevisionType != RevisionType.Delete)
            {
                VisitChildren(node);
            }
        }

        public override void VisitBookmarkNode(IBookmarkNode node)
        {
            // Ignore bookmarks.
        }

        public override void VisitLocationMarkerNode(ILocationMarkerNode node)
        {
            // Ignore location markers.
        }

        public override void VisitPlaceholderTagNode(IPlaceholderTagNode node)
        {
            // Ignore placeholder tags.
        }

        public override void VisitTextNode(ITextNode node)
        {
            // Ignore the text formatting.

            Fragment.Add(Fragment.NodeFactory.CreateText(node.Text.Properties.Text));
        }

        public override void VisitTagPairContainerNode(ITagPairContainerNode node)
        {
            // Skip any tags.

            VisitChildren(node);
        }

        public override void VisitLockedContentContainerNode(ILockedContentContainerNode node)
        {
            // Process locked content as if it were a normal paragraph unit.

            VisitChildren(node);
        }

        #endregion
    }
}
