using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
	/// <summary>
	/// Class used to iterate over the visible leaf nodes in a document
	/// </summary>
	public class MarkupDataNodeIterator
	{
		/// <summary>
		/// The last text or tag node reached; null until Next or Previous first succeeds.
		/// </summary>
		private IMarkupDataNode _CurrentMarkupNode;
		private IAbstractNode _CurrentContentNode;
		/// <summary>
		/// Iteration stops on reaching this node, which is itself not returned; null means no end
		/// node.
		/// </summary>
		private readonly IAbstractContentNode _EndNode;
		//top level container node
		private readonly IAbstractContainerNode _Container; 
		/// <summary>
		/// Constructor. The iterator is initialized to the start node of iteration. 
		/// </summary>
		/// <param name="container">A reference to the container over which the iteration should run</param>
		public MarkupDataNodeIterator(IAbstractContainerNode container)
		{
			_Container = container;
			_CurrentContentNode = container;
		}
		/// <summary>
		/// Constructor. The iterator is initialized to the start node of iteration. 
		/// </summary>
		/// <param name="container">A reference to the container over which the iteration should run</param>
		/// <param name="from">The start node of iteration</param>
		public MarkupDataNodeIterator(IAbstractContainerNode container, IAbstractNode from)
		{
			_Container = container;
			_CurrentContentNode = from;
		}
		/// <summary>
		/// Constructor. The iterator is initialized to the start node of iteration, ie. containers
		/// and their child nodes in the range from the start node upto the end node will be iterated.
		/// </summary>
		/// <param name="from">The start node of iteration</param>
		/// <param name="upto">The last node of iteration</param>
		public MarkupDataNodeIterator(IAbstractNode from, IAbstractContentNode upto)
		{
			_CurrentContentNode = from;
			_EndNode = upto;
		}
		/// <summary>
		/// Constructor. The iterator is initialized to the start node of iteration
		/// </summary>
		/// <param name="container">A reference to the container over which the iteration should run</param>
		/// <param name="from">The start node of iteration</param>
		public MarkupDataNodeIterator(IAbstractContainerNode container, IMarkupDataNode from)
		{
			_Container = container;
			_CurrentContentNode = from as IAbstractNode;
		}
		/// <summary>
		/// Constructor. The iterator is initialized to the start node of iteration.
		/// </summary>
		/// <param name="from">The start node of iteration</param>
		public MarkupDataNodeIterator(IAbstractNode from)
		{
			_CurrentContentNode = from;
		}
		/// <summary>
		/// The current node. It can be of IText or ITag type.
		/// </summary>
		public IMarkupDataNode CurrentNode
		{
			get { return _CurrentMarkupNode; }
		}
		/// <summary>
		/// Goes to the next text or tag node. 
		/// </summary>
		/// <returns>True if a new text or tag node was found, false otherwise</returns>
		public bool Next()
		{
			IMarkupDataNode oldNode = null;
			do
			{
				if (_CurrentContentNode == null)
				{
					return false;
				}
				// The end node is exclusive: reaching it ends iteration before it is returned.
				if (_CurrentContentNode == _EndNode)
				{
					return false;
				}
				if (_CurrentContentNode is IAbstractContainerNode)
				{
					// Containers are entered through their start node, which is then handled on
					// the next loop pass.
					_CurrentContentNode = ((IAbstractContainerNode)_CurrentContentNode).StartNode;                    
				}
				else if (_CurrentContentNode.NextSibling != null)
				{
					_CurrentContentNode = _CurrentContentNode.NextSibling;
					if (_CurrentContentNode is IMarkupDataNode)
					{
						oldNode = _CurrentContentNode as IMarkupDataNode;
					}
				}
				else
				{
					// Climbing out of the top container or the root ends iteration.
					if (_CurrentContentNode.Parent == _Container || _CurrentContentNode.Parent == null)
					{
						return false;
					}
					// Only one level is climbed per pass; a null sibling ends the next pass.
					_CurrentContentNode = _CurrentContentNode.Parent.NextSibling;
					if (_CurrentContentNode is IMarkupDataNode)
					{
						oldNode = _CurrentContentNode as IMarkupDataNode;
					}
				}
			} while (oldNode == null);
			_CurrentMarkupNode = oldNode;
			return true;
		}
		/// <summary>
		/// Goes to the previous text or tag node. 
		/// </summary>
		/// <returns>True if a new text or tag node was found, false otherwise</returns>
		public bool Previous()
		{
			IMarkupDataNode oldNode = null;
			if (_CurrentContentNode == null)
			{
				return false;
			}
			do
			{
				if (_CurrentContentNode is IAbstractContainerNode)
				{
					// Containers are entered from their end node when moving backwards.
					_CurrentContentNode = ((IAbstractContainerNode) _CurrentContentNode).EndNode;
					if (_CurrentContentNode is IMarkupDataNode)
					{
						oldNode = _CurrentContentNode as IMarkupDataNode;
						break;
					}
				}
				IAbstractNode old = _CurrentContentNode.PreviousSibling;
				if (old == null)
				{
					if (_CurrentContentNode.Parent == null || _CurrentContentNode.Parent == _Container)
					{
						return false;
					}
					// With no earlier sibling, the walk continues before the parent.
					old = _CurrentContentNode.Parent.PreviousSibling;
				}
				if (old is IMarkupDataNode)
				{
					_CurrentContentNode = old;
					oldNode = old as IMarkupDataNode;
					break;
				}
				_CurrentContentNode = old;
			} while (oldNode == null);
			_CurrentMarkupNode = oldNode;
			return true;
		}
		/// <summary>
		/// Goes to the next tag node. 
		/// </summary>
		/// <returns>True if a new node was found, false otherwise</returns>
		public bool NextTag()
		{
			while (Next())
			{
				// Tag pair containers and placeholder tags both count as tags; all other nodes are
				// skipped.
				if (CurrentNode is ITagPairContainerNode ||
					CurrentNode is IPlaceholderTagNode)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Goes to the previous tag node. 
		/// </summary>
		/// <returns>True if a new node was found, false otherwise</returns>
		public bool PreviousTag()
		{
			while (Previous())
			{
				if (CurrentNode is ITagPairContainerNode ||
					CurrentNode is IPlaceholderTagNode)
				{
					return true;
				}
			}
			return false;
		}
	}
}
