/*
 * Copies document content into a fragment for a revision, rebuilding each segment from its
 * properties. Comment, revision-marker and locked-content containers are not copied themselves;
 * only their children are visited. Document, file and paragraph-unit containers and start/end
 * nodes have empty bodies, so neither they nor their children are copied. Tag pairs, placeholder
 * tags and location markers are left to the base visitor.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;

namespace Garletor.DesktopEditor.Control.Support
{
	public class CopyContentToRevisionVisitor : CopyFragmentVisitor
	{
		public CopyContentToRevisionVisitor(IDocumentFragment fragment)
			: base(fragment)
		{
		}

		public override void VisitSegmentContainerNode(ISegmentContainerNode node)
		{
			// The new segment is built from the source segment's properties rather than taken from
			// the source node.
			var newNode = Fragment.NodeFactory.CreateSegment(node.Segment.Properties);
			VisitContainerNode(node, newNode);
		}

		public override void VisitTagPairContainerNode(ITagPairContainerNode node)
		{
			base.VisitTagPairContainerNode(node);
		}

		public override void VisitCommentContainerNode(ICommentContainerNode node)
		{
			VisitChildren(node);
		}

		public override void VisitRevisionMarkerContainerNode(IRevisionMarkerContainerNode node)
		{
			VisitChildren(node);
		}

		/// <summary>
		/// The empty body leaves start/end nodes out of the copy.
		/// </summary>
		public override void VisitStartEndNode(EditorApi.IStartEndNode node)
		{
		}

		public override void VisitPlaceholderTagNode(IPlaceholderTagNode node)
		{
			base.VisitPlaceholderTagNode(node);
		}

		public override void VisitLocationMarkerNode(ILocationMarkerNode node)
		{
			base.VisitLocationMarkerNode(node);
		}

		public override void VisitLockedContentContainerNode(ILockedContentContainerNode node)
		{
			VisitChildren(node);
		}

		public override void VisitDocumentContainerNode(IDocumentContainerNode node)
		{
		}

		public override void VisitFileContainerNode(IFileContainerNode node)
		{
		}

		public override void VisitParagraphUnitContainerNode(IParagraphUnitContainerNode node)
		{
		}
	}
}
