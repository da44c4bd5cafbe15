using System.Collections.Generic;

namespace Garletor.MultiTerm.Studio.Administrator.Nodes
{
	/// <summary>
	/// A node of the administrator tree: the termbase data it belongs to (null for a server), the name it shows and
	/// its child nodes; NotifyHandler hands it to a handler by its own type.
	/// </summary>
	public abstract class BaseNode
	{
		protected BaseNode(TermbaseData data)
		{
			Data = data;
		}

		/// <summary>The termbase the node belongs to; null for a server node.</summary>
		public TermbaseData Data { get; protected set; }

		/// <summary>The text the tree shows for the node.</summary>
		public abstract string DisplayName { get; }

		/// <summary>
		/// The nodes shown under this one; read each time the tree expands the node, so a node that asks its server
		/// gives what the server holds now. None by default.
		/// </summary>
		public virtual IEnumerable<BaseNode> GetChildren()
		{
			return new BaseNode[0];
		}

		public abstract void NotifyHandler(INodeHandler handler);

		public override string ToString()
		{
			return DisplayName;
		}
	}
}
