using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.ProjectApi.Server;

namespace Garletor.ProjectApi.Implementation.Operations
{
    /// <summary>
    /// The operations of the project API itself: the project package creation of local projects and
    /// the operations of published projects that the project server's commute client factory gives.
    /// </summary>
    public class BasicOperationComposite : IProjectOperation
    {
        private readonly ProjectOperationComposite _operationComposite;

        public BasicOperationComposite(IProjectServerCommuteClientFactory projectServerCommuteClientFactory, IProjectPathUtil projectPathUtil)
        {
            var operations = new List<IProjectOperation> { new CreateProjectPackageOperation() };
            operations.AddRange(projectServerCommuteClientFactory.GetServerProjectOperations(projectPathUtil));
            _operationComposite = new ProjectOperationComposite(operations);
        }

        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            return _operationComposite.Execute(project, operationId, args);
        }

        public Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            return _operationComposite.ExecuteAsync(project, operationId, args);
        }

        public bool IsAllowed(IProject project, string operationId)
        {
            return _operationComposite.IsAllowed(project, operationId);
        }
    }
}
