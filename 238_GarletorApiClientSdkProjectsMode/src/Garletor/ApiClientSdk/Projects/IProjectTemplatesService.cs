/*
 * Declares the calls that list project templates and read a template's settings. The listing call
 * takes paging, search, date-range and language filters, all of them optional. The settings call
 * has the same shape as the project settings call but is keyed by template id.
 */
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Projects.Models;

namespace Garletor.ApiClientSdk.Projects
{
    /// <summary>
    /// Interface for the project templates service.
    /// </summary>
    public interface IProjectTemplatesService
    {
        /// <summary>
        /// Every parameter defaults to null, so a call that names only a few arguments leaves all
        /// the other filters unset. page and pageSize appear beside top and skip as separate paging
        /// inputs. Date filters such as createdStart and createdEnd are plain strings, so nothing
        /// here checks their format.
        /// </summary>
        Task<ProjectTemplateListResponse> GetProjectTemplatesAsync(int? page = default(int?), int? pageSize = default(int?), int? top = default(int?), int? skip = default(int?), string location = default(string), string fields = default(string), string expand = default(string), bool? showPath = default(bool?), bool? showPermissions = default(bool?), string[] sourceLanguage = default(string[]), string[] targetLanguage = default(string[]), string status = default(string), string searchQuery = default(string), string createdStart = default(string), string createdEnd = default(string), string lastModifiedStart = default(string), string lastModifiedEnd = default(string), string name = default(string), string description = default(string), string[] customPropreties = default(string[]), string strategy = default(string), string[] folder = default(string[]), string accessQuery = default(string));

        /// <summary>
        /// Takes the same filters as the overload above, plus a CancellationToken that also has a
        /// default.
        /// </summary>
        Task<ProjectTemplateListResponse> GetProjectTemplatesAsync(int? page = default(int?), int? pageSize = default(int?), int? top = default(int?), int? skip = default(int?), string location = default(string), string fields = default(string), string expand = default(string), bool? showPath = default(bool?), bool? showPermissions = default(bool?), string[] sourceLanguage = default(string[]), string[] targetLanguage = default(string[]), string status = default(string), string searchQuery = default(string), string createdStart = default(string), string createdEnd = default(string), string lastModifiedStart = default(string), string lastModifiedEnd = default(string), string name = default(string), string description = default(string), string[] customPropreties = default(string[]), string strategy = default(string), string[] folder = default(string[]), string accessQuery = default(string), CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// group is an array, so several setting groups can be requested in one call. The result is
        /// the same ProjectSettingsResponse type that project settings use.
        /// </summary>
        Task<ProjectSettingsResponse> GetProjectTemplateSettings(string projectTemplateId, string[] group, string scopeType);

        Task<ProjectSettingsResponse> GetProjectTemplateSettings(string projectTemplateId, string[] group, string scopeType, CancellationToken cancellationToken);
    }
}
