namespace Garletor.DesktopEditor.EditorApi.Implementation
{
    public class ChangeGhostStatusOperation : IChangeGhostStatusOperation
    {
        private IStartEndNode _node;
        private bool _statusBefore;

        public ChangeGhostStatusOperation(IStartEndNode node, bool statusBefore)
        {
            _node = node;
            _statusBefore = statusBefore;
        }

        public override string ToString()
        {
            // The label describes the node's current state, not StatusBefore.
            return (_node.IsGhost ? "Ghost" : "Un-ghost") + " '" + _node.ToString() + "'";
        }

        /// <summary>
        /// Get/Set the node whose ghost status was changed.
        /// </summary>
        public IStartEndNode Node
        {
            get
            {
                return _node;
            }
            set
            {
                _node = value;
            }
        }

        /// <summary>
        /// Get/Set a value indicating what the ghost status was prior to this operation.
        /// </summary>
        public bool StatusBefore
        {
            get
            {
                return _statusBefore;
            }
            set
            {
                // Undo relies on this value to restore the previous ghost state.
                _statusBefore = value;
            }
        }

        public void AcceptVisitor(IEditOperationVisitor visitor)
        {
            visitor.VisitChangeGhostStatusOperation(this);
        }
    }
}
