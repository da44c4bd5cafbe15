/*
 * Asynchronously checks projects for migration, returning them grouped in lists under string keys.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface IProjectMigrationChecker
    {
        Task<Dictionary<string, List<IProject>>> CheckForMigrationAsync(IStudioBFFService studioBFFService,
            List<IProject> projects);
    }
}
