/*
 * Base for project operations: ExecuteAsync runs the synchronous Execute on a thread-pool task,
 * and IsAllowed asks the specification given at construction, ignoring the operation id.
 */
using System.Threading.Tasks;

namespace Garletor.ProjectApi
{
    public abstract class AbstractProjectOperation : IProjectOperation
    {
        protected readonly IProjectOperationSpecification ProjectOperationSpecification;

        protected AbstractProjectOperation(IProjectOperationSpecification projectOperationSpecification)
        {
            ProjectOperationSpecification = projectOperationSpecification;
        }

        public virtual async Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            // ConfigureAwait(false) lets the continuation resume without the caller's context, so
            // a blocked UI thread is not needed to finish.
            return await Task.Run(delegate() { return Execute(project, operationId, args); }).ConfigureAwait(false);
        }

        public abstract IProjectOperationResult Execute(IProject project, string operationId, object[] args);

        public virtual bool IsAllowed(IProject project, string operationId)
        {
            return ProjectOperationSpecification.IsSatisfiedBy(project);
        }
    }
}
