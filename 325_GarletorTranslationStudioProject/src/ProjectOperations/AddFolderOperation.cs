/*
 * Defines the 'AddFolderOperation' project operation on top of AbstractProjectOperation, which
 * receives the specification. IsAllowed needs an exact, case-sensitive id match before it defers
 * to the base check. Execute returns a successful result without reading its arguments, and all
 * instances compare equal.
 */
using System;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
    public class AddFolderOperation : AbstractProjectOperation
    {
        private const string OperationId = "AddFolderOperation";

        public AddFolderOperation(IProjectOperationSpecification projectOperationSpecification)
            : base(projectOperationSpecification)
        {
        }

        public IProjectOperationSpecification OperationSpecification { get; set; }

        public override bool IsAllowed(IProject project, string operationId)
        {
            return operationId.Equals(OperationId) && base.IsAllowed(project, operationId);
        }

        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            return new SimpleBooleanProjectOperationResult(true);
        }

        public override bool Equals(object obj)
        {
            return obj is AddFolderOperation;
        }

        public override int GetHashCode()
        {
            return 47575773;
        }
    }
}
