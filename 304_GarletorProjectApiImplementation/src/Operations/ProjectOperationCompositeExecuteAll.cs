using System.Collections.Generic;
using System.Threading.Tasks;

namespace Garletor.ProjectApi.Implementation.Operations
{
    /// <summary>
    /// Runs its nodes one after another, each that allows the operation on the project; a node that
    /// does not succeed ends the run, and its result is the result.
    /// </summary>
    public class ProjectOperationCompositeExecuteAll : IProjectOperation
    {
        public List<IProjectOperation> Nodes { get; set; } = new List<IProjectOperation>();

        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            IProjectOperationResult result = new SimpleBooleanProjectOperationResult(true);
            foreach (IProjectOperation node in Nodes)
            {
                if (node.IsAllowed(project, operationId))
                {
                    result = node.Execute(project, operationId, args);
                    if (!result.IsSuccesful)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        public async Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            IProjectOperationResult result = new SimpleBooleanProjectOperationResult(true);
            foreach (IProjectOperation node in Nodes)
            {
                if (node.IsAllowed(project, operationId))
                {
                    result = await node.ExecuteAsync(project, operationId, args).ConfigureAwait(false);
                    if (!result.IsSuccesful)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Allowed when one of its nodes allows it.
        /// </summary>
        public bool IsAllowed(IProject project, string operationId)
        {
            foreach (IProjectOperation node in Nodes)
            {
                if (node.IsAllowed(project, operationId))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
