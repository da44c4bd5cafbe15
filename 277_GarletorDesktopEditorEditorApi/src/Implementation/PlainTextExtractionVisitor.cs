using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
    /// <summary>
    /// Plain text extraction visitor for extracting the plain text representation of some section of a document
    /// </summary>
    public class PlainTextExtractionVisitor : INodeVisitor, IMarkupDataVisitor
    {      
        /// <summary>
        /// Initializes the text extraction visitor
        /// </summary>
        public PlainTextExtractionVisitor()
        {
            // A fresh builder is used when the caller does not supply one.
            Result = new StringBuilder();
        }

        /// <summary>
        /// Initializes the text extraction visitor with an string builder where the extracted text should be placed
        /// </summary>
        /// <param name="appendResultTo">The string builder to append the text to</param>
        public PlainTextExtractionVisitor(StringBuilder appendResultTo)
        {
            // Text is appended to the caller's builder, so existing content is kept and extended.
            Result = appendResultTo;
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets whether the visitor should replace a placeholder tag with its text equivalent if available
        /// </summary>
        public bool AppendTextEquivalentForPlaceholders { get; set; }

        /// <summary>
        /// Gets or sets whether a line break should be appended after each segment.
        /// </summary>
        public bool AppendLineBreakForSegments { get; set; }

        /// <summary>
        /// Gets or sets the string builder that will be the output for the text extraction.
        /// </summary>
        public StringBuilder Result { get; set; }
        #endregion

        #region INodeVisitor Members

        /// <summary>
        /// Visits some node in the underlying document structure
        /// </summary>
        /// <param name="node">The node to visit</param>
        public void VisitNode(IAbstractContentNode node)
        {
            var visitNode = node as INode;
            if (visitNode != null)
            {
                // Nodes that are not INode are skipped because they cannot dispatch to this
                // visitor.
                visitNode.AcceptNodeVisitor(this);
            }
        }

        /// <summary>
        /// Visits a start/end node
        /// </summary>
        /// <param name="node">The start/end node to visit</param>
        public void VisitStartEndNode(IStartEndNode node)
        {
            if (AppendLineBreakForSegments)
            {
                // A line break goes before each segment's start node only, so segments end up on
                // separate lines with a leading break before the first.
                if (node.IsStart && node.Parent is ISegmentContainerNode)
                {
                    Result.AppendLine();
                }
            }
        }

        /// <summary>
        /// Visits a bookmark node
        /// </summary>
        /// <param name="node">The bookmark node to visit</param>
        public void VisitBookmarkNode(IBookmarkNode node)
        {
            //ignore
        }

        /// <summary>
        /// Visits a text node
        /// </summary>
        /// <param name="node">The text node to visit</param>
        public void VisitTextNode(ITextNode node)
        {
        	// Text is appended with no separators between nodes.
        	Result.Append(node.Text.Properties.Text);
        }

        /// <summary>
        /// Visits a placeholder tag node
        /// </summary>
        /// <param name="node">The placeholder node to visit</param>
        public void VisitPlaceholderTagNode(IPlaceholderTagNode node)
        {
            VisitPlaceholderTag(node.PlaceholderTag);
        }

        /// <summary>
        /// Visits a location marker node
        /// </summary>
        /// <param name="node">The location marker node to visit</param>
        public void VisitLocationMarkerNode(ILocationMarkerNode node)
        {
            //ignore
        }

        /// <summary>
        /// Visits a locked content container node
        /// </summary>
        /// <param name="node">The locked content container node to visit</param>
        public void VisitLockedContentContainerNode(ILockedContentContainerNode node)
        {
            // Locked content is entered through its markup so its text is included.
            node.LockedContent.AcceptVisitor(this);
        }

        /// <summary>
        /// Visits a document container node
        /// </summary>
        /// <param name="node">The document container node to visit</param>
        public void VisitDocumentContainerNode(IDocumentContainerNode node)
        {
            //ignore
        }

        /// <summary>
        /// Visits a file container node
        /// </summary>
        /// <param name="node">The file container node to visit</param>
        public void VisitFileContainerNode(IFileContainerNode node)
        {
            //ignore
        }

        /// <summary>
        /// Visits a paragraph unit container node
        /// </summary>
        /// <param name="node">The paragraph unit container node to visit</param>
        public void VisitParagraphUnitContainerNode(IParagraphUnitContainerNode node)
        {
            //ignore
        }

        /// <summary>
        /// Visits a segment container node
        /// </summary>
        /// <param name="node">The segment container node to visit</param>
        public void VisitSegmentContainerNode(ISegmentContainerNode node)
        {
	        //appending of line breaks for segments is handled by visiting the relevant start/end nodes
            //ignore
        }

        /// <summary>
        /// Visits a tag pair container node
        /// </summary>
        /// <param name="node">The tag pair container node to visit</param>
        public void VisitTagPairContainerNode(ITagPairContainerNode node)
        {
            //ignore
        }

        /// <summary>
        /// Visits a marker container node
        /// </summary>
        /// <param name="node">The marker container node to visit</param>
        public void VisitMarkerContainerNode(IOtherMarkerContainerNode node)
        {
            //ignore
        }

        /// <summary>
        /// Visits a comment container node
        /// </summary>
        /// <param name="node">The comment container node to visit</param>
        public void VisitCommentContainerNode(ICommentContainerNode node)
        {
            //ignore
        }

        /// <summary>
        /// Visits a revision marker node
        /// </summary>
        /// <param name="node">The revision marker node to visit</param>
        public void VisitRevisionMarkerContainerNode(IRevisionMarkerContainerNode node)
        {
            //ignore
        }
        #endregion

        #region IMarkupDataVisitor Members

        /// <summary>
        /// Visits a comment marker node
        /// </summary>
        /// <param name="commentMarker">The comment node to visit</param>
        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            //ignore
        }

        /// <summary>
        /// Visits a location marker node
        /// </summary>
        /// <param name="location">The location marker node to visit</param>
        public void VisitLocationMarker(ILocationMarker location)
        {
            //ignore
        }

        /// <summary>
        /// Visits a locked content container node
        /// </summary>
        /// <param name="lockedContent">The locked content container to visit</param>
        public void VisitLockedContent(ILockedContent lockedContent)
        {
            // Each item of the locked content is visited in order, so nested text and tags are
            // extracted too.
            lockedContent.Content.ForEachSubItem(item=>item.AcceptVisitor(this));
        }

        /// <summary>
        /// Visits an other marker node
        /// </summary>
        /// <param name="marker">The other marker node to visit</param>
        public void VisitOtherMarker(IOtherMarker marker)
        {
            //ignore
        }

        /// <summary>
        /// Visits a tag node
        /// </summary>
        /// <param name="tag">The placeholder tag</param>
        public virtual void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            // Placeholders add nothing unless the option is on and the tag has a text equivalent.
            if (AppendTextEquivalentForPlaceholders && tag.Properties.HasTextEquivalent)
            {
                Result.Append(tag.Properties.TextEquivalent);
            }
        }

        /// <summary>
        /// Visits a revision marker node
        /// </summary>
        /// <param name="revisionMarker">The revision marker node to visit</param>
        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            //ignore
        }

        /// <summary>
        /// Visits a segment node
        /// </summary>
        /// <param name="segment">The segment node to visit</param>
        public void VisitSegment(ISegment segment)
        {
            //ignore
        }

        /// <summary>
        /// Visits a tag pair node
        /// </summary>
        /// <param name="tagPair">The tag pair node to visit</param>
        public void VisitTagPair(ITagPair tagPair)
        {
            //ignore
        }

        /// <summary>
        /// Visits a text node
        /// </summary>
        /// <param name="text">The text node to visit</param>
        public void VisitText(IText text)
        {
        	Result.Append(text.Properties.Text);
        }
        #endregion		
    }
}
