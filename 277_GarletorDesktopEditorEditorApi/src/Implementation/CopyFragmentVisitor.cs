/*
 * Deep-copies a node tree into a document fragment. Each visited source node gets a matching new
 * node from Fragment.NodeFactory, carrying over the properties, revision data, sub-segment
 * references and ghost flags that apply to its kind. A stack of target containers decides where
 * each copy is appended. Container visits push their new container, copy the children into it, pop
 * it, and then append the finished container to the one below. Document, file, paragraph-unit and
 * start/end nodes produce no copy.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using System.Collections.Generic;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
	public class CopyFragmentVisitor : INodeVisitor
	{
        /// <summary>
        /// Stack of target containers. The last element receives newly created nodes, and the
        /// fragment itself stays at the bottom for the whole copy.
        /// </summary>
        readonly IList<IChangeableContainerNode> _PreviousContainerNodes;

		#region Constructors
		public CopyFragmentVisitor(IDocumentFragment fragment)
		{
			Fragment = fragment;
			_PreviousContainerNodes = new List<IChangeableContainerNode>();
			// Seeding the fragment means top-level nodes attach to it directly, and Count - 1 is
			// never negative.
			_PreviousContainerNodes.Add(Fragment);
		}
        #endregion Constructors

        #region Properties

		public IDocumentFragment Fragment { get; private set; }

		#endregion Properties

		#region INodeVisitor Members

		#region Node Containers

		public virtual void VisitSegmentContainerNode(ISegmentContainerNode node)
		{
			IChangeableSegmentContainerNode segmentContainerNode = Fragment.NodeFactory.CreateSegment(node.Segment.Properties);

			VisitContainerNode(node, segmentContainerNode);
		}

		public virtual void VisitTagPairContainerNode(ITagPairContainerNode node)
		{
			// Start and end tag properties and their revision properties are copied separately,
			// because the factory call takes only the tag properties.
			IChangeableTagPairContainerNode tagPairContainerNode = Fragment.NodeFactory.CreateTagPair(node.TagPair.StartTagProperties, node.TagPair.EndTagProperties);
			tagPairContainerNode.TagPair.StartTagRevisionProperties = node.TagPair.StartTagRevisionProperties;
			tagPairContainerNode.TagPair.EndTagRevisionProperties = node.TagPair.EndTagRevisionProperties;

			// Sub-segment references are copied only when the source has any.
			if (node.TagPair.HasSubSegmentReferences)
			{
				tagPairContainerNode.TagPair.AddSubSegmentReferences(node.TagPair.SubSegments);
			}

			// Ghost flags are copied only if the created start or end node is changeable;
			// otherwise it keeps the state the factory gave it.
			IChangeableStartEndNode changeableStartNode = tagPairContainerNode.StartNode as IChangeableStartEndNode;
			if (changeableStartNode != null)
			{
				changeableStartNode.IsGhost = node.StartNode.IsGhost;
			}

			IChangeableStartEndNode changeableEndNode = tagPairContainerNode.EndNode as IChangeableStartEndNode;
			if (changeableEndNode != null)
			{
				changeableEndNode.IsGhost = node.EndNode.IsGhost;
			}

			VisitContainerNode(node, tagPairContainerNode);
		}

		public virtual void VisitMarkerContainerNode(IOtherMarkerContainerNode node)
		{
			IChangeableMarkerContainerNode markerContainerNode = Fragment.NodeFactory.CreateMarkerContainer();

			VisitContainerNode(node, markerContainerNode);
		}

		public virtual void VisitCommentContainerNode(ICommentContainerNode node)
		{
			// The new comment container gets a fresh comment marker built from the source marker's
			// comments.
			IChangeableCommentContainerNode commentContainerNode = Fragment.NodeFactory.CreateComment(Fragment.NodeFactory.ItemFactory.CreateCommentMarker(node.CommentMarker.Comments));
			VisitContainerNode(node, commentContainerNode);
		}

		public virtual void VisitRevisionMarkerContainerNode(IRevisionMarkerContainerNode node)
		{
			IChangeableRevisionMarkerContainerNode revisionMarkerContainerNode = Fragment.NodeFactory.CreateRevision(node.RevisionMarker.Properties);

			VisitContainerNode(node, revisionMarkerContainerNode);
		}

		/// <summary>
		/// Start/end nodes get no copy of their own; their ghost state is carried over when the
		/// enclosing tag pair is copied.
		/// </summary>
		public virtual void VisitStartEndNode(IStartEndNode node)
		{
		}

		#endregion

		#region Simple Nodes

		public virtual void VisitBookmarkNode(IBookmarkNode node)
		{
			// The bookmark is created without copying anything from the source bookmark.
			_PreviousContainerNodes[_PreviousContainerNodes.Count - 1].Add(Fragment.NodeFactory.CreateBookmark());
		}

		public virtual void VisitTextNode(ITextNode node)
		{
			// Only the text string is copied; other text properties of the source are not.
			IChangeableTextNode textNode = Fragment.NodeFactory.CreateText(node.Text.Properties.Text);

			_PreviousContainerNodes[_PreviousContainerNodes.Count - 1].Add(textNode);
		}

		public virtual void VisitPlaceholderTagNode(IPlaceholderTagNode node)
		{
			IChangeablePlaceholderTagNode placeholderTag = Fragment.NodeFactory.CreatePlaceholderTag(node.PlaceholderTag.Properties);

			if(node.PlaceholderTag.HasSubSegmentReferences)
			{
				placeholderTag.PlaceholderTag.AddSubSegmentReferences(node.PlaceholderTag.SubSegments);
			}

			// Revision properties are copied even when there are no sub-segment references.
			placeholderTag.PlaceholderTag.RevisionProperties = node.PlaceholderTag.RevisionProperties;

			_PreviousContainerNodes[_PreviousContainerNodes.Count - 1].Add(placeholderTag);
		}

		public virtual void VisitLocationMarkerNode(ILocationMarkerNode node)
		{
			IChangeableLocationMarkerNode locationMarker = Fragment.NodeFactory.CreateLocationMarker();
			// Only the marker id is carried over to the new location marker.
			locationMarker.LocationMarker.MarkerId = node.LocationMarker.MarkerId;

			_PreviousContainerNodes[_PreviousContainerNodes.Count - 1].Add(locationMarker);
		}

		public virtual void VisitLockedContentContainerNode(ILockedContentContainerNode node)
		{
			IChangeableLockedContentContainerNode lockedContentContainerNode = Fragment.NodeFactory.CreateLockedContentContainer(node.LockedContent.Properties);
		
			VisitContainerNode(node, lockedContentContainerNode);
		}

		#endregion

        #region Not implemented in Document Object model.
		/// <summary>
		/// These containers create nothing and do not visit their children, so any content below
		/// them is not copied.
		/// </summary>
		public virtual void VisitDocumentContainerNode(IDocumentContainerNode node)
		{
		}

		public virtual void VisitFileContainerNode(IFileContainerNode node)
		{
		}

		public virtual void VisitParagraphUnitContainerNode(IParagraphUnitContainerNode node)
		{
		}
		#endregion

		#endregion INodeVisitor Members

		#region Protected Methods

		/// <summary>
		/// Example: for a tag pair holding text "x", the stack goes [F] to [F,T]. The text is
		/// appended to T, then T is removed and added to F. The container is attached only after
		/// its children are complete.
		/// </summary>
		protected void VisitContainerNode(IAbstractContainerNode oldContainerNode, IChangeableContainerNode newContainerNode)
		{
			_PreviousContainerNodes.Add(newContainerNode);

			VisitChildren(oldContainerNode);

			// List.Remove drops the first equal element. The new container was created fresh and
			// pushed once, so this pops the top.
			_PreviousContainerNodes.Remove(newContainerNode);

			_PreviousContainerNodes[_PreviousContainerNodes.Count - 1].Add(newContainerNode);
		}

		protected void VisitChildren(IAbstractContainerNode containerNode)
		{
			// Children that are not INode cannot accept a node visitor and are skipped without a
			// copy.
			foreach(IAbstractNode node in containerNode)
			{
				INode inode = node as INode;
				if (inode != null)
				{
					inode.AcceptNodeVisitor(this);
				}
			}
		}

		#endregion Protected Methods
	}
}
