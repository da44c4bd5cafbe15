/*
 * Walks a node tree from any container and removes revision data from tags. Placeholder tags lose
 * their revision properties, and each tag pair loses both its start-tag and end-tag revision
 * properties before its children are visited. Every other container kind only recurses, and text,
 * bookmark, start-end and location-marker nodes are left as they are. A walk usually starts by
 * passing the cleaner to the root node's AcceptNodeVisitor.
 */
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.af
{
	class TagRevisionCleaner :
		INodeVisitor
	{
		/// <summary>
		/// Sends each child back through its own AcceptNodeVisitor so the right Visit method runs
		/// for its type; null entries are skipped.
		/// </summary>
		public void VisitChildren(IAbstractContainerNode container)
		{
			foreach (INode Node in container)
				if (Node != null)
					Node.AcceptNodeVisitor(this);
		}

		public virtual void VisitStartEndNode(IStartEndNode node)
		{
		}

		public virtual void VisitBookmarkNode(IBookmarkNode node)
		{
		}

		public virtual void VisitTextNode(ITextNode node)
		{
		}

		public virtual void VisitPlaceholderTagNode(IPlaceholderTagNode node)
		{
			// Only the tag's revision properties are cleared; its other properties and its place
			// in the tree stay unchanged.
			node.PlaceholderTag.RevisionProperties = null;
		}

		public virtual void VisitLocationMarkerNode(ILocationMarkerNode node)
		{
		}

		public virtual void VisitLockedContentContainerNode(ILockedContentContainerNode node)
		{
			VisitChildren(node);
		}

		public virtual void VisitDocumentContainerNode(IDocumentContainerNode node)
		{
			VisitChildren(node);
		}

		public virtual void VisitFileContainerNode(IFileContainerNode node)
		{
			VisitChildren(node);
		}

		public virtual void VisitParagraphUnitContainerNode(IParagraphUnitContainerNode node)
		{
			VisitChildren(node);
		}

		public virtual void VisitSegmentContainerNode(ISegmentContainerNode node)
		{
			VisitChildren(node);
		}

		public virtual void VisitTagPairContainerNode(ITagPairContainerNode node)
		{
			// Both ends are cleared before the children are visited, so nested tag pairs are
			// cleaned after the pair that holds them.
			node.TagPair.StartTagRevisionProperties = null;
			node.TagPair.EndTagRevisionProperties = null;
			VisitChildren(node);
		}

		public virtual void VisitMarkerContainerNode(IOtherMarkerContainerNode node)
		{
			VisitChildren(node);
		}

		public virtual void VisitCommentContainerNode(ICommentContainerNode node)
		{
			VisitChildren(node);
		}

		public virtual void VisitRevisionMarkerContainerNode(IRevisionMarkerContainerNode node)
		{
			VisitChildren(node);
		}
	}
}
