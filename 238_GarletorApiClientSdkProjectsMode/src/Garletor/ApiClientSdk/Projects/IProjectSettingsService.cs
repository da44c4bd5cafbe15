/*
 * Declares how the settings of one project are fetched, filtered by setting groups and a scope
 * type, with an overload that also takes a CancellationToken.
 */
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Projects.Models;

namespace Garletor.ApiClientSdk.Projects
{
    /// <summary>
    /// Interface for the project settings service.
    /// </summary>
    public interface IProjectSettingsService
    {
        Task<ProjectSettingsResponse> GetProjectSettings(string projectId, string[] group, string scopeType);

        Task<ProjectSettingsResponse> GetProjectSettings(string projectId, string[] group, string scopeType, CancellationToken cancellationToken);
    }
}
