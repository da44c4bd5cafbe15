/*
 * Walks a bilingual document node tree and collects its placeholder tags and tag pairs into Tags,
 * in the order they appear. Container visits recurse through VisitChildren. Text, bookmark,
 * location marker and start/end nodes add nothing. Content under a deletion revision marker is
 * skipped. When IgnoreCanHideTags is set, tags whose properties allow hiding are left out.
 */
using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
	public class CollectTagsVisitor : INodeVisitor
	{
		/// <summary>
		/// Never cleared by the visitor, so reusing one instance for a second tree appends to the
		/// earlier results.
		/// </summary>
		public List<IAbstractTag> Tags { get; set; } = new List<IAbstractTag>();

		public bool IgnoreCanHideTags { get; set; }

		public void VisitChildren(IAbstractContainerNode container)
		{
			// Children that are not INode are passed over silently and never reach any Visit
			// method.
			foreach (var child in container)
			{
				if (child is INode node)
				{
					node.AcceptNodeVisitor(this);
				}
			}
		}

		public void VisitBookmarkNode(IBookmarkNode node)
		{
		}

		public void VisitCommentContainerNode(ICommentContainerNode node)
		{
			VisitChildren(node);
		}

		public void VisitDocumentContainerNode(IDocumentContainerNode node)
		{
			VisitChildren(node);
		}

		public void VisitFileContainerNode(IFileContainerNode node)
		{
			VisitChildren(node);
		}

		public void VisitLocationMarkerNode(ILocationMarkerNode node)
		{
		}

		public void VisitLockedContentContainerNode(ILockedContentContainerNode node)
		{
			VisitChildren(node);
		}

		public void VisitMarkerContainerNode(IOtherMarkerContainerNode node)
		{
			VisitChildren(node);
		}

		public void VisitParagraphUnitContainerNode(IParagraphUnitContainerNode node)
		{
			VisitChildren(node);
		}

		public void VisitPlaceholderTagNode(IPlaceholderTagNode node)
		{
			if (IgnoreCanHideTags && node.PlaceholderTag.Properties.CanHide)
				return;

			Tags.Add(node.PlaceholderTag);
		}

		public void VisitRevisionMarkerContainerNode(IRevisionMarkerContainerNode node)
		{
			// Returning before VisitChildren drops every tag nested inside deleted text, so only
			// tags still present after the revision are collected.
			if (node.RevisionMarker.Properties.RevisionType == RevisionType.Delete)
				return;

			VisitChildren(node);
		}

		public void VisitSegmentContainerNode(ISegmentContainerNode node)
		{
			VisitChildren(node);
		}

		public void VisitStartEndNode(IStartEndNode node)
		{
		}

		public void VisitTagPairContainerNode(ITagPairContainerNode node)
		{
			// Only the pair itself is filtered; its children are still visited below, so tags
			// nested inside a hideable pair can still be collected.
			if (!IgnoreCanHideTags || !node.TagPair.StartTagProperties.CanHide)
			{
				Tags.Add(node.TagPair);
			}

			VisitChildren(node);
		}

		public void VisitTextNode(ITextNode node)
		{
		}
	}
}
