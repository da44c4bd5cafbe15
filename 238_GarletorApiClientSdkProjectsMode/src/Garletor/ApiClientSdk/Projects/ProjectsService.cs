/*
 * Wraps the /projects/v3 REST routes for projects, project tasks, inbox tasks, statistics and
 * settings as typed async calls. Every method follows the same path: build a route (inserting ids
 * into it), optionally attach query values through UrlBuilder, send the request with RestClient
 * using the verb and body chosen for that route, read the reply as a string and deserialize it
 * with JsonConvertHelper.TryDeserializeObject. Most operations come in pairs, where the overload
 * without a token forwards to the cancellable one with CancellationToken.None. The claim, refuse
 * and release calls return a bare Task and discard the reply text. The class declares no fields,
 * so calls share nothing beyond the members they use.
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
using Garletor.ApiClientSdk.Projects.QueryParameters;

namespace Garletor.ApiClientSdk.Projects
{
    public class ProjectsService : ClientBase, IProjectsService
    {
        /// <summary>
        /// Only a cancellable form exists for this call, and its token defaults to an uncancelled
        /// value when omitted.
        /// </summary>
        public async Task<ProjectsResponse> ListProjectsAsync(int? top = default(int?), int? skip = default(int?), string name = default(string), string location = default(string), string fields = default(string), string sort = default(string), string sortField = default(string), string sortOrder = default(string), string expand = default(string), bool? overdueTasks = default(bool?), string origin = default(string), bool? showPath = default(bool?), bool? showPermissions = default(bool?), string[] status = default(string[]), string[] state = default(string[]), string createdStart = default(string), string createdEnd = default(string), string dueStart = default(string), string dueEnd = default(string), string lastModifiedStart = default(string), string lastModifiedEnd = default(string), string searchQuery = default(string), string[] sourceLanguage = default(string[]), string[] targetLanguage = default(string[]), string description = default(string), string customer = default(string), bool? hasErrors = default(bool?), string projectTemplateId = default(string), string customProperties = default(string), CancellationToken cancellationToken = default(CancellationToken))
        {
            // The collection route takes no ids; every filter below goes into the query string.
            var organizationEndpointMock = "/projects/v3/projects";
            // status, state, sourceLanguage and targetLanguage are arrays that are comma-joined,
            // so status {"a","b"} is sent as "a,b", and a null array becomes an empty string.
            // customProperties is already a string here and is passed through unjoined. The other
            // scalars keep null when unset.
            var queryParameters = new Dictionary<string, object>()
            {
                { "top", top },
                { "skip", skip },
                { "name", name },
                { "location", location },
                { "fields", fields },
                { "sort", sort },
                { "sortField", sortField },
                { "sortOrder", sortOrder },
                { "expand", expand },
                { "overdueTasks", overdueTasks },
                { "origin", origin },
                { "showPath", showPath },
                { "showPermissions", showPermissions },
                { "status", status == null ? string.Empty : string.Join(",", status) },
                { "state", state == null ? string.Empty : string.Join(",", state) },
                { "createdStart", createdStart },
                { "createdEnd", createdEnd },
                { "dueStart", dueStart },
                { "dueEnd", dueEnd },
                { "lastModifiedStart", lastModifiedStart },
                { "lastModifiedEnd", lastModifiedEnd },
                { "searchQuery", searchQuery },
                { "sourceLanguage", sourceLanguage == null ? string.Empty : string.Join(",", sourceLanguage) },
                { "targetLanguage", targetLanguage == null ? string.Empty : string.Join(",", targetLanguage) },
                { "description", description },
                { "customer", customer },
                { "hasErrors", hasErrors },
                { "projectTemplateId", projectTemplateId },
                { "customProperties", customProperties }
            };
            // The request goes to the uri with the attached query, not to the bare route.
            var uri = UrlBuilder.BuildWithParameters(organizationEndpointMock, queryParameters);
            // Sends a GET with no body. The using block disposes the response after its text has
            // been read.
            using (var response = await RestClient.SendRequestAsync(uri, HttpMethod.Get,null, cancellationToken).ConfigureAwait(false))
            {
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The reply text is deserialized as ProjectsResponse.
                return JsonConvertHelper.TryDeserializeObject<ProjectsResponse>(content);
            }
        }

        /// <summary>
        /// Lists tasks from the my-tasks-inbox route. Here status is a single string, while type,
        /// excludedTypes, source and target are arrays.
        /// </summary>
        public async Task<TasksResponse> ListTasksAsync(string status = default(string), string filterType = default(string), string filterQuery = default(string), string projectName = default(string), string dueStart = default(string), string dueEnd = default(string), string[] type = default(string[]), string[] excludedTypes = default(string[]), string fileName = default(string), string name = default(string), string[] source = default(string[]), string[] target = default(string[]), int? page = default(int?), int? pageSize = default(int?), string sortField = default(string), string sortOrder = default(string), int? top = default(int?), int? skip = default(int?), CancellationToken cancellationToken = default(CancellationToken))
        {
            var organizationEndpointMock = "/projects/v3/my-tasks-inbox/tasks";
            // Both paging styles, page/pageSize and top/skip, are forwarded as given; nothing here
            // picks one over the other. Each array is comma-joined, and a null array becomes an
            // empty string.
            var queryParameters = new Dictionary<string, object>()
            {
                { "status", status },
                { "filterType", filterType },
                { "filterQuery", filterQuery },
                { "projectName", projectName },
                { "dueStart", dueStart },
                { "dueEnd", dueEnd },
                { "type", type == null ? string.Empty : string.Join(",", type) },
                { "excludedTypes", excludedTypes == null ? string.Empty : string.Join(",", excludedTypes) },
                { "fileName", fileName },
                { "name", name },
                { "source", source == null ? string.Empty : string.Join(",", source) },
                { "target", target == null ? string.Empty : string.Join(",", target) },
                { "page", page },
                { "pageSize", pageSize },
                { "sortField", sortField },
                { "sortOrder", sortOrder },
                { "top", top },
                { "skip", skip }
            };
            var uri = UrlBuilder.BuildWithParameters(organizationEndpointMock, queryParameters);
            // Sends a GET without a body. ConfigureAwait(false) avoids resuming on a captured
            // context.
            using (var response = await RestClient.SendRequestAsync(uri, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // Parsed as TasksResponse from the complete body text.
                return JsonConvertHelper.TryDeserializeObject<TasksResponse>(content);
            }
        }

        /// <summary>
        /// Forwards all arguments with CancellationToken.None. None of these parameters has a
        /// default, so callers must pass each one, even if it is null.
        /// </summary>
        public Task<ProjectResponseWrapper> GetProjectAsync(string projectId, string expand, bool? showPath, bool? showPermissions, bool? showCustomPropertiesDetails)
        {
            return GetProjectAsync(projectId, expand, showPath, showPermissions, showCustomPropertiesDetails, CancellationToken.None);
        }

        public async Task<ProjectResponseWrapper> GetProjectAsync(string projectId, string expand, bool? showPath, bool? showPermissions, bool? showCustomPropertiesDetails, CancellationToken cancellationToken)
        {
            // projectId becomes a path segment; the display options go into the query string.
            var organizationEndpointMock = $"/projects/v3/projects/{projectId}";
                    // All four values are stored as given, so a null option stays null in the
                    // dictionary.
                    var queryParameters = new Dictionary<string, object>()
             {
                {"expand", expand},
                {"showPath", showPath},
                {"showPermissions", showPermissions},
                {"showCustomPropertiesDetails", showCustomPropertiesDetails}
            };
             var uri = UrlBuilder.BuildWithParameters(organizationEndpointMock, queryParameters);
             using (var response = await RestClient.SendRequestAsync(uri, HttpMethod.Get,null, cancellationToken).ConfigureAwait(false))
            {
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The reply is parsed as ProjectResponseWrapper, the same type CreateProjectAsync
                // returns.
                return JsonConvertHelper.TryDeserializeObject<ProjectResponseWrapper>(content);
            }
        }
            
        /// <summary>
        /// The argument order is body first, then projectId, which is the reverse of most other
        /// methods here.
        /// </summary>
        public Task<ProjectResponse> UpdateProjectAsync(ProjectDetails body, string projectId)
        {
            return UpdateProjectAsync(body, projectId, CancellationToken.None);
        }

        public async Task<ProjectResponse> UpdateProjectAsync(ProjectDetails body, string projectId, CancellationToken cancellationToken)
        {
            // The project route is used without a query string; the changes travel only in the
            // body.
            var organizationEndpointMock = $"/projects/v3/projects/{projectId}";
             
             // Sends a PUT whose payload is the ProjectDetails instance, passed to RestClient as
             // is.
             using (var response = await RestClient.SendRequestAsync(organizationEndpointMock, HttpMethod.Put, body, cancellationToken).ConfigureAwait(false))
            {
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // This update result is parsed as ProjectResponse, not as the
                // ProjectResponseWrapper type used by get and create.
                return JsonConvertHelper.TryDeserializeObject<ProjectResponse>(content);
            }
        }
            
        public Task<ProjectResponseWrapper> CreateProjectAsync(Project body)
        {
            return CreateProjectAsync(body, CancellationToken.None);
        }

        /// <summary>
        /// Creates a project by sending a POST to the collection route with the Project object as
        /// payload.
        /// </summary>
        public async Task<ProjectResponseWrapper> CreateProjectAsync(Project body, CancellationToken cancellationToken)
        {
            var organizationEndpointMock = $"/projects/v3/projects";
             
             using (var response = await RestClient.SendRequestAsync(organizationEndpointMock, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
            {
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The reply text is parsed as ProjectResponseWrapper.
                return JsonConvertHelper.TryDeserializeObject<ProjectResponseWrapper>(content);
            }
        }
            
        public Task<GenericResponse> DeleteProjectAsync(string projectId)
        {
            return DeleteProjectAsync(projectId, CancellationToken.None);
        }

        /// <summary>
        /// Sends a DELETE to the project route with no body and parses the reply as
        /// GenericResponse.
        /// </summary>
        public async Task<GenericResponse> DeleteProjectAsync(string projectId, CancellationToken cancellationToken)
        {
            var organizationEndpointMock = $"/projects/v3/projects/{projectId}";
             
             using (var response = await RestClient.SendRequestAsync(organizationEndpointMock, HttpMethod.Delete,null, cancellationToken).ConfigureAwait(false))
            {
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<GenericResponse>(content);
            }
        }
            
        public Task<GenericResponse> StartWorkflowAsync(string projectId)
        {
            return StartWorkflowAsync(projectId, CancellationToken.None);
        }

        /// <summary>
        /// Starts the project's workflow by sending a PUT with a null body to the workflow/start
        /// sub-route of the project.
        /// </summary>
        public async Task<GenericResponse> StartWorkflowAsync(string projectId, CancellationToken cancellationToken)
        {
            var organizationEndpointMock = $"/projects/v3/projects/{projectId}/workflow/start";
             
             using (var response = await RestClient.SendRequestAsync(organizationEndpointMock, HttpMethod.Put,null, cancellationToken).ConfigureAwait(false))
            {
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The outcome comes back as GenericResponse, parsed from the body text.
                return JsonConvertHelper.TryDeserializeObject<GenericResponse>(content);
            }
        }
            
        /// <summary>
        /// Forwards with CancellationToken.None. The token comes before the query object in the
        /// target overload's parameter list.
        /// </summary>
        public Task<ProjectLightTasksResponse> ListProjectTasks(string projectId, 
            ProjectTasksQueryParameters projectTasksQueryParameters)
        {
            return ListProjectTasks(projectId, CancellationToken.None, projectTasksQueryParameters);
        }

        /// <summary>
        /// projectTasksQueryParameters must not be null, because its UrlParamMapping is read
        /// directly to build the query.
        /// </summary>
        public async Task<ProjectLightTasksResponse> ListProjectTasks(string projectId, 
            CancellationToken cancellationToken, ProjectTasksQueryParameters projectTasksQueryParameters)
        {
            var organizationEndpointMock = $"/projects/v3/projects/{projectId}/tasks";
            // Unlike most methods here, the query values come ready-made from UrlParamMapping
            // instead of a dictionary built in this method.
            var uri = UrlBuilder.BuildWithParameters(organizationEndpointMock, 
                projectTasksQueryParameters.UrlParamMapping);
             
             using (var response = await RestClient.SendRequestAsync(uri, HttpMethod.Get,null, cancellationToken).ConfigureAwait(false))
            {
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The reply is parsed as ProjectLightTasksResponse.
                return JsonConvertHelper.TryDeserializeObject<ProjectLightTasksResponse>(content);
            }
        }

        /// <summary>
        /// languageDirectionId is optional, and an omitted value is forwarded as null.
        /// </summary>
        public Task<AnalysisResponse> AnalysisAsync(string projectId, string languageDirectionId = default(string))
        {
            return AnalysisAsync(projectId, CancellationToken.None, languageDirectionId);
        }

        /// <summary>
        /// The token sits before the optional languageDirectionId so that the optional parameter
        /// can stay last.
        /// </summary>
        public async Task<AnalysisResponse> AnalysisAsync(string projectId, CancellationToken cancellationToken, string languageDirectionId = default(string))
        {
            // Reads analysis statistics for a project, optionally narrowed by a language direction
            // passed in the query.
            var organizationEndpointMock = $"/projects/v3/projects/{projectId}/statistics/analysis";
                    // The only query entry is languageDirectionId, which stays null when not
                    // given.
                    var queryParameters = new Dictionary<string, object>()
             {
                {"languageDirectionId", languageDirectionId}
            };
             var uri = UrlBuilder.BuildWithParameters(organizationEndpointMock, queryParameters);
             using (var response = await RestClient.SendRequestAsync(uri, HttpMethod.Get,null, cancellationToken).ConfigureAwait(false))
            {
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The statistics are parsed as AnalysisResponse.
                return JsonConvertHelper.TryDeserializeObject<AnalysisResponse>(content);
            }
        }
            
        public Task<TargetFileTaskResponse> StartTaskOnTargetFileAsync(string projectId, string targetFileId, string targetFileAcceptedTask, StartTaskRequestBody requestBody)
        {
            return StartTaskOnTargetFileAsync(projectId, targetFileId, targetFileAcceptedTask, requestBody, CancellationToken.None);
        }

        /// <summary>
        /// All three identifiers are placed into the path. The task named by targetFileAcceptedTask
        /// forms the last segment.
        /// </summary>
        public async Task<TargetFileTaskResponse> StartTaskOnTargetFileAsync(string projectId, string targetFileId, string targetFileAcceptedTask, StartTaskRequestBody requestBody, CancellationToken cancellationToken)
        {
            var organizationEndpointMock = $"/projects/v3/projects/{projectId}/target-files/{targetFileId}/tasks/{targetFileAcceptedTask}";
             
             // Sends a POST whose payload is the StartTaskRequestBody. The reply is parsed as
             // TargetFileTaskResponse below.
             using (var response = await RestClient.SendRequestAsync(organizationEndpointMock, HttpMethod.Post, requestBody, cancellationToken).ConfigureAwait(false))
            {
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<TargetFileTaskResponse>(content);
            }
        }
            
        public Task<GeneralTaskResponse> StartExportTaskOnTargetFileAsync(string projectId, string targetFileId, string fileVersionId)
        {
            return StartExportTaskOnTargetFileAsync(projectId, targetFileId, fileVersionId, CancellationToken.None);
        }

        /// <summary>
        /// Asks for an export of one file version, identified by project, target file and version
        /// ids in the path.
        /// </summary>
        public async Task<GeneralTaskResponse> StartExportTaskOnTargetFileAsync(string projectId, string targetFileId, string fileVersionId, CancellationToken cancellationToken)
        {
            var organizationEndpointMock = $"/projects/v3/projects/{projectId}/target-files/{targetFileId}/file-versions/{fileVersionId}/export";
             
             // Sends a POST with no payload; everything the request needs is carried in the route.
             using (var response = await RestClient.SendRequestAsync(organizationEndpointMock, HttpMethod.Post,null, cancellationToken).ConfigureAwait(false))
            {
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The reply is parsed as GeneralTaskResponse.
                return JsonConvertHelper.TryDeserializeObject<GeneralTaskResponse>(content);
            }
        }

        /// <summary>
        /// As with UpdateProjectAsync, the body comes before the id.
        /// </summary>
        public Task<CloseTaskResponse> CloseTaskAsync(CloseTaskRequest requestBody, string taskId)
        {
            return CloseTaskAsync(requestBody, taskId, CancellationToken.None);
        }

        public async Task<CloseTaskResponse> CloseTaskAsync(CloseTaskRequest requestBody, string taskId,
            CancellationToken cancellationToken)
        {
            // Task routes sit directly under /projects/v3/tasks, with no project id involved.
            var organizationEndpointMock = $"/projects/v3/tasks/{taskId}/close";
             
             // Sends a PUT carrying the CloseTaskRequest as payload. The reply is parsed as
             // CloseTaskResponse.
             using (var response = await RestClient.SendRequestAsync(organizationEndpointMock, HttpMethod.Put, requestBody, cancellationToken).ConfigureAwait(false))
            {
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<CloseTaskResponse>(content);
            }
        }
            

        public Task<MonitorTaskResponse> MonitorTaskAsync(string taskId)
        {
            return MonitorTaskAsync(taskId, CancellationToken.None);
        }

        /// <summary>
        /// Reads a single task's current state with a bodyless GET on the task route and parses it
        /// as MonitorTaskResponse.
        /// </summary>
        public async Task<MonitorTaskResponse> MonitorTaskAsync(string taskId, CancellationToken cancellationToken)
        {
            var organizationEndpointMock = $"/projects/v3/tasks/{taskId}";
             
             using (var response = await RestClient.SendRequestAsync(organizationEndpointMock, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<MonitorTaskResponse>(content);
            }
        }

        public Task ClaimTaskAsync(string taskId)
        {
            return ClaimTaskAsync(taskId, CancellationToken.None);
        }

        /// <summary>
        /// Sends a PUT with no body to the claim route of the task.
        /// </summary>
        public async Task ClaimTaskAsync(string taskId, CancellationToken cancellationToken)
        {
            var organizationEndpointMock = $"/projects/v3/tasks/{taskId}/claim";
             
             using (var response = await RestClient.SendRequestAsync(organizationEndpointMock, HttpMethod.Put, null, cancellationToken).ConfigureAwait(false))
            {
                // The body is read but its text is discarded. The method returns no value, so
                // callers learn only that the call completed, or get whatever exception these
                // calls raise.
                await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }
            
        public Task RejectTaskAsync(string taskId)
        {
            return RejectTaskAsync(taskId, CancellationToken.None);
        }

        /// <summary>
        /// Uses the refuse route, even though the method name says reject.
        /// </summary>
        public async Task RejectTaskAsync(string taskId, CancellationToken cancellationToken)
        {
            var organizationEndpointMock = $"/projects/v3/tasks/{taskId}/refuse";
             
             using (var response = await RestClient.SendRequestAsync(organizationEndpointMock, HttpMethod.Put, null, cancellationToken).ConfigureAwait(false))
            {
                // As with claim, the reply text is read and ignored.
                await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }
            
        public Task ReleaseTaskAsync(string taskId)
        {
            return ReleaseTaskAsync(taskId, CancellationToken.None);
        }

        /// <summary>
        /// Sends a PUT to the release route of the task, with no body and no typed result.
        /// </summary>
        public async Task ReleaseTaskAsync(string taskId, CancellationToken cancellationToken)
        {
            var organizationEndpointMock = $"/projects/v3/tasks/{taskId}/release";
             
             using (var response = await RestClient.SendRequestAsync(organizationEndpointMock, HttpMethod.Put, null, cancellationToken).ConfigureAwait(false))
            {
                // The reply text is read inside the using block and then dropped.
                await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }

        public Task<ConfirmationStatistics> GetTargetFileConfirmationStatisticsAsync(string taskId, string targetFileId)
        {
            return GetTargetFileConfirmationStatisticsAsync(taskId, targetFileId, CancellationToken.None);
        }

        /// <summary>
        /// Reads confirmation statistics for one target file within an inbox task. Both ids go into
        /// the path.
        /// </summary>
        public async Task<ConfirmationStatistics> GetTargetFileConfirmationStatisticsAsync(string taskId, string targetFileId, CancellationToken cancellationToken)
        {
            var organizationEndpointMock = $"/projects/v3/my-tasks-inbox/tasks/{taskId}/target-files/{targetFileId}/statistics/confirmation";
             
             using (var response = await RestClient.SendRequestAsync(organizationEndpointMock, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The statistics are parsed as ConfirmationStatistics from the body text.
                return JsonConvertHelper.TryDeserializeObject<ConfirmationStatistics>(content);
            }
        }

        /// <summary>
        /// Takes the body first and the projectId second, matching UpdateProjectAsync.
        /// </summary>
        public Task<GenericResponse> AttachSettingToProjectAsync(AttachSettingsRequest body, string projectId)
        {
            return AttachSettingToProjectAsync(body, projectId, CancellationToken.None);
        }

        /// <summary>
        /// Attaches settings by sending a POST with the AttachSettingsRequest as payload to the
        /// project's settings sub-route.
        /// </summary>
        public async Task<GenericResponse> AttachSettingToProjectAsync(AttachSettingsRequest body, string projectId, CancellationToken cancellationToken)
        {
            var organizationEndpointMock = $"/projects/v3/projects/{projectId}/settings";
             
             using (var response = await RestClient.SendRequestAsync(organizationEndpointMock, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
            {
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The result is parsed as GenericResponse.
                return JsonConvertHelper.TryDeserializeObject<GenericResponse>(content);
            }
        }
    }
}
