/*
 * Consolidates a ghost-status change against other edit operations. Visits of delete, insert and
 * change-text operations do nothing. When an earlier ghost-status change is on the same node as
 * the subsequent operation given to the constructor, the visit sets AddThisOperationToList to
 * false.
 */
namespace Garletor.DesktopEditor.EditorApi.Implementation
{
    public class ChangeGhostStatusConsolidator : AbstractOperationConsolidator
    {
        private readonly IChangeGhostStatusOperation _subsequentOperation;

        public ChangeGhostStatusConsolidator(IChangeGhostStatusOperation subsequentOperation)
            : base(subsequentOperation)
        {
            _subsequentOperation = subsequentOperation;
        }

        public override void VisitDeleteNodeOperation(IDeleteNodeOperation operation)
        {
        }

        public override void VisitInsertNodeOperation(IInsertNodeOperation operation)
        {
        }

        public override void VisitChangeTextOperation(IChangeTextOperation operation)
        {
        }
        public override void VisitChangeGhostStatusOperation(IChangeGhostStatusOperation operation)
        {
            // Nodes are compared by reference, so only changes to the very same node instance
            // match.
            if (operation.Node == _subsequentOperation.Node)
            {
                AddThisOperationToList = false;
            }
        }
    }
}
