using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
    /// <summary>
    /// Whether a copy of a project's document may be saved under another name: the editor asks the
    /// project for this operation and saves the copy itself, so running it does nothing more than
    /// report success.
    /// </summary>
    public class SaveAsOperation : AbstractProjectOperation
    {
        private const string OperationId = "SaveAsOperation";

        public SaveAsOperation(IProjectOperationSpecification projectOperationSpecification)
            : base(projectOperationSpecification)
        {
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            return OperationId.Equals(operationId) && base.IsAllowed(project, operationId);
        }

        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            return new SimpleBooleanProjectOperationResult(true);
        }
    }
}
