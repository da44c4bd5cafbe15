using Newtonsoft.Json;

using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.StudioBFF.Bcm;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ApiClientSdk.StudioBFF.Models.BcmStatistics;
using Garletor.ApiClientSdk.StudioBFF.RequestModels;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.StudioBFF
{
	/// <summary>
	/// Every endpoint has a pair of overloads: the one without a token passes
	/// CancellationToken.None, and the one with a token does the request. Each response is disposed
	/// once the body has been read. ConfigureAwait(false) keeps continuations off the caller's
	/// synchronization context, so callers that block on these tasks do not deadlock on a UI or
	/// request context.
	/// </summary>
	public class StudioBFFService : ClientBase, IStudioBFFService
	{
		#region methods

		public Task<TaskStatesResponse> ChangeTasksStateAsync(ChangeTaskStateRequest requestBody)
		{
			return ChangeTasksStateAsync(requestBody, CancellationToken.None);
		}
		public async Task<TaskStatesResponse> ChangeTasksStateAsync(ChangeTaskStateRequest requestBody, CancellationToken cancellationToken)
		{
			// The request body is serialized by the REST client and sent with PUT.
			var path = @"/studio-bff/v1/tasks/state";

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Put, requestBody, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<TaskStatesResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		/// <summary>
		/// Get all projects as per API v1.0
		/// </summary>
		public Task<PartialProjectsResponse> ProjectsAsync()
		{
			return ProjectsAsync(CancellationToken.None);
		}
		/// <summary>
		/// Get all projects as per API v1.0
		/// </summary>
		public async Task<PartialProjectsResponse> ProjectsAsync(CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/projects";

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<PartialProjectsResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}
		/// <summary>
		/// Get all projects assigned to the logged in user
		/// </summary>
		public Task<PartialProjectsResponse> GetTaskAssignedProjectsAsync()
		{
			return GetTaskAssignedProjectsAsync(CancellationToken.None);
		}
		/// <summary>
		///     Get all projects assigned to the logged in user
		/// </summary>
		public async Task<PartialProjectsResponse> GetTaskAssignedProjectsAsync(CancellationToken cancellationToken)
		{
			var path = @"studio-bff/v1/projects/assigned";

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<PartialProjectsResponse>(
					await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}
		public Task<ProjectTemplatesResponse> GetProjectTemplatesAsync(string locationId, string sourceLanguage = null, ICollection<string>
																						   targetLanguages = null)
		{
			return GetProjectTemplatesAsync(locationId, sourceLanguage, targetLanguages, CancellationToken.None);
		}
		public async Task<ProjectTemplatesResponse> GetProjectTemplatesAsync(string locationId, string sourceLanguage, ICollection<string> targetLanguages, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/project-templates";

			var queryParameters = new Dictionary<string, object>
			{
				{ "locationId", locationId },
				{ "sourceLanguage", sourceLanguage },
				{ "targetLanguages", targetLanguages==null ? string.Empty : string.Join("&targetLanguages=", targetLanguages) }
			};

			var builtPath = UrlBuilder.BuildWithParameters(path, queryParameters);

			using (var response = await RestClient.SendRequestAsync(builtPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<ProjectTemplatesResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		/// <summary>
		/// Gets a project in the detailed form which contains lists of file types, workflows and pricingModels.
		/// This API is being used only until a dedicated detailed project API is developed.
		/// </summary>
		/// 
		public Task<ProjectModelDetailed> GetProjectAsync(string projectId)
		{
			return GetProjectAsync(projectId, CancellationToken.None);
		}

		/// <summary>
		/// Gets a project in the detailed form which contains lists of file types, workflows and pricingModels.
		/// This API is being used only until a dedicated detailed project API is developed.
		/// </summary>
		public async Task<ProjectModelDetailed> GetProjectAsync(string projectId, CancellationToken cancellationToken)
		{
			// projectId is concatenated into the path unescaped. The same applies to the other ids
			// placed in paths below.
			var path = @"/studio-bff/v1/projects/" + projectId;

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<ProjectModelDetailed>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		/// <summary>
		/// Download a project in the packagable form which contains lists of file types, files,
		/// tasks, analysis schemas, BCM documents composite and an Xliff version for each embedded resource.
		/// This API may include file type settings if the User has enough permissions.
		/// </summary>
		/// 
		public Task<ProjectModelDownload> DownloadProjectAsync(string projectId, bool includeFileTypeSettings = true)
		{
			return DownloadProjectAsync(projectId, includeFileTypeSettings, CancellationToken.None);
		}

		/// <summary>
		/// Download a project in the packagable form which contains lists of file types, files,
		/// tasks, analysis schemas, BCM documents composite and an Xliff version for each embedded resource.
		/// This API may include file type settings if the User has enough permissions.
		/// </summary>
		public async Task<ProjectModelDownload> DownloadProjectAsync(string projectId, bool includeFileTypeSettings, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/projects/" + projectId + "/download";

			// The bool is handed to the URL builder as an object, so its text form is decided
			// there.
			var queryParameters = new Dictionary<string, object>
			{
				{ "includeFileTypeSettings", includeFileTypeSettings }
			};

			var builtPath = UrlBuilder.BuildWithParameters(path, queryParameters);

			using (var response = await RestClient.SendRequestAsync(builtPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<ProjectModelDownload>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		/// <summary>
		/// Sync a project as per API v1.0
		/// </summary>
		/// 
		public Task<ProjectModelSync> SyncProjectAsync(string projectId, bool includeTasksAndFiles)
		{
			return SyncProjectAsync(projectId, includeTasksAndFiles, CancellationToken.None);
		}

		/// <summary>
		/// Sync a project as per API v1.0
		/// </summary>
		public async Task<ProjectModelSync> SyncProjectAsync(string projectId, bool includeTasksAndFiles, CancellationToken cancellationToken)
		{
			// The bool is interpolated with ToString, so the query reads includeTasksAndFiles=True
			// or includeTasksAndFiles=False, with a capital letter.
			var path = $@"/studio-bff/v1/projects/{projectId}/sync?includeTasksAndFiles={includeTasksAndFiles}";

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<ProjectModelSync>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}
		/// <summary>
		/// Deletes a project as per API v1.0
		/// </summary>
		public Task DeleteProjectAsync(string projectId)
		{
			return DeleteProjectAsync(projectId, CancellationToken.None);
		}
		/// <summary>
		/// Deletes a project as per API v1.0
		/// </summary>
		public async Task DeleteProjectAsync(string projectId, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/projects/" + projectId;

			// The response is disposed without its status code or body being read.
			using (await RestClient.SendRequestAsync(path, HttpMethod.Delete, null, cancellationToken).ConfigureAwait(false)) { }
		}

		/// <summary>
		/// Download a file asynchronously as per API v1.0
		/// </summary>
		public Task<byte[]> DownloadFileAsync(string storedFileId)
		{
			return DownloadFileAsync(storedFileId, CancellationToken.None);
		}
		/// <summary>
		/// Download a file asynchronously as per API v1.0
		/// </summary>
		public async Task<byte[]> DownloadFileAsync(string storedFileId, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/files/" + storedFileId;

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
		}
		/// <summary>
		/// Get permissions associated with the logged in user.
		/// </summary>
		public Task<PermissionsResponse> GetPermissionsAsync()
		{
			return GetPermissionsAsync(CancellationToken.None);
		}
		/// <summary>
		/// Get permissions associated with the logged in user.
		/// </summary>
		public async Task<PermissionsResponse> GetPermissionsAsync(CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/permissions";

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<PermissionsResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		public Task<CanConsumeEntitlementResponse> CanConsumeEntitlementAsync(string entitlementName)
		{
			return CanConsumeEntitlementAsync(entitlementName, CancellationToken.None);
		}

		public async Task<CanConsumeEntitlementResponse> CanConsumeEntitlementAsync(string entitlementName, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/permissions/" + entitlementName + "/canconsume";
			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<CanConsumeEntitlementResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		/// <summary>
		/// Gets a single BCM document for the given Project ID and File ID
		/// </summary>
		public Task<string> GetBcmDocumentAsync(string projectId, string fileId)
		{
			return GetBcmDocumentAsync(projectId, fileId, CancellationToken.None);
		}
		/// <summary>
		/// Gets a single BCM document for the given Project ID and File ID
		/// </summary>
		public async Task<string> GetBcmDocumentAsync(string projectId, string fileId, CancellationToken
																  cancellationToken)
		{
			var path = @"studio-bff/v2/projects/" + projectId + @"/files/bcm/" + fileId;

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
		}
		/// <summary>
		/// Create a new manual task
		/// </summary>
		public Task<BaseTask> CreateNewManualTaskAsync(CreateNewTaskRequest taskRequest)
		{
			return CreateNewManualTaskAsync(taskRequest, CancellationToken.None);
		}
		/// <summary>
		/// Create a new manual task
		/// </summary>
		public async Task<BaseTask> CreateNewManualTaskAsync(CreateNewTaskRequest taskRequest, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/tasks/manual-task";

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Post, taskRequest, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<BaseTask>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		/// <summary>
		/// Get the metadata for a list of BCM documents for the given ProjectId
		/// </summary>
		public Task<BcmMetaDataResponse> GetBcmDocumentsMetaDataAsync(string projectId, string[] fileIds, bool includeDependency, bool includeDependencyWithoutContent = false)
		{
			return GetBcmDocumentsMetaDataAsync(projectId, fileIds, includeDependency, includeDependencyWithoutContent, CancellationToken.None);
		}
		/// <summary>
		/// Get the metadata for a list of BCM documents for the given ProjectId
		/// </summary>
		public async Task<BcmMetaDataResponse> GetBcmDocumentsMetaDataAsync(string projectId, string[] fileIds, bool includeDependency, bool includeDependencyWithoutContent, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/projects/" + projectId + "/files/bcm/metadata";

			var queryParameters = new Dictionary<string, object>
			{
				{ "fileIds", string.Join("&fileIds=", fileIds) },
				{ "includeDependency", includeDependency },
				{ "includeDependencyWithoutContent", includeDependencyWithoutContent }
			};

			var builtPath = UrlBuilder.BuildWithParameters(path, queryParameters);

			using (var response = await RestClient.SendRequestAsync(builtPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<BcmMetaDataResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		/// <summary>
		/// A method for checking the availability of the different services that serve StudioBFF API.
		/// </summary>
		public HttpStatusCode Ping()
		{
			// The health check runs on CancellationToken.None, so the request keeps running after
			// the five-second wait below gives up.
			var task = RestClient.SendRequestAsync(@"/studio-bff/v1/health-check", HttpMethod.Get, null, CancellationToken.None);
			// Waits at most 5 * 1000 = 5000 ms. If the request has not finished by then,
			// RequestTimeout is returned without any response from the server. If the request
			// failed, task.Result rethrows its exception wrapped in an AggregateException.
			return !task.Wait(5 * 1000) ? HttpStatusCode.RequestTimeout : task.Result.StatusCode;
		}

		/// <summary>
		/// Creates a Auto Template or Copy source Files task
		/// </summary>
		public Task<CreatedTasksResponse> CreateAutomaticTaskAsync(string taskType, NewAutomaticTasksRequest newAutomaticTasksRequest)
		{
			return CreateAutomaticTaskAsync(taskType, newAutomaticTasksRequest, CancellationToken.None);
		}
		/// <summary>
		/// Creates a Auto Template or Copy source Files task
		/// </summary>
		public async Task<CreatedTasksResponse> CreateAutomaticTaskAsync(string taskType, NewAutomaticTasksRequest newAutomaticTasksRequest, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/tasks/" + taskType;

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Post, newAutomaticTasksRequest, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<CreatedTasksResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		/// <summary>
		/// Monitors the progress of a automatic task (like Copy Source Files, Pretranslate etc.,)
		/// </summary>
		public Task<TaskStatusesResponse> MonitorTasksAsync(string taskType, string[] taskIdsToMonitor)
		{
			return MonitorTasksAsync(taskType, taskIdsToMonitor, CancellationToken.None);
		}
		/// <summary>
		/// Monitors the progress of a automatic task (like Copy Source Files, Pretranslate etc.,)
		/// </summary>
		public async Task<TaskStatusesResponse> MonitorTasksAsync(string taskType, string[] tasksToMonitor, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/tasks/" + taskType;
			var queryParameters = new Dictionary<string, object>
			{
				{ "tasksToMonitor", string.Join("&tasksToMonitor=", tasksToMonitor) }
			};
			var builtPath = UrlBuilder.BuildWithParameters(path, queryParameters);

			using (var response = await RestClient.SendRequestAsync(builtPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<TaskStatusesResponse>(
					   await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		/// <summary>
		/// Get Task Details based on Task ID
		/// </summary>
		/// 
		public Task<TaskDetailsResponse> GetTaskDetailsAsync(string taskId)
		{
			return GetTaskDetailsAsync(taskId, CancellationToken.None);
		}

		/// <summary>
		///Get Task Details based on Task ID 
		/// </summary>
		public async Task<TaskDetailsResponse> GetTaskDetailsAsync(string taskId, CancellationToken cancellationToken)
		{
			var path = @"studio-bff/v1/tasks/" + taskId + "/task-details";
			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<TaskDetailsResponse>(
					   await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		/// <summary>
		/// Gets the settings for a project template
		/// </summary>
		public Task<ProjectTemplateSettings> GetProjectTemplateSettingsAsync(string projectTemplateId)
		{
			return GetProjectTemplateSettingsAsync(projectTemplateId, CancellationToken.None);
		}
		/// <summary>
		/// Gets the settings for a project template
		/// </summary>
		public async Task<ProjectTemplateSettings> GetProjectTemplateSettingsAsync(string projectTemplateId, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/project-templates/" + projectTemplateId + "/settings";

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<ProjectTemplateSettings>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		public Task<DetailedProjectsResponse> GetDetailedProjectsAsync(string[] projectIds)
		{
			return GetDetailedProjectsAsync(projectIds, CancellationToken.None);
		}

		public async Task<DetailedProjectsResponse> GetDetailedProjectsAsync(string[] projectIds, CancellationToken cancellationToken)
		{
			var path = "/studio-bff/v1/projects/details";
			// Repeated-key join: ["p1","p2"] becomes "p1&projectIds=p2". projectIds must not be
			// null.
			var queryParameters = new Dictionary<string, object> { { "projectIds", string.Join("&projectIds=", projectIds) } };
			var builtPath = UrlBuilder.BuildWithParameters(path, queryParameters);

			using (var response = await RestClient.SendRequestAsync(builtPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
			{
				return JsonConvertHelper.TryDeserializeObject<DetailedProjectsResponse>(
					   await response.Content.ReadAsStringAsync().ConfigureAwait(false));
			}
		}

		public Task<MigrationTypeResponse> CheckProjectsForMigrationAsync(string[] projectIds)
		{
			return CheckProjectsForMigrationAsync(projectIds, CancellationToken.None);
		}

		public async Task<MigrationTypeResponse> CheckProjectsForMigrationAsync(string[] projectIds, CancellationToken cancellationToken)
		{
			var path = "/studio-bff/v1/projects/migration";
			var queryParameters = new Dictionary<string, object>
			{
				{ "projectIds", string.Join("&projectIds=", projectIds) }
			};
			var builtPath = UrlBuilder.BuildWithParameters(path, queryParameters);

			using (var response = await RestClient.SendRequestAsync(builtPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<MigrationTypeResponse>(
					   await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		/// <summary>
		/// Uploads a file as per API v1.0
		/// </summary>
		public Task<FileUploadResponseModel> UploadFileAsync(Stream stream, string fileName)
		{
			return UploadFileAsync(stream, fileName, CancellationToken.None);
		}
		/// <summary>
		/// Uploads a file as per API v1.0
		/// </summary>
		public async Task<FileUploadResponseModel> UploadFileAsync(Stream stream, string fileName, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/files/";

			// The random Guid suffix keeps the boundary unique per upload, for example
			// "----FormBoundary3f2a…".
			var boundary = "----" + "FormBoundary" + Guid.NewGuid();
			// Disposing the multipart content also disposes streamContent, and StreamContent
			// disposes the stream it wraps. The caller's stream is therefore closed when this
			// method returns and must not be reused.
			using (var content = new MultipartFormDataContent(boundary))
			using (var streamContent = new StreamContent(stream))
			{
				// The file is declared as raw bytes whatever its extension, and the form field
				// name is "file".
				streamContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
				content.Add(streamContent, "file", fileName);

				using (HttpResponseMessage response = await RestClient.SendRequestAsync(path, HttpMethod.Post, content, cancellationToken).ConfigureAwait(false))
					return JsonConvertHelper.TryDeserializeObject<FileUploadResponseModel>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
			}
		}

		/// <summary>
		/// Get the partial list of workflows without including analysis settings
		/// </summary>
		public Task<AllWorkflowsResponse> GetPartialWorkflowListAsync(string accessQuery = null, string sourceLanguage = null, IEnumerable<string> targetLanguages = null)
		{
			return GetPartialWorkflowListAsync(accessQuery, sourceLanguage, targetLanguages, CancellationToken.None);
		}
		/// <summary>
		/// Get the partial list of workflows without including analysis settings
		/// </summary>
		public async Task<AllWorkflowsResponse> GetPartialWorkflowListAsync(string accessQuery, string sourceLanguage, IEnumerable<string> targetLanguages, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/workflows";

			var queryParameters = new Dictionary<string, object>
			{
				{ "accessQuery", accessQuery },
				{ "sourceLanguage", sourceLanguage },
				{ "targetLanguages", targetLanguages==null ? string.Empty : string.Join("&targetLanguages=", targetLanguages) }
			};

			var builtPath = UrlBuilder.BuildWithParameters(path, queryParameters);

			using (var response = await RestClient.SendRequestAsync(builtPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<AllWorkflowsResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		/// <summary>
		/// This API will replace the GetPartialWorkflowList (which is a misnomer because it actually was returning "detailed" workflows).
		/// This function returns the workflows filtered by the given access query, languages and folders.
		/// </summary>
		public Task<ProjectWorkflowsResponseModel> GetProjectWorkflowsAsync(string accessQuery, string sourceLanguage, IEnumerable<string> targetLanguages, ICollection<string> permissions)
		{
			return GetProjectWorkflowsAsync(accessQuery, sourceLanguage, targetLanguages, permissions, CancellationToken.None);
		}
		/// <summary>
		/// This API will replace the GetPartialWorkflowList (which is a misnomer because it actually was returning "detailed" workflows).
		/// This function returns the workflows filtered by the given access query, languages and folders.
		/// </summary>
		public async Task<ProjectWorkflowsResponseModel> GetProjectWorkflowsAsync(string accessQuery,
			string sourceLanguage, IEnumerable<string> targetLanguages, ICollection<string> folders,
			CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v2/workflows";

			var queryParameters = new Dictionary<string, object>
			{
				{ "accessQuery", accessQuery },
				{ "sourceLanguage", sourceLanguage },
				{ "targetLanguages", targetLanguages == null ? string.Empty : string.Join("&targetLanguages=", targetLanguages) },
				{ "folders", folders == null ? string.Empty : string.Join("&folders=", folders) }
			};

			var builtPath = UrlBuilder.BuildWithParameters(path, queryParameters);

			using (var response = await RestClient.SendRequestAsync(builtPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<ProjectWorkflowsResponseModel>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		/// <summary>
		/// Gets the project-level customization settings for a project
		/// </summary>
		public Task<ProjectModelDetailed> GetProjectSettingsAsync(string projectId)
		{
			return GetProjectSettingsAsync(projectId, CancellationToken.None);
		}

		/// <summary>
		/// Gets the project-level customization settings for a project
		/// </summary>
		public async Task<ProjectModelDetailed> GetProjectSettingsAsync(string projectId, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/projects/project-settings/" + projectId;

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<ProjectModelDetailed>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		/// <summary>
		/// Get a list of projects identified by their Ids
		/// </summary>		
		public Task<PartialProjectsResponse> GetProjectsAsync(string[] projectIds)
		{
			return GetProjectsAsync(projectIds, CancellationToken.None);
		}

		/// <summary>
		/// Get a list of projects identified by their Ids
		/// </summary>
		public async Task<PartialProjectsResponse> GetProjectsAsync(string[] projectIds, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v2/projects";

			var queryParameters = new Dictionary<string, object>
			{
				{ "projectIds", string.Join("&projectIds=", projectIds) }
			};

			var builtPath = UrlBuilder.BuildWithParameters(path, queryParameters);

			using (var response = await RestClient.SendRequestAsync(builtPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<PartialProjectsResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		/// <summary>
		/// Get the list of available pricing models
		/// </summary>
		public Task<AllPricingModelsResponse> GetPricingModelsListAsync(string accessQuery = null, string sourceLanguage = null, IEnumerable<string> targetLanguages = null)
		{
			return GetPricingModelsListAsync(accessQuery, sourceLanguage, targetLanguages, CancellationToken.None);
		}

		/// <summary>
		/// Get the list of available pricing models
		/// </summary>
		public async Task<AllPricingModelsResponse> GetPricingModelsListAsync(string accessQuery, string sourceLanguage, IEnumerable<string> targetLanguages, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/pricingModels";

			var queryParameters = new Dictionary<string, object>
			{
				{ "accessQuery", accessQuery },
				{ "sourceLanguage", sourceLanguage },
				{ "targetLanguages", targetLanguages==null ? string.Empty : string.Join("&targetLanguages=", targetLanguages) }
			};

			var builtPath = UrlBuilder.BuildWithParameters(path, queryParameters);

			using (var response = await RestClient.SendRequestAsync(builtPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<AllPricingModelsResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		/// <summary>
		/// Gets all the file type configurations available in the Cloud Account
		/// </summary>
		public Task<FileTypeConfigurationsModelResponse> GetAllConfigurationsAsync(string accessQuery)
		{
			return GetAllConfigurationsAsync(accessQuery, CancellationToken.None);
		}

		/// <summary>
		/// Gets all the file type configurations available in the Cloud Account
		/// </summary>
		public async Task<FileTypeConfigurationsModelResponse> GetAllConfigurationsAsync(string accessQuery, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/file-type-settings/configurations";
			// A single string is passed, so the join simply returns accessQuery unchanged. A null
			// accessQuery becomes an empty string.
			var builtPath = UrlBuilder.BuildWithParameters(path, new Dictionary<string, object> { { "accessQuery", string.Join("&accessQuery=", accessQuery) } });

			using (var response = await RestClient.SendRequestAsync(builtPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<FileTypeConfigurationsModelResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		/// <summary>
		/// Gets all available settigngs from a given file type configuration if the configuration exists and within a Cloud Account
		/// </summary>		
		public Task<FileTypeSetiingsForConfigurationResponseModel> GetAllSettingsFromConfigurationAsync(string configurationId, string accessQuery)
		{
			return GetAllSettingsFromConfigurationAsync(configurationId, accessQuery, CancellationToken.None);
		}

		/// <summary>
		/// Gets all available settigngs from a given file type configuration if the configuration exists and within a Cloud Account
		/// </summary>		
		public async Task<FileTypeSetiingsForConfigurationResponseModel> GetAllSettingsFromConfigurationAsync(string configurationId, string accessQuery, CancellationToken cancellationToken)
		{
			// configurationId is inserted into the path unescaped.
			var path = $"/studio-bff/v1/file-type-settings/configurations/{configurationId}";
			// As in GetAllConfigurationsAsync, the join returns accessQuery itself, and null
			// becomes an empty string.
			var builtPath = UrlBuilder.BuildWithParameters(path, new Dictionary<string, object> { { "accessQuery", string.Join("&accessQuery=", accessQuery) } });

			using (var response = await RestClient.SendRequestAsync(builtPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<FileTypeSetiingsForConfigurationResponseModel>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		public Task<CreateProjectResponse> CreateProjectAsync(ProjectDataRequestModel languageCloudProjectWizardData, List<MultipartRequestReaderFile> files)
		{
			return CreateProjectAsync(languageCloudProjectWizardData, files, CancellationToken.None);
		}

		public async Task<CreateProjectResponse> CreateProjectAsync(ProjectDataRequestModel projectData, List<MultipartRequestReaderFile> files, CancellationToken cancellationToken)
		{
			var method = HttpMethod.Post;
			string path = $@"/studio-bff/v1/projects";
			var serializedProjectData = JsonConvert.SerializeObject(projectData);

			// Each call gets its own random boundary, for example "----FormBoundary - 1b4e…", so a
			// file body is unlikely to contain it.
			var content = new MultipartFormDataContent($@"----FormBoundary - {Guid.NewGuid()}")
			{
				{ new StringContent(serializedProjectData), "ProjectDetails" },
			};
			// files must not be null, because foreach over null throws. An empty list sends only
			// the project details.
			foreach (var multipartFile in files)
			{
				var streamContent = new StreamContent(multipartFile.Body);
				streamContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
				var cd = new ContentDispositionHeaderValue("form-data");
				// FileId is written with ToString(), so its text form is whatever that type
				// produces.
				cd.Parameters.Add(new NameValueHeaderValue("FileId", multipartFile.FileId.ToString()));
				// The file name is percent-escaped for the FileName parameter, so "a b.docx"
				// becomes "a%20b.docx". Non-ASCII names then stay valid inside a header value.
				var escapedFileName = Uri.EscapeDataString(multipartFile.FileName);
				cd.Parameters.Add(new NameValueHeaderValue("FileName", escapedFileName));
				streamContent.Headers.ContentDisposition = cd;
				content.Add(streamContent, "File", multipartFile.FileName);
			}

			using (var response = await RestClient.SendRequestAsync(path, method, content, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<CreateProjectResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}


		/// <summary>
		/// Gets the studio subscription
		/// </summary>
		public async Task<StudioSubscriptionResponse> GetStudioSubscriptionAsync(CancellationToken cancellationToken)
		{
			var method = HttpMethod.Get;
			var path = $@"/studio-bff/v1/subscription/studio";

			using (var response = await RestClient.SendRequestAsync(path, method, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<StudioSubscriptionResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		public Task<StudioSubscriptionResponse> GetStudioSubscriptionAsync()
		{
			return GetStudioSubscriptionAsync(CancellationToken.None);
		}

		public async Task<SubscriptionWithPackageResponse> GetSubscriptionWithPackageAsync(CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/subscription/studioPackage";

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<SubscriptionWithPackageResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}
		public Task<SubscriptionWithPackageResponse> GetSubscriptionWithPackageAsync()
		{
			return GetSubscriptionWithPackageAsync(CancellationToken.None);
		}

		/// <summary>
		/// Gets the list of configured folders
		/// </summary>
		public Task<FoldersModelResponse> GetFoldersAsync(IEnumerable<string> permissions)
		{
			return GetFoldersAsync(permissions, CancellationToken.None);
		}

		/// <summary>
		/// Gets the list of configured folders
		/// </summary>
		public async Task<FoldersModelResponse> GetFoldersAsync(IEnumerable<string> permissions, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/folders";

			var queryParameters = new Dictionary<string, object>
			{
				{ "permissions", permissions==null ? string.Empty : string.Join("&permissions=", permissions) }
			};

			var builtPath = UrlBuilder.BuildWithParameters(path, queryParameters);

			using (var response = await RestClient.SendRequestAsync(builtPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<FoldersModelResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		public Task<RecalculateConfirmationStatisticsResponse> RecalculateConfirmationStatisticsAsync(string projectId, string targetFileId)
		{
			return RecalculateConfirmationStatisticsAsync(projectId, targetFileId, CancellationToken.None);
		}

		public async Task<RecalculateConfirmationStatisticsResponse> RecalculateConfirmationStatisticsAsync(string projectId, string targetFileId, CancellationToken cancellationToken)
		{
			var path = @"studio-bff/v1/projects/" + projectId + @"/target-files/" + targetFileId + @"/confirmation-statistics/refresh";

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Post, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<RecalculateConfirmationStatisticsResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		public async Task<GetAccountsResponse> GetAccountsAsync(CancellationToken cancellationToken)
		{
			var path = @"studio-bff/v1/accounts";

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<GetAccountsResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		public Task<GetAccountsResponse> GetAccountsAsync()
		{
			return GetAccountsAsync(CancellationToken.None);
		}

		public async Task<GetAccountsWithSettingsResponse> GetAccountsWithSettingsAsync(CancellationToken cancellationToken)
		{
			var path = @"studio-bff/v1/accounts/accountsAndSettings";

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<GetAccountsWithSettingsResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		public Task<GetAccountsWithSettingsResponse> GetAccountsWithSettingsAsync()
		{
			return GetAccountsWithSettingsAsync(CancellationToken.None);
		}

		public Task<TaskApplicableOutcomesResponse> GetTaskApplicableOutcomesAsync(string taskId)
		{
			return GetTaskApplicableOutcomesAsync(taskId, CancellationToken.None);
		}

		public async Task<TaskApplicableOutcomesResponse> GetTaskApplicableOutcomesAsync(string taskId, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/tasks/" + taskId + "/task-applicableOutcomes";

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<TaskApplicableOutcomesResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		public Task<AccountSettingsResponseModel> GetAccountSettingsAsync()
		{
			return GetAccountSettingsAsync(CancellationToken.None);
		}

		public async Task<AccountSettingsResponseModel> GetAccountSettingsAsync(CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/accounts/accountSettings";

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<AccountSettingsResponseModel>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		public Task<ProjectSettingsAndFileTypes> GetSettingsAndFileTypesAsync(string projectId, string[] settingGroupIds, string configurationId, string[] settingIds)
		{
			return GetSettingsAndFileTypesAsync(projectId, settingGroupIds, configurationId, settingIds, CancellationToken.None);
		}

		public async Task<ProjectSettingsAndFileTypes> GetSettingsAndFileTypesAsync(string projectId, string[] settingGroupIds, string configurationId,
			string[] settingIds, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/projects/" + projectId + "/settings-filetypes";

			var queryParameters = new Dictionary<string, object>
			{
				{ "settingGroupIds", settingGroupIds == null ? string.Empty : string.Join("&settingGroupIds=", settingGroupIds) },
				{ "configurationId", configurationId },
				{ "settingIds", settingIds == null ? string.Empty : string.Join("&settingIds=", settingIds) }
			};

			var builtPath = UrlBuilder.BuildWithParameters(path, queryParameters);

			using (var response = await RestClient.SendRequestAsync(builtPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<ProjectSettingsAndFileTypes>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		public Task<AccountUsersResponse> ListAccountUsersAsync(IEnumerable<string> userIds)
		{
			return ListAccountUsersAsync(userIds, CancellationToken.None);
		}

		public async Task<AccountUsersResponse> ListAccountUsersAsync(IEnumerable<string> userIds, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/accountUsers";

			// A null userIds value becomes an empty string. ["u1","u2"] becomes "u1&userIds=u2".
			var queryParameters = new Dictionary<string, object> { { "userIds", userIds == null ? string.Empty : string.Join("&userIds=", userIds) } };
			var builtPath = UrlBuilder.BuildWithParameters(path, queryParameters);

			using (var response = await RestClient.SendRequestAsync(builtPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
			{
				return JsonConvertHelper.TryDeserializeObject<AccountUsersResponse>(
					   await response.Content.ReadAsStringAsync().ConfigureAwait(false));
			}
		}

		public Task<DocumentMetadataModel> UploadBcmAndStatisticsAsync(string projectId, string taskId,
			string fileId, BcmMetaData metadata, Garletor.Core.Bcm.BcmModel.Document document, BcmStatistics confirmationStatistics)
		{
			return UploadBcmAndStatisticsAsync(projectId, taskId, fileId, metadata, document, confirmationStatistics, CancellationToken.None);
		}

		public async Task<DocumentMetadataModel> UploadBcmAndStatisticsAsync(string projectId, string taskId,
			string fileId, BcmMetaData metadata, Garletor.Core.Bcm.BcmModel.Document document, BcmStatistics
			confirmationStatistics, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/projects/" + projectId + "/tasks/" + taskId + "/files/bcm/" + fileId;

			// A new transformer is built for every upload. The argument true is passed as it
			// stands.
			var transformer = new DocumentTransformerFactory().GetDocumentTransformer(true);

			// This only builds the content. The document is written later, while the PUT below
			// sends the body.
			var bcmContent = GetBcmStreamContent(document, transformer);
			var serializedMetadata = JsonConvert.SerializeObject(metadata);
			var serializedStatistics = JsonConvert.SerializeObject(confirmationStatistics);

			// The boundary is a fresh Guid on every call, so it is unlikely to appear inside the
			// metadata, statistics or document parts.
			var content = new MultipartFormDataContent($"{Guid.NewGuid()}")
			{
				{ new StringContent(serializedMetadata), "Metadata" },
				{ new StringContent(serializedStatistics), "ConfirmationStatistics" },
				{ bcmContent, "BcmDocument", "BcmDocumentFileName" }
			};

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Put, content, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<DocumentMetadataModel>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		private static PushStreamContent GetBcmStreamContent(Garletor.Core.Bcm.BcmModel.Document document, IDocumentTransformer transformer)
		{
			// The callback runs only when the body is being sent, so the document is serialized
			// straight into the request stream and never buffered in full. Closing the stream is
			// what tells PushStreamContent that the body is complete. Without the using block, the
			// upload would never finish.
			var content = new PushStreamContent((stream, c, t) =>
			{
				using (stream)
					transformer.WriteUpdateRequestToStream(stream, document);
			}, "text/plain");

			return content;
		}

		/// <summary>
		/// Gets the cloud project Id mapping for the given project id
		/// </summary>
		public Task<IdMapping> GetCloudProjectIdMapppingAsync(string projectId)
		{
			return GetCloudProjectIdMapppingAsync(projectId, CancellationToken.None);
		}

		/// <summary>
		/// Gets the cloud project Id mapping for the given project id
		/// </summary>
		public async Task<IdMapping> GetCloudProjectIdMapppingAsync(string projectId, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/projects/" + projectId + @"/id-mapping";

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return JsonConvertHelper.TryDeserializeObject<IdMapping>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		public Task<QuestionResponse> AskQuestionAsync(string knowledgeBase, string question, string tags)
		{
			return AskQuestionAsync(knowledgeBase, question, tags, CancellationToken.None);
		}

		public async Task<QuestionResponse> AskQuestionAsync(
											string knowledgeBase,
											string question,
											string tags,
											CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/smart-help";

			var queryParameters = new Dictionary<string, object>
			{
				{ "knowledgeBase", knowledgeBase ?? string.Empty },
				{ "question", question ?? string.Empty },
				{ "tags", tags ?? string.Empty }
			};

			var builtPath = UrlBuilder.BuildWithParameters(path, queryParameters);

			using (var response = await RestClient.SendRequestAsync(builtPath, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return Newtonsoft.Json.JsonConvert.DeserializeObject<QuestionResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
		}

		public Task CompleteProjectAsync(string projectId)
		{
			return CompleteProjectAsync(projectId, CancellationToken.None);
		}

		public async Task CompleteProjectAsync(string projectId, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/projects/" + projectId + "/complete";

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Put, null, cancellationToken).ConfigureAwait(false))
				response.EnsureSuccessStatusCode();
		}

		/// <summary>
		/// Gets the dependency files for the file specified.
		/// </summary>
		/// <param name="projectId">The project identifier.</param>
		/// <param name="fileId">The file identifier.</param>
		/// <returns>A list of dependency files.</returns>
		public Task<List<DependencyFile>> GetDependencyFilesEncodedAsync(string projectId, string fileId)
		{
			return GetDependencyFilesEncodedAsync(projectId, fileId, CancellationToken.None);
		}

		/// <summary>
		/// Gets the dependency files for the file specified.
		/// </summary>
		/// <param name="projectId">The project identifier.</param>
		/// <param name="fileId">The file identifier.</param>
		/// <param name="cancellationToken">The cancellation token to cancel a task.</param>
		/// <returns>A list of dependency files.</returns>
		public async Task<List<DependencyFile>> GetDependencyFilesEncodedAsync(string projectId, string fileId, CancellationToken cancellationToken)
		{
			var path = @"/studio-bff/v1/projects/" + projectId + @"/files/" + fileId + @"/dependencyFiles";

			using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
				return await DependencyFileProcessor.ProcessDependencyFilesAsync(response.Content, cancellationToken).ConfigureAwait(false);
		}

		#endregion methods
	}
}
