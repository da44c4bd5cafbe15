using System;
using Garletor.DesktopEditor.Control.Support;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.DesktopEditor.Control
{
	/// <summary>
	/// The node's place in its tree: the managed engine keeps the tree in the nodes themselves, each node knowing
	/// the container that holds it.
	/// </summary>
	unsafe abstract partial class AbstractNode
	{
		///The container holding this node, or null for a root or a detached node.
		[NonSerialized]
		internal FrameworkContainerNodeBase _ParentContainer;

		///ITreeNode interface function.
		public virtual IAbstractContainerNode Parent
		{
			get { return _ParentContainer as IAbstractContainerNode; }
		}

		///ITreeNode interface function.
		public virtual IAbstractNode NextSibling
		{
			get { return _ParentContainer == null ? null : _ParentContainer.ChildAt(_ParentContainer.ChildIndex(this) + 1); }
		}

		///ITreeNode interface function.
		public virtual IAbstractNode PreviousSibling
		{
			get { return _ParentContainer == null ? null : _ParentContainer.ChildAt(_ParentContainer.ChildIndex(this) - 1); }
		}

		///ITreeNode interface function: the outermost container above this node, or the node itself when it is a
		///container that nothing holds.
		public virtual IAbstractContainerNode Root
		{
			get
			{
				AbstractNode top = this;
				while (top._ParentContainer != null)
				{
					top = top._ParentContainer;
				}
				return top as IAbstractContainerNode;
			}
		}

		///IChangeableNode interface function: removes the node from where it is and inserts it into the new
		///container before insertBefore, or at the end of the container's content when insertBefore is null.
		public virtual void MoveTo(IChangeableContainerNode newContainer, IChangeableNode insertBefore)
		{
			FrameworkContainerNodeBase container = newContainer as FrameworkContainerNodeBase;
			if (container == null)
			{
				throw new ArgumentException(ResourceManagerAccess.GetString("AbstractNode_InvalidContainerTypeError"), "newContainer");
			}
			if (insertBefore == null)
			{
				RemoveFromParent();
				newContainer.Add(this);
				return;
			}
			AbstractNode before = insertBefore as AbstractNode;
			if (before == null || before._ParentContainer != container)
			{
				throw new ArgumentException(ResourceManagerAccess.GetString("AbstractNode_InvalidInsertBeforeTypeError"), "insertBefore");
			}
			RemoveFromParent();
			container.InsertChild(container.ChildIndex(before), this);
		}

		///IChangeableNode interface function.
		public virtual void RemoveFromParent()
		{
			if (_ParentContainer != null)
			{
				_ParentContainer.RemoveChildAt(_ParentContainer.ChildIndex(this));
			}
		}

		///IChangeableNode interface function, dispatched to the node kind's own visit.
		void IChangeableNode.AcceptNodeVisitor(INodeVisitor visitor)
		{
			((INode)this).AcceptNodeVisitor(visitor);
		}
	}
}
