using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.Projects.Models;


namespace Garletor.ApiClientSdk.Projects
{    
    /// <summary>
    /// The settings groups go out as a single comma-separated query value, not as a repeated key
    /// like the target-file filters.
    /// </summary>
    public class ProjectSettingsService : ClientBase, IProjectSettingsService
    {
        /// <summary>
        /// Gets project settings.
        /// </summary>
        /// <param name="projectId">The ID of the project for which to retrieve the settings.</param>
        /// <param name="group">Settings group. Available values:
        /// 1. userManagement
        /// 2. translationProcess
        /// 3. notifications
        /// 4. workflow
        /// 5. analysis
        /// 6. files
        /// 7. extraction
        /// 8. post-processing
        /// 9. pre-processing
        /// 10. qualityAssurance.</param>
        /// <param name="scopeType">Scope type. Available values:
        /// 1. globalSettings
        /// 2. localSettings.</param>
        /// <returns></returns>
        public Task<ProjectSettingsResponse> GetProjectSettings(string projectId, string[] group, string scopeType)
        {
            // This overload can't be cancelled; it forwards CancellationToken.None.
            return GetProjectSettings(projectId, group, scopeType, CancellationToken.None);
        }

        /// <summary>
        /// Gets project settings.
        /// </summary>
        /// <param name="projectId">The ID of the project for which to retrieve the settings.</param>
        /// <param name="group">Settings group. Available values:
        /// 1. userManagement
        /// 2. translationProcess
        /// 3. notifications
        /// 4. workflow
        /// 5. analysis
        /// 6. files
        /// 7. extraction
        /// 8. post-processing
        /// 9. pre-processing
        /// 10. qualityAssurance.</param>
        /// <param name="scopeType">Scope type. Available values:
        /// 1. globalSettings
        /// 2. localSettings.</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<ProjectSettingsResponse> GetProjectSettings(string projectId, string[] group, string scopeType, CancellationToken cancellationToken)
        {
            // projectId is concatenated without escaping, so its characters go straight into the
            // path.
            var resourcePath = "/projects/v3/projects/" + projectId + "/settings";
            var urlQueryValues = new Dictionary<string, object>()
            {
                {"group", group == null ? string.Empty : string.Join(",", group)}, 
                {"scopeType", scopeType}
            };
            string url = UrlBuilder.BuildWithParameters(resourcePath, urlQueryValues);
            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false)) 
            {
                // The response body is read and deserialized inside the using block, before the
                // response is disposed.
                return JsonConvertHelper.TryDeserializeObject<ProjectSettingsResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }
    }
}
