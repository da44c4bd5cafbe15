using System.Collections.Generic;
using System.Linq;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Comments
{
	/// <summary>
	/// Finds the comment before or after a place in a document's source and target. The comments are in row order:
	/// paragraph by paragraph, segment by segment, and in one segment the source's before the target's.
	/// </summary>
	internal static class CommentNavigation
	{
		/// <summary>
		/// The first comment container after the source node or after the target node (the one first in row order);
		/// a null node searches its side from the start. The active comments' nodes are passed over. Null when there
		/// is none.
		/// </summary>
		public static IAbstractContainerNode GetNextCommentNode(IAbstractNode searchStartSourceNode, IAbstractNode searchEndTargetNode,
			ITranslatableDocument doc, IFrameworkEditControl source, IFrameworkEditControl target,
			IDocumentComment activeComment, IDocumentComment activeTargetComment)
		{
			return FindFirstComment(searchStartSourceNode, searchEndTargetNode, source, target, true, activeComment, activeTargetComment);
		}

		/// <summary>
		/// The last comment container before the source node or before the target node (the one last in row order);
		/// a null node searches its side from the end. The active comments' nodes are passed over. Null when there is
		/// none.
		/// </summary>
		public static IAbstractContainerNode GetPreviousCommentNode(IAbstractNode searchStartSourceNode, IAbstractNode searchEndTargetNode,
			ITranslatableDocument doc, IFrameworkEditControl source, IFrameworkEditControl target,
			IDocumentComment activeComment, IDocumentComment activeTargetComment)
		{
			return FindFirstComment(searchStartSourceNode, searchEndTargetNode, source, target, false, activeComment, activeTargetComment);
		}

		/// <summary>
		/// True when the selection starts at the very beginning of a comment's content.
		/// </summary>
		public static bool IsStartOfComment(IContentSelection selection)
		{
			var node = selection?.From.Node;
			if (node == null || selection.From.TextOffset != 0)
			{
				return false;
			}
			return node.Parent is ICommentContainerNode && IsStartOfCommentNode(node.Parent, node);
		}

		/// <summary>
		/// True when the node is the first of the container's content (the first after its start node).
		/// </summary>
		public static bool IsStartOfCommentNode(IAbstractContainerNode container, IAbstractNode node)
		{
			if (container == null || node == null)
			{
				return false;
			}
			var first = container.StartNode != null ? container.StartNode.NextSibling : container.FirstOrDefault();
			return ReferenceEquals(first, node);
		}

		/// <summary>
		/// True when the node is the ancestor or one of its descendants.
		/// </summary>
		public static bool IsDescendantOf(IAbstractNode ancestor, IAbstractNode node)
		{
			for (var current = node; current != null; current = current.Parent)
			{
				if (ReferenceEquals(current, ancestor))
				{
					return true;
				}
			}
			return false;
		}

		private static IAbstractContainerNode FindFirstComment(IAbstractNode searchStartSourceNode, IAbstractNode searchEndTargetNode,
			IFrameworkEditControl source, IFrameworkEditControl target, bool forwards, params IDocumentComment[] activeComments)
		{
			var excluded = Excluded(activeComments);
			var sourceNode = FindComment(searchStartSourceNode, source, forwards, excluded);
			var targetNode = FindComment(searchEndTargetNode, target, forwards, excluded);
			return First(sourceNode, targetNode, forwards);
		}

		private static HashSet<IAbstractContainerNode> Excluded(params IDocumentComment[] comments)
		{
			return new HashSet<IAbstractContainerNode>(comments.Where(comment => comment != null).SelectMany(comment => comment.GetNodes()));
		}

		/// <summary>
		/// Walks the control's document from the node (not counting it) forwards or backwards to the first comment
		/// container that holds a comment and is not passed over.
		/// </summary>
		private static IAbstractContainerNode FindComment(IAbstractNode start, IFrameworkEditControl control, bool forwards, HashSet<IAbstractContainerNode> excluded)
		{
			var root = control?.Document?.RootContainer;
			if (root == null)
			{
				return null;
			}
			NodeIterator iterator;
			if (start != null)
			{
				iterator = new NodeIterator(start);
			}
			else if (forwards)
			{
				iterator = new NodeIterator(root);
				if (IsComment(root, excluded))
				{
					return root;
				}
			}
			else
			{
				// The last node of the tree: the walk backwards starts after it.
				IAbstractNode last = root;
				while (last is IAbstractContainerNode container && container.Any())
				{
					last = container.Last();
				}
				if (IsComment(last, excluded))
				{
					return (IAbstractContainerNode)last;
				}
				iterator = new NodeIterator(last);
			}
			while (forwards ? iterator.Next() : iterator.Previous())
			{
				if (IsComment(iterator.CurrentNode, excluded))
				{
					return (IAbstractContainerNode)iterator.CurrentNode;
				}
			}
			return null;
		}

		private static bool IsComment(IAbstractNode node, HashSet<IAbstractContainerNode> excluded)
		{
			return node is ICommentContainerNode comment && comment.CommentMarker?.Comments?.Count > 0 && !excluded.Contains(comment);
		}

		/// <summary>
		/// Of a source and a target comment node, the first (or last) in row order.
		/// </summary>
		private static IAbstractContainerNode First(IAbstractContainerNode sourceNode, IAbstractContainerNode targetNode, bool first)
		{
			if (sourceNode == null || targetNode == null)
			{
				return sourceNode ?? targetNode;
			}
			var order = CompareRows(RowKey(sourceNode, 0), RowKey(targetNode, 1));
			return (first ? order <= 0 : order > 0) ? sourceNode : targetNode;
		}

		/// <summary>
		/// The node's place in row order: its paragraph's index in the document, its segment's index in the paragraph
		/// (-1 outside a segment) and the side (0 source, 1 target).
		/// </summary>
		private static int[] RowKey(IAbstractNode node, int side)
		{
			var paragraph = Ancestor<IParagraphUnitContainerNode>(node);
			var segment = Ancestor<ISegmentContainerNode>(node);
			var root = node;
			while (root.Parent != null)
			{
				root = root.Parent;
			}
			var paragraphIndex = paragraph == null || !(root is IAbstractContainerNode rootContainer)
				? -1
				: rootContainer.FindAllNodes(candidate => candidate is IParagraphUnitContainerNode, true).IndexOf(paragraph);
			var segmentIndex = segment == null || paragraph == null
				? -1
				: paragraph.FindAllNodes(candidate => candidate is ISegmentContainerNode, true).IndexOf(segment);
			return new[] { paragraphIndex, segmentIndex, side };
		}

		private static int CompareRows(int[] first, int[] second)
		{
			for (var i = 0; i < first.Length; i++)
			{
				if (first[i] != second[i])
				{
					return first[i].CompareTo(second[i]);
				}
			}
			return 0;
		}

		private static T Ancestor<T>(IAbstractNode node) where T : class
		{
			for (var current = node; current != null; current = current.Parent)
			{
				if (current is T found)
				{
					return found;
				}
			}
			return null;
		}
	}
}
