/*
 * Declares a synchronous refresh of the project list and an asynchronous refresh of one project
 * for a named operation, both yielding an operation result.
 */
using System.Threading.Tasks;

namespace Garletor.ProjectApi.Implementation.LanguageCloud
{
    public interface IProjectListSynchronizer
    {
        IProjectOperationResult RefreshProjectsList();

        Task<IProjectOperationResult> RefreshProjectAsync(IProject project, string operation);
    }
}
