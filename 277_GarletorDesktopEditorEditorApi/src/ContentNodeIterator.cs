using System.Linq;

namespace Garletor.DesktopEditor.EditorApi
{
	/// <summary>
	/// Walks the content nodes of a document tree (text, tags, markers and the start and end nodes
	/// of containers) in document order, from a start node and, if one is given, up to but not
	/// including an end node.
	/// </summary>
	public class ContentNodeIterator
	{
		private IAbstractContentNode _CurrentNode;

		/// <summary>
		/// Next stops before reaching this node; null means the walk runs to the end of the tree.
		/// </summary>
		private readonly IAbstractContentNode _EndNode;

		public ContentNodeIterator(IAbstractContentNode startNode)
		{
			_CurrentNode = startNode;
		}

		/// <summary>
		/// Starts at a node of any kind: a content node itself, or a container's first content node.
		/// </summary>
		public ContentNodeIterator(IAbstractNode startNode)
		{
			_CurrentNode = startNode as IAbstractContentNode ?? (startNode == null ? null : GetFirstContentNode(startNode));
		}

		public ContentNodeIterator(IAbstractContentNode startNode, IAbstractContentNode endNode)
			: this(startNode)
		{
			_EndNode = endNode;
		}

		/// <summary>
		/// The node reached; the start node until Next or Previous succeeds.
		/// </summary>
		public IAbstractContentNode CurrentNode
		{
			get { return _CurrentNode; }
		}

		/// <summary>
		/// Moves to the following content node; false, without moving, at the end of the tree or
		/// when the following node is the end node.
		/// </summary>
		public bool Next()
		{
			IAbstractContentNode next = GetNextContentNode(_CurrentNode);
			if (next == null || next == _EndNode)
			{
				return false;
			}
			_CurrentNode = next;
			return true;
		}

		/// <summary>
		/// Moves to the preceding content node; false, without moving, at the start of the tree.
		/// </summary>
		public bool Previous()
		{
			IAbstractContentNode previous = GetPreviousContentNode(_CurrentNode);
			if (previous == null)
			{
				return false;
			}
			_CurrentNode = previous;
			return true;
		}

		/// <summary>
		/// The content node that follows <paramref name="node"/> in document order, or null.
		/// </summary>
		public static IAbstractContentNode GetNextContentNode(IAbstractContentNode node)
		{
			IAbstractNode current = node;
			while (current != null)
			{
				// A node without a following sibling is the last in its container; the walk goes
				// on after the container.
				IAbstractNode sibling = current.NextSibling;
				while (sibling != null)
				{
					IAbstractContentNode first = GetFirstContentNode(sibling);
					if (first != null)
					{
						return first;
					}
					sibling = sibling.NextSibling;
				}
				current = current.Parent;
			}
			return null;
		}

		/// <summary>
		/// The content node that precedes <paramref name="node"/> in document order, or null.
		/// </summary>
		public static IAbstractContentNode GetPreviousContentNode(IAbstractContentNode node)
		{
			IAbstractNode current = node;
			while (current != null)
			{
				IAbstractNode sibling = current.PreviousSibling;
				while (sibling != null)
				{
					IAbstractContentNode last = GetLastContentNode(sibling);
					if (last != null)
					{
						return last;
					}
					sibling = sibling.PreviousSibling;
				}
				current = current.Parent;
			}
			return null;
		}

		/// <summary>
		/// The node itself if it holds content, else the first content node inside it: a
		/// container's start node, or its first child that holds content.
		/// </summary>
		private static IAbstractContentNode GetFirstContentNode(IAbstractNode node)
		{
			IAbstractContentNode contentNode = node as IAbstractContentNode;
			if (contentNode != null)
			{
				return contentNode;
			}
			IAbstractContainerNode container = node as IAbstractContainerNode;
			if (container == null)
			{
				return null;
			}
			if (container.StartNode != null)
			{
				return container.StartNode;
			}
			return container.Select(GetFirstContentNode).FirstOrDefault(child => child != null);
		}

		private static IAbstractContentNode GetLastContentNode(IAbstractNode node)
		{
			IAbstractContentNode contentNode = node as IAbstractContentNode;
			if (contentNode != null)
			{
				return contentNode;
			}
			IAbstractContainerNode container = node as IAbstractContainerNode;
			if (container == null)
			{
				return null;
			}
			if (container.EndNode != null)
			{
				return container.EndNode;
			}
			return container.Reverse().Select(GetLastContentNode).FirstOrDefault(child => child != null);
		}
	}
}
