using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.DesktopEditor.Control
{
	using Tree;
	using Garletor.FileTypeSupport.Framework.NativeBridge;
	using Garletor.FileTypeSupport.Framework.BilingualApi;
	using System.Runtime.ExceptionServices;

	[Serializable]
	unsafe class FrameworkDocumentFragment : FrameworkContainerNode, IDocumentFragment
	{
		/// <summary>
		/// The factory is not serialized, so after deserialization it is null. Dispose checks for
		/// that before disposing it.
		/// </summary>
		[NonSerialized]
		private FrameworkNodeFactory _NodeFactory;
		IDocumentProperties _DocumentProperties;
		IFileProperties _FileProperties;

		///Creates new document fragment with associated nodefactory (showing whether Chunk is associated with source or destination).
		internal FrameworkDocumentFragment(FrameworkNodeFactory nodeFactory)
			: base(null)
		{
			_NodeFactory = nodeFactory;
		}

		///Clean up nodefactory
		[HandleProcessCorruptedStateExceptions()]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The finally block runs base disposal even if disposing the factory throws.
				try
				{
					if (_NodeFactory != null)
					{
						_NodeFactory.Dispose();
					}
					// Cleared so that a repeated Dispose does not dispose the factory again.
					_NodeFactory = null;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		///The IDocumentFragment.NodeFactory interface implementation.
		public virtual INodeFactory NodeFactory
		{
			get
			{
				return _NodeFactory;
			}
		}

		///The IDocumentFragment.DocProperties interface implementation.
		public virtual IDocumentProperties DocProperties
		{
			get
			{
				return _DocumentProperties;
			}
			set
			{
				_DocumentProperties = value;
			}
		}

		///The IDocumentFragment.FileProperties interface implementation.
		public virtual IFileProperties FileProperties
		{
			get
			{
				return _FileProperties;
			}
			set
			{
				_FileProperties = value;
			}
		}

		/// The overriden AbstractFrameworkNode.AcceptNodeVisitor method (does nothing).
		public override void AcceptNodeVisitor(INodeVisitor visitor)
		{
		}

		/// The overriden AbstractFrameworkNode.AcceptMarkupDataVisitor method (does nothing).
		public override void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor)
		{
		}

		/// The overriden IChangeableNode.NextSibling interface function.
		/// Returns null when next sibling is the end node.
		public override IChangeableNode IChangeableNode_NextSibling
		{
			get
			{
				IChangeableNode sibling = base.IChangeableNode_NextSibling;
				// The end marker is a real sibling in the native list. It is reported as null so
				// callers see the content end before it.
				if (sibling == (EndNode as IChangeableNode)) return null;
				return sibling;
			}
		}

		/// The overriden IChangeableNode.PreviousSibling interface function.
		/// Returns null when previous sibling is the start node.
		public override IChangeableNode IChangeableNode_PreviousSibling
		{
			get
			{
				IChangeableNode sibling = base.IChangeableNode_PreviousSibling;
				// The start marker is hidden the same way on the previous side.
				if (sibling == (StartNode as IChangeableNode)) return null;
				return sibling;
			}
		}

		///The overriden FrameworkContenerNodeBase.Item indexer.
		public override IChangeableNode this[int index]
		{
			get
			{
				// Native slot 0 holds the start marker, so public index i maps to base slot i + 1.
				// For example, index 0 reads base[1].
				return base[index + 1];
			}
			set
			{
				// The base setter goes through the overridden RemoveAt and Insert, which apply the shift.
				base[index] = value;
			}
		}

		///The overriden FrameworkContenerNodeBase.IndexOf method.
		public override int IndexOf(IChangeableNode node)
		{
			// This is the inverse of the indexer shift: base slot 1 is reported as 0.
			int index = base.IndexOf(node);
			return index < 0 ? -1 : index - 1;
		}

		///The overriden FrameworkContenerNodeBase.Insert method.
		public override void Insert(int index, IChangeableNode node)
		{
			// Insertion keeps the start marker at slot 0, so new content always goes after it.
			base.Insert(index + 1, node);
		}

		///The overriden FrameworkContenerNodeBase.RemoveAt method.
		public override void RemoveAt(int index)
		{
			base.RemoveAt(index + 1);
		}

		///The overriden FrameworkContenerNodeBase.Count method.
		public override int Count
		{
			get
			{
				// The start and end markers are excluded. For example, a base count of 5 gives 3,
				// and a fragment holding only its markers gives 0.
				return base.Count - 2;
			}
		}

		///The overriden FrameworkContenerNodeBase.CopyTo method.
		public override void CopyTo(IChangeableNode[] copyTo, int arrayIndex)
		{
			// Copies from native position 1, with the count equal to the native field count minus
			// the two markers, so neither marker reaches the array.
			CopyTo<IChangeableNode>(copyTo, arrayIndex, 1, (int)Module1.ContainerFieldCount((ContainerField*)pco_GetContainerField()) - 2);
			GC.KeepAlive(this);
		}

		///The IChangeableContainerNode.GetEnumerator interface implementation.
		public override IEnumerator<IChangeableNode> IChangeableContainerNode_GetEnumerator()
		{
			// hideFirstAndLastField keeps the start and end markers out of enumeration, in line
			// with Count and the indexer.
			return new NodeEnumerator<IChangeableNode>(this, hideFirstAndLastField: true);
		}

		///The overriden FrameworkContenerNodeBase.GetEnumerator interface implementation.
		public override IEnumerator<IAbstractNode> GetEnumerator()
		{
			return new NodeEnumerator<IAbstractNode>(this, hideFirstAndLastField: true);
		}
	}
}
