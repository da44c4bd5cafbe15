using System;
using System.Collections.Generic;
using Garletor.DesktopEditor.Control.Support;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.DesktopEditor.Control
{
	/// <summary>
	/// The container's children. Its start and end nodes are its first and last children, the content lies between
	/// them. A container that wraps a markup container (a segment, tag pair, paragraph, marker, ...) keeps that markup
	/// in step: a node inserted or removed here has its markup item inserted into or removed from the markup too, so
	/// an edit in the editor is an edit of the document's content.
	/// </summary>
	unsafe abstract partial class FrameworkContainerNodeBase
	{
		///The children, the start node first and the end node last.
		[NonSerialized]
		internal readonly List<AbstractNode> _Children = new List<AbstractNode>();

		///The markup container whose items this container's content nodes wrap, or null when the container wraps
		///none (document, file and fragment containers).
		protected internal virtual IAbstractMarkupDataContainer MarkupContainer
		{
			get { return null; }
		}

		///Returns the native structure connected to this container.
		internal AbstractFrameworkContainerField* pco_GetContainerField()
		{
			return (AbstractFrameworkContainerField*)pco_Field;
		}

		internal int ChildIndex(AbstractNode node)
		{
			return _Children.IndexOf(node);
		}

		internal AbstractNode ChildAt(int index)
		{
			return index >= 0 && index < _Children.Count ? _Children[index] : null;
		}

		///IAbstractContainerNode interface function.
		public virtual IStartEndNode StartNode
		{
			get { return _Children.Count > 0 ? _Children[0] as IStartEndNode : null; }
		}

		///IAbstractContainerNode interface function.
		public virtual IStartEndNode EndNode
		{
			get { return _Children.Count > 1 ? _Children[_Children.Count - 1] as IStartEndNode : null; }
		}

		///IList interface function.
		public virtual IChangeableNode GetAt(int index)
		{
			return _Children[index];
		}

		///IList interface function.
		public virtual int IndexOf(IChangeableNode node)
		{
			return _Children.IndexOf(node as AbstractNode);
		}

		///IList interface function.
		public virtual void Insert(int index, IChangeableNode node)
		{
			AbstractNode child = node as AbstractFrameworkNode;
			if (child == null)
			{
				throw new ArgumentException(ResourceManagerAccess.GetString("FrameworkContainerNode_InvalidNodeType"), "node");
			}
			InsertChild(index, child);
		}

		///IList interface function. The start and end nodes belong to the container and cannot be removed.
		public virtual void RemoveAt(int index)
		{
			if (index < 0 || index >= _Children.Count || _Children[index] == StartNode || _Children[index] == EndNode)
			{
				throw new ArgumentOutOfRangeException("index", ResourceManagerAccess.GetString("FrameworkContainerNode_RemoveAtIndexRangeError"));
			}
			RemoveChildAt(index);
		}

		///ICollection interface function.
		public virtual int Count
		{
			get { return _Children.Count; }
		}

		///ICollection interface function: adds the node at the end of the content, before the end node.
		public virtual void Add(IChangeableNode node)
		{
			AbstractNode child = node as AbstractFrameworkNode;
			if (child == null)
			{
				throw new ArgumentException(ResourceManagerAccess.GetString("FrameworkContainerNode_InvalidNodeType"), "node");
			}
			InsertChild(ContentEndIndex(), child);
		}

		///ICollection interface function: removes the content, keeping the start and end nodes.
		public virtual void Clear()
		{
			for (int index = ContentEndIndex() - 1; index >= 0; index--)
			{
				if (_Children[index] != StartNode)
				{
					RemoveChildAt(index);
				}
			}
		}

		///ICollection interface function.
		public virtual bool Remove(IChangeableNode node)
		{
			int index = IndexOf(node);
			if (index < 0)
			{
				return false;
			}
			RemoveAt(index);
			return true;
		}

		///ICollection interface function.
		public virtual void CopyTo(IChangeableNode[] copyTo, int arrayIndex)
		{
			CopyTo<IChangeableNode>(copyTo, arrayIndex, 0, _Children.Count);
		}

		///Copies count children from the child at start on into the array.
		protected void CopyTo<T>(T[] copyTo, int arrayIndex, int start, int count) where T : class
		{
			for (int i = 0; i < count; i++)
			{
				copyTo[arrayIndex + i] = _Children[start + i] as T;
			}
		}

		///IEnumerable interface function: every child, the start and end nodes included.
		public virtual IEnumerator<IAbstractNode> GetEnumerator()
		{
			return new NodeEnumerator<IAbstractNode>(this, false);
		}

		///IChangeableContainerNode interface function.
		public virtual IChangeableNode Find(Predicate<IChangeableNode> match, bool allSubNodes)
		{
			foreach (AbstractNode child in _Children)
			{
				IChangeableNode node = child;
				if (node != null && match(node))
				{
					return node;
				}
				FrameworkContainerNodeBase container = child as FrameworkContainerNodeBase;
				if (allSubNodes && container != null)
				{
					IChangeableNode found = container.Find(match, true);
					if (found != null)
					{
						return found;
					}
				}
			}
			return null;
		}

		///IAbstractContainerNode interface function.
		public virtual INode Find(Predicate<INode> match, bool allSubNodes)
		{
			IChangeableNode found = Find((IChangeableNode node) => node is INode && match((INode)node), allSubNodes);
			return found as INode;
		}

		///IAbstractContainerNode interface function.
		public virtual IAbstractContentNode FindContentNode(Predicate<IAbstractContentNode> match, bool searchAllSubNodes)
		{
			IChangeableNode found = Find((IChangeableNode node) => node is IAbstractContentNode && match((IAbstractContentNode)node), searchAllSubNodes);
			return found as IAbstractContentNode;
		}

		///IAbstractContainerNode interface function.
		public virtual List<IAbstractNode> FindAllNodes(Predicate<IAbstractNode> match, bool searchAllSubNodes)
		{
			List<IAbstractNode> found = new List<IAbstractNode>();
			foreach (AbstractNode child in _Children)
			{
				IAbstractNode node = child;
				if (node != null && match(node))
				{
					found.Add(node);
				}
				FrameworkContainerNodeBase container = child as FrameworkContainerNodeBase;
				if (searchAllSubNodes && container != null)
				{
					found.AddRange(container.FindAllNodes(match, true));
				}
			}
			return found;
		}

		///The index the content ends at: the end node's, or the child count while there is none.
		internal int ContentEndIndex()
		{
			return _Children.Count > 1 && _Children[_Children.Count - 1] is IStartEndNode ? _Children.Count - 1 : _Children.Count;
		}

		///Inserts a node at a child index, taking it from where it was, and its markup item into this container's
		///markup at the matching place.
		internal void InsertChild(int index, AbstractNode node)
		{
			if (node._ParentContainer != null)
			{
				int oldIndex = node._ParentContainer.ChildIndex(node);
				if (node._ParentContainer == this && oldIndex < index)
				{
					index--;
				}
				node._ParentContainer.RemoveChildAt(oldIndex);
			}
			_Children.Insert(index, node);
			node._ParentContainer = this;

			IAbstractMarkupDataContainer markup = MarkupContainer;
			IAbstractMarkupData item = MarkupItemOf(node);
			if (markup != null && item != null)
			{
				int markupIndex = 0;
				for (int i = 0; i < index; i++)
				{
					if (MarkupItemOf(_Children[i]) != null)
					{
						markupIndex++;
					}
				}
				if (item.Parent != null)
				{
					item.RemoveFromParent();
				}
				markup.Insert(markupIndex, item);
			}
		}

		///Removes the child at a child index, and its markup item from this container's markup.
		internal void RemoveChildAt(int index)
		{
			AbstractNode node = _Children[index];
			_Children.RemoveAt(index);
			node._ParentContainer = null;

			IAbstractMarkupDataContainer markup = MarkupContainer;
			IAbstractMarkupData item = MarkupItemOf(node);
			if (markup != null && item != null)
			{
				for (int i = 0; i < markup.Count; i++)
				{
					if (ReferenceEquals(markup[i], item))
					{
						markup.RemoveAt(i);
						break;
					}
				}
			}
		}

		///Adds a node that wraps markup already in place, before the end node, leaving the markup as it is.
		internal void AppendWrapped(AbstractNode node)
		{
			_Children.Insert(ContentEndIndex(), node);
			node._ParentContainer = this;
		}

		///Adds the container's start and end nodes.
		internal void AddStartAndEndNodes()
		{
			FrameworkStartEndNode start = new FrameworkStartEndNode();
			FrameworkStartEndNode end = new FrameworkStartEndNode();
			_Children.Insert(0, start);
			start._ParentContainer = this;
			_Children.Add(end);
			end._ParentContainer = this;
		}

		private static IAbstractMarkupData MarkupItemOf(AbstractNode node)
		{
			IMarkupDataNode markupDataNode = node as IMarkupDataNode;
			return markupDataNode == null ? null : markupDataNode.Item;
		}

		///Walks the container's children in order.
		protected partial class NodeEnumerator<T>
		{
			private int _Index = -1;

			public virtual T Current
			{
				get { return (T)(object)_Parent._Children[_Index]; }
			}

			public virtual bool MoveNext()
			{
				int last = _HideFirstAndLastField ? _Parent._Children.Count - 2 : _Parent._Children.Count - 1;
				if (_Index < 0 && _HideFirstAndLastField)
				{
					_Index = 0;
				}
				if (_Index >= last)
				{
					return false;
				}
				_Index++;
				return true;
			}

			public virtual void Reset()
			{
				_Index = -1;
			}
		}
	}
}
