using System;
using System.Diagnostics.CodeAnalysis;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Tree;

namespace Garletor.DesktopEditor.Control
{
	[Serializable]
	unsafe abstract partial class AbstractNode : IAbstractNode, IChangeableNode
	{
		///Pointer to data structure connected to this node.
		[NonSerialized]
		protected TreeField* pco_Field;

		///Creates new node using given structure.
		public AbstractNode(TreeField* pco_field)
		{
			// The pointer is stored as given and may be null. FrameworkDocumentFragment passes
			// null here. It is not serialized, so a deserialized node has no native structure.
			pco_Field = pco_field;
		}

		///Sets native data structure.
		public virtual void vv_SetField(TreeField* pco_field)
		{
			// This is virtual so derived nodes can react when they are rebound to another native
			// structure.
			pco_Field = pco_field;
		}

		///Ensures the node is changeable.
		public virtual void EnsureChangeable()
		{
		}

		///IChangeableNode interface function.
		public virtual IChangeableContainerNode IChangeableNode_Root => Root as IChangeableContainerNode;

		///IChangeableNode interface function.
		public virtual IChangeableContainerNode IChangeableNode_Parent => Parent as IChangeableContainerNode;
		///IChangeableNode interface function.
		public virtual IChangeableNode IChangeableNode_NextSibling => NextSibling as IChangeableNode;
		///IChangeableNode interface function.
		public virtual IChangeableNode IChangeableNode_PreviousSibling => PreviousSibling as IChangeableNode;

		/// <summary>
		/// Explicit ITreeNode members forward to the virtual IChangeableNode_ properties, so
		/// overrides such as the fragment hiding its markers also apply when the node is reached
		/// through the interface.
		/// </summary>
		IChangeableContainerNode ITreeNode<IChangeableNode, IChangeableContainerNode>.Root => IChangeableNode_Root;
		IChangeableContainerNode ITreeNode<IChangeableNode, IChangeableContainerNode>.Parent => IChangeableNode_Parent;
		IChangeableNode ITreeNode<IChangeableNode, IChangeableContainerNode>.NextSibling => IChangeableNode_NextSibling;
		IChangeableNode ITreeNode<IChangeableNode, IChangeableContainerNode>.PreviousSibling => IChangeableNode_PreviousSibling;
	}
}
