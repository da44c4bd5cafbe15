/*
 * Asynchronously converts a project into a local project, returning the operation result.
 */
using System.Threading.Tasks;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ILanguageCloudProjectDeletedService
    {
        Task<IProjectOperationResult> MakeLocalProjectAsync(IProject project);
    }
}
