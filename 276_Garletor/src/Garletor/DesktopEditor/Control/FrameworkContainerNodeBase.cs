/*
 * Abstract container node over a native AbstractFrameworkContainerField that exposes its children
 * as a list of IChangeableNode. The indexer setter is RemoveAt followed by Insert at the same
 * index, so overrides of those two also shape assignment. Generic and non-generic enumeration both
 * go to the abstract IChangeableContainerNode_GetEnumerator. The nested NodeEnumerator keeps the
 * parent, its container field and a native iterator that Dispose releases.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.DesktopEditor.Control
{
	using Tree;
	using Garletor.FileTypeSupport.Framework.NativeBridge;

	unsafe abstract partial class FrameworkContainerNodeBase : AbstractFrameworkNode, IChangeableContainerNode
	{
		///IChangeableContainerNode enumerator, implemented by derived classes.
		public abstract IEnumerator<IChangeableNode> IChangeableContainerNode_GetEnumerator();

		///Create new framework container. The associated native datastructure is given by parameter.
		internal FrameworkContainerNodeBase(AbstractFrameworkContainerField* pco_field)
			: base((TreeField*)pco_field)
		{
		}

		///IList interface functions.
		public virtual IChangeableNode this[int index] { get { return GetAt(index); } set { RemoveAt(index); Insert(index, value); } }

		///ICollection interface function.
		public virtual bool IsReadOnly { get { return false; } }

		///IChangeableContainerNode interface functions.
		public virtual bool Contains(IChangeableNode node)
		{
			// Only framework nodes can belong to this container; any other implementation, and
			// null, returns false before Parent is read.
			AbstractFrameworkNode frameworkNode = node as AbstractFrameworkNode;
			if (frameworkNode == null) return false;
			// IChangeableNode's Parent is ITreeNode's Parent.
			return node.Parent == this;
		}

		/// <summary>
		/// Both enumeration interfaces route to one abstract method, so derived classes alone
		/// decide which children are visited.
		/// </summary>
		IEnumerator<IChangeableNode> IEnumerable<IChangeableNode>.GetEnumerator()
		{
			return IChangeableContainerNode_GetEnumerator();
		}

		///IEnumerator interface function.
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return IChangeableContainerNode_GetEnumerator();
		}

		///Iterator over each element in a framework container. (Statusbar and context are omitted.)
		protected partial class NodeEnumerator<T> : IEnumerator<T>
		{
			private FrameworkContainerNodeBase _Parent;
			private NativeIterator* pco_Iterator;
			private AbstractFrameworkContainerField* pco_Container;
			/// <summary>
			/// Set from the constructor's hideFirstAndLastField argument.
			/// </summary>
			private bool _HideFirstAndLastField;

			public NodeEnumerator(FrameworkContainerNodeBase parent, bool hideFirstAndLastField)
			{
				_Parent = parent;
				// The iterator starts null, so disposing before any iterator exists frees nothing.
				pco_Iterator = null;
				// The container field pointer is read once, when the enumerator is built.
				pco_Container = parent.pco_GetContainerField();
				_HideFirstAndLastField = hideFirstAndLastField;
			}

			[SuppressMessage("Microsoft.Usage", "CA2215:Dispose methods should call base class dispose")]
			[SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
			unsafe protected virtual void Dispose(bool disposing)
			{
				// With disposing false, control passes through the public Dispose, which calls
				// Dispose(true), so the iterator is still freed.
				if (disposing)
				{
					if (pco_Iterator != null)
					{
						Module1.delete(pco_Iterator, 8ul);
						// Clearing the pointer makes a second Dispose a no-op instead of a second
						// delete.
						pco_Iterator = null;
					}
				}
				else
				{
					((IDisposable)this).Dispose();
				}
			}

			///Releases the native iterator.
			[SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "var")]
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
				GC.KeepAlive(this);
			}

			///IEnumerator interface function.
			public virtual object IEnumerator_Current
			{
				get
				{
					return Current;
				}
			}

			/// <summary>
			/// The non-generic Current goes through the virtual IEnumerator_Current, so a derived
			/// override also applies here.
			/// </summary>
			object System.Collections.IEnumerator.Current => IEnumerator_Current;
		}
	}
}
