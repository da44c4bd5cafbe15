/*
 * Records the removal of a node, together with the container it was removed from and its index
 * there. It hands itself to an edit-operation visitor for double dispatch. Node, Parent and
 * IndexInParent stay writable, while the description text is fixed when the operation is created.
 */
namespace Garletor.DesktopEditor.EditorApi.Implementation
{
    using Garletor.FileTypeSupport.Framework.BilingualApi;

    /// <summary>
    /// Extends <see cref="IDeleteNodeOperation"/>
    /// </summary>
    public class DeleteNodeOperation : IDeleteNodeOperation
    {
        #region Private members

        private INode _node;
        private IAbstractContainerNode _parent;
        private int _indexInParent;
        private readonly string _nodeAsString;

        #endregion

        #region Constructors

        public DeleteNodeOperation(INode deletedNode, IAbstractContainerNode parent, int indexInParent)
        {
            _node = deletedNode;
            // Captured now so that ToString keeps describing the node as it was at deletion, even
            // if Node is later reassigned or the node object changes.
            _nodeAsString = _node.ToString();
            _parent = parent;
            _indexInParent = indexInParent;
        }

        #endregion

        #region Public methods

        public override string ToString()
        {
            return "Delete '" + _nodeAsString + "'";
        }

        public IAbstractContainerNode Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public INode Node
        {
            get { return _node; }
            set { _node = value; }
        }

        public int IndexInParent
        {
            get { return _indexInParent; }
            set { _indexInParent = value; }
        }

        public void AcceptVisitor(IEditOperationVisitor visitor)
        {
            visitor.VisitDeleteNodeOperation(this);
        }

        #endregion
    }
}
