using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.ProjectApi.Implementation.Operations
{
    /// <summary>
    /// The operations of the program as one: an operation id is run by the first of its operations
    /// that allows it on the project; each operation knows its own id and the projects it runs on.
    /// </summary>
    public class ProjectOperationComposite : IProjectOperation
    {
        private readonly List<IProjectOperation> _operations;

        public ProjectOperationComposite(List<IProjectOperation> operations)
        {
            _operations = operations;
        }

        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            return RequireOperation(project, operationId).Execute(project, operationId, args);
        }

        public Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            return RequireOperation(project, operationId).ExecuteAsync(project, operationId, args);
        }

        public bool IsAllowed(IProject project, string operationId)
        {
            return FindOperation(project, operationId) != null;
        }

        private IProjectOperation FindOperation(IProject project, string operationId)
        {
            return _operations.FirstOrDefault(operation => operation.IsAllowed(project, operationId));
        }

        private IProjectOperation RequireOperation(IProject project, string operationId)
        {
            IProjectOperation operation = FindOperation(project, operationId);
            if (operation == null)
            {
                throw new ProjectApiException(string.Format(ErrorMessages.Project_OperationNotAvailable, operationId));
            }
            return operation;
        }
    }
}
