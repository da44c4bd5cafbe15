/*
 * Reads project templates through the /projects/v3/project-templates routes. One method lists
 * templates filtered by many optional query values, and another reads the settings of a single
 * template. Each public method without a CancellationToken forwards to its twin with
 * CancellationToken.None. The twin builds a query dictionary, turns it into a URI with UrlBuilder,
 * sends a GET through RestClient, reads the body as a string and passes it to
 * JsonConvertHelper.TryDeserializeObject for the typed result. The class declares no fields, so it
 * holds no state of its own between calls.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;
using Newtonsoft.Json;
using System.Linq;
using Garletor.ApiClientSdk.Projects.Models;

namespace Garletor.ApiClientSdk.Projects
{
    public class ProjectTemplatesService : ClientBase, IProjectTemplatesService
    {
        /// <summary>
        /// Convenience overload that forwards every filter unchanged and supplies
        /// CancellationToken.None, so a request started here cannot be cancelled by the caller.
        /// </summary>
        public Task<ProjectTemplateListResponse> GetProjectTemplatesAsync(int? page = default(int?), int? pageSize = default(int?), int? top = default(int?), int? skip = default(int?), string location = default(string), string fields = default(string), string expand = default(string), bool? showPath = default(bool?), bool? showPermissions = default(bool?), string[] sourceLanguage = default(string[]), string[] targetLanguage = default(string[]), string status = default(string), string searchQuery = default(string), string createdStart = default(string), string createdEnd = default(string), string lastModifiedStart = default(string), string lastModifiedEnd = default(string), string name = default(string), string description = default(string), string[] customPropreties = default(string[]), string strategy = default(string), string[] folder = default(string[]), string accessQuery = default(string))
        {
            return GetProjectTemplatesAsync(page, pageSize, top, skip, location, fields, expand, showPath, showPermissions, sourceLanguage, targetLanguage, status, searchQuery, createdStart, createdEnd, lastModifiedStart, lastModifiedEnd, name, description, customPropreties, strategy, folder, accessQuery, CancellationToken.None);
        }
        public async Task<ProjectTemplateListResponse> GetProjectTemplatesAsync(int? page = default(int?), int? pageSize = default(int?), int? top = default(int?), int? skip = default(int?), string location = default(string), string fields = default(string), string expand = default(string), bool? showPath = default(bool?), bool? showPermissions = default(bool?), string[] sourceLanguage = default(string[]), string[] targetLanguage = default(string[]), string status = default(string), string searchQuery = default(string), string createdStart = default(string), string createdEnd = default(string), string lastModifiedStart = default(string), string lastModifiedEnd = default(string), string name = default(string), string description = default(string), string[] customPropreties = default(string[]), string strategy = default(string), string[] folder = default(string[]), string accessQuery = default(string), CancellationToken cancellationToken = default(CancellationToken))
        {
            // The route has no path segments to fill in, so every filter goes into the query
            // string built below.
            var organizationEndpointMock = $"/projects/v3/project-templates";
        // Scalar filters are stored as given, so unset ones stay null. The four array filters are
        // comma-joined instead: for example, sourceLanguage {"en-US","fr-FR"} becomes
        // "en-US,fr-FR". A null array is stored as an empty string rather than null, so it reaches
        // UrlBuilder as a different value from the other unset filters.
        var queryParameters = new Dictionary<string, object>()
             {
                {"page", page},
                {"pageSize", pageSize},
                {"top", top},
                {"skip", skip},
                {"location", location},
                {"fields", fields},
                {"expand", expand},
                {"showPath", showPath},
                {"showPermissions", showPermissions},
                {"sourceLanguage", sourceLanguage == null ? string.Empty : string.Join(",", sourceLanguage)},
                {"targetLanguage", targetLanguage == null ? string.Empty : string.Join(",", targetLanguage)},
                {"status", status},
                {"searchQuery", searchQuery},
                {"createdStart", createdStart},
                {"createdEnd", createdEnd},
                {"lastModifiedStart", lastModifiedStart},
                {"lastModifiedEnd", lastModifiedEnd},
                {"name", name},
                {"description", description},
                {"customPropreties", customPropreties == null ? string.Empty : string.Join(",", customPropreties)},
                {"strategy", strategy},
                {"folder", folder == null ? string.Empty : string.Join(",", folder)},
                {"accessQuery", accessQuery}
            };
             // UrlBuilder combines the route with the dictionary, and the resulting uri, not the
             // bare route, is what gets sent.
             var uri = UrlBuilder.BuildWithParameters(organizationEndpointMock, queryParameters);
             // Sends a GET with a null body. ConfigureAwait(false) keeps the continuation off any
             // captured synchronization context, and the using block disposes the response once
             // its body has been read.
             using (var response = await RestClient.SendRequestAsync(uri, HttpMethod.Get,null, cancellationToken).ConfigureAwait(false))
            {
                // The whole body is read into a string first, so the JSON is parsed from text
                // rather than from the response stream.
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The returned list is whatever JsonConvertHelper.TryDeserializeObject produces
                // from that text for ProjectTemplateListResponse.
                return JsonConvertHelper.TryDeserializeObject<ProjectTemplateListResponse>(content);
            }
        }
            
/// <summary>
/// Get Project template settings
/// </summary>
/// <remarks>
/// Returns a list of all project template settings.
/// </remarks>
/// <param name="projectTemplateId"></param>
public Task<ProjectSettingsResponse> GetProjectTemplateSettings(string projectTemplateId, string[] group, string scopeType)
        {
            // Supplies CancellationToken.None, so calls through this overload cannot be cancelled.
            return GetProjectTemplateSettings(projectTemplateId, group, scopeType, CancellationToken.None);
        }

/// <summary>
/// projectTemplateId is interpolated into the route path, while group and scopeType travel in the
/// query string.
/// </summary>
public async Task<ProjectSettingsResponse> GetProjectTemplateSettings(string projectTemplateId, string[] group, string scopeType, CancellationToken cancellationToken)
        {
            var organizationEndpointMock = $"/projects/v3/project-templates/{projectTemplateId}/settings";
        // group is comma-joined, so {"g1","g2"} is sent as "g1,g2". A null group becomes an empty
        // string, while a null scopeType stays null.
        var queryParameters = new Dictionary<string, object>()
             {
                {"group", group == null ? string.Empty : string.Join(",", group)},
                {"scopeType", scopeType}
            };
             // Builds the final address from the template-specific route and the two query values.
             var uri = UrlBuilder.BuildWithParameters(organizationEndpointMock, queryParameters);
             using (var response = await RestClient.SendRequestAsync(uri, HttpMethod.Get,null, cancellationToken).ConfigureAwait(false))
            {
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The response text is parsed as ProjectSettingsResponse inside the using block,
                // before the response is disposed.
                return JsonConvertHelper.TryDeserializeObject<ProjectSettingsResponse>(content);
            }
        }
             
    }
}
