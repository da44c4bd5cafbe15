/*
 * Gates a wrapped operation behind a project condition. IsAllowed needs both the specification and
 * the wrapped operation to agree, while execution goes straight to the wrapped operation.
 */
using System.Threading.Tasks;

namespace Garletor.ProjectApi.Implementation.Operations
{
    /// <summary>
    /// Runs its <see cref="TruthProcessor"/> on the projects its <see cref="Specification"/> is
    /// satisfied by.
    /// </summary>
    public class ConditionalProjectOperation : IProjectOperation
    {
        public IProjectOperationSpecification Specification { get; set; }

        public IProjectOperation TruthProcessor { get; set; }

        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            // Specification is not checked here, so callers ask IsAllowed first, as
            // ProjectOperationComposite does.
            return TruthProcessor.Execute(project, operationId, args);
        }

        public Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            return TruthProcessor.ExecuteAsync(project, operationId, args);
        }

        public bool IsAllowed(IProject project, string operationId)
        {
            // Specification is checked first; when it fails, TruthProcessor is never asked.
            return Specification.IsSatisfiedBy(project) && TruthProcessor.IsAllowed(project, operationId);
        }
    }
}
