/*
 * Merges successive text edits on one node. When a newer change-text operation is checked against
 * an earlier one on the same node, the earlier one goes into OperationsToRemove and the newer one
 * inherits its TextBefore. For example, "a" to "ab" followed by "ab" to "abc" leaves one operation
 * whose TextBefore is "a".
 */
namespace Garletor.DesktopEditor.EditorApi.Implementation
{
    using Garletor.FileTypeSupport.Framework.BilingualApi;

    /// <summary>
    /// Extends <see cref="AbstractOperationConsolidator"/>.
    /// </summary>
    public class ChangeTextConsolidator : AbstractOperationConsolidator
    {
        private readonly IChangeTextOperation _subsequentOperation;

        public ChangeTextConsolidator(IChangeTextOperation subsequentOperation)
            : base(subsequentOperation)
        {
            _subsequentOperation = subsequentOperation;
        }

        /// <summary>
        /// Deletes, inserts and ghost-status changes never merge into a text change, so these
        /// visits do nothing.
        /// </summary>
        public override void VisitDeleteNodeOperation(IDeleteNodeOperation operation)
        {
        }

        public override void VisitInsertNodeOperation(IInsertNodeOperation operation)
        {
        }

        public override void VisitChangeTextOperation(IChangeTextOperation operation)
        {
            if (operation.Node == _subsequentOperation.Node)
            {
                OperationsToRemove.Add(operation);
                _subsequentOperation.TextBefore = operation.TextBefore;
            }
        }

        public override void VisitChangeGhostStatusOperation(IChangeGhostStatusOperation operation)
        {
        }
    }
}
