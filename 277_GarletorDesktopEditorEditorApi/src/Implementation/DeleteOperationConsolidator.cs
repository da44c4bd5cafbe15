/*
 * Prunes earlier operations that a newer delete makes redundant. Earlier deletes, inserts and
 * ghost-status changes are removed when IsParentNode holds between their node and the deleted
 * node. Text changes are also removed when they target the deleted node itself. If the deleted
 * node is the very node an earlier insert added, that insert is removed and AddThisOperationToList
 * is cleared.
 */
namespace Garletor.DesktopEditor.EditorApi.Implementation
{
    /// <summary>
    /// Extends <see cref="AbstractOperationConsolidator"/>
    /// </summary>
    public class DeleteOperationConsolidator : AbstractOperationConsolidator
    {
        private readonly IDeleteNodeOperation _subsequentDelete;
        
        public DeleteOperationConsolidator(IDeleteNodeOperation subsequentDelete)
            : base(subsequentDelete)
        {
            _subsequentDelete = subsequentDelete;
        }

        public override void VisitDeleteNodeOperation(IDeleteNodeOperation operation)
        {
            // A delete of the same node does not match here, since only IsParentNode is tested.
            if (IsParentNode(operation.Node, _subsequentDelete.Node))
            {
                OperationsToRemove.Add(operation);
            }
        }

        public override void VisitInsertNodeOperation(IInsertNodeOperation operation)
        {
            // Inserting a node and then deleting it nets to nothing, so the insert is dropped and
            // this delete is flagged as not to be added.
            if (operation.Node == _subsequentDelete.Node)
            {
                OperationsToRemove.Add(operation);
                AddThisOperationToList = false;
            }
            else if (IsParentNode(operation.Node, _subsequentDelete.Node))
            {
                OperationsToRemove.Add(operation);
            }
        }

        public override void VisitChangeTextOperation(IChangeTextOperation operation)
        {
            // IsSameOrParentNode also covers edits to the deleted text node itself, which the
            // other visits do not.
            if (IsSameOrParentNode(operation.Node, _subsequentDelete.Node))
            {
                OperationsToRemove.Add(operation);
            }
        }
        
        public override void VisitChangeGhostStatusOperation(IChangeGhostStatusOperation operation)
        {
            if (IsParentNode(operation.Node, _subsequentDelete.Node))
            {
                OperationsToRemove.Add(operation);
            }
        }
    }
}
