using System.Linq;

namespace Garletor.DesktopEditor.EditorApi
{
	/// <summary>
	/// Walks every node of a document tree in document order, containers included: a container comes before its
	/// children (its start node first, its end node last); Previous walks the same order backwards.
	/// </summary>
	public class NodeIterator
	{
		public NodeIterator(IAbstractNode startNode)
		{
			CurrentNode = startNode;
		}

		/// <summary>
		/// The node reached; the start node until Next or Previous succeeds.
		/// </summary>
		public IAbstractNode CurrentNode { get; private set; }

		/// <summary>
		/// Moves to the following node; false, without moving, at the end of the tree.
		/// </summary>
		public bool Next()
		{
			IAbstractNode next = (CurrentNode as IAbstractContainerNode)?.FirstOrDefault();
			for (IAbstractNode node = CurrentNode; next == null && node != null; node = node.Parent)
			{
				next = node.NextSibling;
			}
			if (next == null)
			{
				return false;
			}
			CurrentNode = next;
			return true;
		}

		/// <summary>
		/// Moves to the preceding node; false, without moving, at the start of the tree.
		/// </summary>
		public bool Previous()
		{
			IAbstractNode previous = CurrentNode?.PreviousSibling;
			if (previous == null)
			{
				previous = CurrentNode?.Parent;
			}
			else
			{
				for (var container = previous as IAbstractContainerNode; container != null && container.Any(); container = previous as IAbstractContainerNode)
				{
					previous = container.Last();
				}
			}
			if (previous == null)
			{
				return false;
			}
			CurrentNode = previous;
			return true;
		}
	}
}
