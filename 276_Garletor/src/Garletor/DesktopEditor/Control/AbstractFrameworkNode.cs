/*
 * Abstract base for editor tree nodes that wrap a native TreeField pointer held by AbstractNode.
 * Visitor dispatch is left to derived classes, and a node that is also an IMarkupDataNode prints
 * its markup item.
 */
using System.Diagnostics.CodeAnalysis;

namespace Garletor.DesktopEditor.Control
{
	using System;
	using Tree;
	using Garletor.DesktopEditor.EditorApi;
	using Garletor.FileTypeSupport.Framework.BilingualApi;
	using Garletor.FileTypeSupport.Framework.NativeApi;

	[Serializable]
	unsafe abstract class AbstractFrameworkNode : AbstractNode, INode
	{
		/// Create node from field pointer.
		public AbstractFrameworkNode(TreeField* pco_field)
			: base(pco_field)
		{
			// Keeps this node reachable by the garbage collector until the base constructor has
			// stored the field pointer.
			GC.KeepAlive(this);
		}

		///Returns string representation of this node.
		public override string ToString()
		{
			// A node that also implements IMarkupDataNode prints its Item; any other node falls
			// back to the base ToString.
			IMarkupDataNode markupDataNode = this as IMarkupDataNode;
			if (markupDataNode != null)
			{
				string result = markupDataNode.Item.ToString();
				// Keeps this node reachable until the item's string has been built, on both return
				// paths.
				GC.KeepAlive(this);
				return result;
			}
			GC.KeepAlive(this);
			return base.ToString();
		}

		///INode interface function.
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public abstract void AcceptNodeVisitor(INodeVisitor visitor);

		///INode interface function.
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		public abstract void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor);
	}
}
