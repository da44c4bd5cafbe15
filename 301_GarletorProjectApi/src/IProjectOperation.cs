using System.Threading.Tasks;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// An operation run on a project through <see cref="IProject.ExecuteOperation"/>.
    /// </summary>
    public interface IProjectOperation
    {
        IProjectOperationResult Execute(IProject project, string operationId, object[] args);

        Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, params object[] args);

        /// <summary>
        /// Whether the operation may run on the project now.
        /// </summary>
        bool IsAllowed(IProject project, string operationId);
    }
}
