using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Bcm;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ApiClientSdk.StudioBFF.Models.BcmStatistics;
using Garletor.ApiClientSdk.StudioBFF.RequestModels;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.PartialSerialization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.StudioBFF
{
    /// <summary>
    ///     Interface that represents BFF <c>client</c> service.
    /// </summary>
    public interface IStudioBFFService
    {
        /// <summary>
        ///     Gets the projects for Studio.
        /// </summary>
        Task<PartialProjectsResponse> ProjectsAsync();

        /// <summary>
        ///     Gets the projects for Studio.
        /// </summary>
        /// <param name="cancellationToken">
        ///     A cancellation token that can be used by other objects or threads to receive notice of cancellation.
        /// </param>
        Task<PartialProjectsResponse> ProjectsAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Gets the task assigned projects.
        /// </summary>
        Task<PartialProjectsResponse> GetTaskAssignedProjectsAsync();

        /// <summary>
        /// Gets the task assigned projects.
        /// </summary>
        /// <param name="cancellationToken">
        ///     A cancellation token that can be used by other objects or threads to receive notice of cancellation.
        /// </param>
        Task<PartialProjectsResponse> GetTaskAssignedProjectsAsync(CancellationToken cancellationToken);

        /// <summary>
        ///     Gets the project details for Studio.
        /// </summary>
        /// <param name="projectId">project Id</param>
        Task<DetailedProjectsResponse> GetDetailedProjectsAsync(string[] projectId);

        /// <summary>
        ///     Gets the project details for Studio.
        /// </summary>
        /// <param name="projectId">project Id</param>
        /// <param name="cancellationToken">
        ///     A cancellation token that can be used by other objects or threads to receive notice of cancellation
        /// </param>
        Task<DetailedProjectsResponse> GetDetailedProjectsAsync(string[] projectId,
            CancellationToken cancellationToken);

        /// <summary>
        ///     Gets the project for Studio.
        /// </summary>
        /// <param name="projectId">project Id</param>
        Task<ProjectModelDetailed> GetProjectAsync(string projectId);

        /// <summary>
        ///     Gets the project for Studio.
        /// </summary>
        /// <param name="projectId">project Id</param>
        /// <param name="cancellationToken">
        ///     A cancellation token that can be used by other objects or threads to receive notice of cancellation.
        /// </param>
        Task<ProjectModelDetailed> GetProjectAsync(string projectId, CancellationToken cancellationToken);

        /// <summary>
        ///     Gets the template project for Studio.
        /// </summary>
        /// <param name="locationId">location id</param>
        /// <param name="sourceLanguage">The project's source language</param>
        /// <param name="targetLanguages">The project's target language</param>
        Task<ProjectTemplatesResponse> GetProjectTemplatesAsync(
            string locationId,
            string sourceLanguage = null,
            ICollection<string> targetLanguages = null);

        /// <summary>
        ///     Gets the template project for Studio.
        /// </summary>
        /// <param name="locationId">location id</param>
        /// <param name="sourceLanguage">The project's source language</param>
        /// <param name="targetLanguages">The project's target language</param>
        /// <param name="cancellationToken">
        ///     A cancellation token that can be used by other objects or threads to receive notice of cancellation.
        /// </param>
        Task<ProjectTemplatesResponse> GetProjectTemplatesAsync(
            string locationId,
            string sourceLanguage,
            ICollection<string> targetLanguages,
            CancellationToken cancellationToken);

        /// <summary>
        ///     Download file from Language Cloud System.
        /// </summary>
        /// <param name="fileId">File to download.</param>
        Task<byte[]> DownloadFileAsync(string fileId);

        /// <summary>
        ///     Download file from Language Cloud System.
        /// </summary>
        /// <param name="fileId">File to download.</param>
        /// <param name="cancellationToken">
        ///     A cancellation token that can be used by other objects or threads to receive notice of cancellation.
        /// </param>
        Task<byte[]> DownloadFileAsync(string fileId, CancellationToken cancellationToken);

        /// <summary>
        /// Create an automatic task in the project.
        /// </summary>
        /// <param name="taskType">TaskType of the task to be created</param>
        /// <param name="newAutomaticTasksRequest">Data for new automatic task</param>
        Task<CreatedTasksResponse> CreateAutomaticTaskAsync(string taskType, NewAutomaticTasksRequest newAutomaticTasksRequest);

        /// <summary>
        /// Create an automatic task in the project.
        /// </summary>
        /// <param name="taskType">TaskType of the task to be created</param>
        /// <param name="newAutomaticTasksRequest">Data for new automatic task</param>
        /// <param name="cancellationToken">Cancellation token</param>
        Task<CreatedTasksResponse> CreateAutomaticTaskAsync(string taskType, NewAutomaticTasksRequest newAutomaticTasksRequest, CancellationToken cancellationToken);

        /// <summary>
        /// Monitor the state of a task.
        /// </summary>
        /// <param name="taskType">TaskType of the task to be monitored</param>
        /// <param name="taskIdsToMonitor">Ids of the tasks to be monitored</param>
        Task<TaskStatusesResponse> MonitorTasksAsync(string taskType, string[] taskIdsToMonitor);

        /// <summary>
        /// Monitor the state of a task.
        /// </summary>
        /// <param name="taskType">TaskType of the task to be monitored</param>
        /// <param name="taskIdsToMonitor">Ids of the tasks to be monitored</param>
        /// <param name="cancellationToken">Cancellation token</param>
        Task<TaskStatusesResponse> MonitorTasksAsync(string taskType, string[] taskIdsToMonitor, CancellationToken cancellationToken);

        /// <summary>
        /// Change state of multiple tasks
        /// </summary>
        /// <param name="requestBody">Request body</param>
        Task<TaskStatesResponse> ChangeTasksStateAsync(ChangeTaskStateRequest requestBody);

        /// <summary>
        /// Change state of multiple tasks
        /// </summary>
        /// <param name="requestBody">Request body</param>
        /// <param name="cancellationToken">Cancellation token</param>
        Task<TaskStatesResponse> ChangeTasksStateAsync(ChangeTaskStateRequest requestBody, CancellationToken cancellationToken);

        /// <summary>
        ///     Gets the available permissions as a list
        /// </summary>
        Task<PermissionsResponse> GetPermissionsAsync();

        /// <summary>
        ///     Gets the available permissions as a list
        /// </summary>
        /// <param name="cancellationToken">
        ///     A cancellation token that can be used by other objects or threads to receive notice of cancellation
        /// </param>
        Task<PermissionsResponse> GetPermissionsAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Checks if the entitlement can be consumed
        /// </summary>
        /// <param name="entitlementName">Entitlement name</param>
        Task<CanConsumeEntitlementResponse> CanConsumeEntitlementAsync(string entitlementName);

        /// <summary>
        /// Checks if the entitlement can be consumed
        /// </summary>
        /// <param name="entitlementName">Entitlement name</param>
        /// <param name="cancellationToken">Cancellation token</param>
        Task<CanConsumeEntitlementResponse> CanConsumeEntitlementAsync(string entitlementName, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the document in BCM serialized form.
        /// </summary>
        /// <param name="projectId">Project id.</param>
        /// <param name="fileId">File to download.</param>
        Task<string> GetBcmDocumentAsync(string projectId, string fileId);

        /// <summary>
        /// Gets the document in BCM serialized form.
        /// </summary>
        /// <param name="projectId">Project id.</param>
        /// <param name="fileId">File to download.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns></returns>
        Task<string> GetBcmDocumentAsync(string projectId, string fileId, CancellationToken cancellationToken);

        /// <summary>
        /// Create a new manual task for the project centrally managed project (setting the state to idle).
        /// </summary>
        /// <param name="createNewTaskRequest">Model with data about new task.</param>
        Task<BaseTask> CreateNewManualTaskAsync(CreateNewTaskRequest createNewTaskRequest);

        /// <summary>
        /// Create a new manual task for the project centrally managed project (setting the state to idle).
        /// </summary>
        /// <param name="createNewTaskRequest">Model with data about new task.</param>
        /// <param name="cancellationToken">Cancellation token</param>
        Task<BaseTask> CreateNewManualTaskAsync(CreateNewTaskRequest createNewTaskRequest, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the document in BCM metadata (input/output document metadata, used words etc.) serialized form.
        /// </summary>
        /// <param name="projectId">Project id.</param>
        /// <param name="fileIds">File ids to load metadata for.</param>
        /// <param name="includeDependency">Load only BCM document metadata or relative metadata as well.</param>
        /// <param name="includeDependencyWithoutContent">Decides if we are calling the api with includeDependencyWithoutContent parameter</param>
        Task<BcmMetaDataResponse> GetBcmDocumentsMetaDataAsync(string projectId, string[] fileIds, bool includeDependency = false, bool includeDependencyWithoutContent = false);

        /// <summary>
        /// Gets the document in BCM metadata (input/output document metadata, used words etc.) serialized form.
        /// </summary>
        /// <param name="projectId">Project id.</param>
        /// <param name="fileIds">File ids to load metadata for.</param>
        /// <param name="includeDependency">Load only BCM document metadata or relative metadata as well.</param>
        /// <param name="includeDependencyWithoutContent">Decides if we are calling the api with includeDependencyWithoutContent parameter</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        Task<BcmMetaDataResponse> GetBcmDocumentsMetaDataAsync(string projectId, string[] fileIds, bool includeDependency, bool includeDependencyWithoutContent, CancellationToken cancellationToken);

        /// <summary>
        /// Uploads the BCM document and statistics. Statistics are ignored if null is passed, or
        /// for an expected task type. Document metadata are uploaded always.
        /// </summary>
        /// <remarks>If task streams shall be created automatically, pass empty <paramref name="taskId"/>.</remarks>
        /// <param name="projectId">Target project id.</param>
        /// <param name="taskId">Target task id (may be empty, making the stream be created automatically).</param>
        /// <param name="fileId">Document to upload.</param>
        /// <param name="metadata">Document input + output metadata.</param>
        /// <param name="document">Document with data to upload.</param>
        /// <param name="confirmationStatistics">Confirmation stats (may be null).</param>
        Task<DocumentMetadataModel> UploadBcmAndStatisticsAsync(string projectId, string taskId, string fileId,
            BcmMetaData metadata, Document document, BcmStatistics confirmationStatistics);

        /// <summary>
        /// Uploads the BCM document and statistics. Statistics are ignored if null is passed, or
        /// for an expected task type. Document metadata are uploaded always.
        /// </summary>
        /// <remarks>If task streams shall be created automatically, pass empty <paramref name="taskId"/>.</remarks>
        /// <param name="projectId">Target project id.</param>
        /// <param name="taskId">Target task id (may be empty, making the stream be created automatically).</param>
        /// <param name="fileId">Document to upload.</param>
        /// <param name="metadata">Document input + output metadata.</param>
        /// <param name="document">Document with data to upload.</param>
        /// <param name="confirmationStatistics">Confirmation stats (may be null).</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        Task<DocumentMetadataModel> UploadBcmAndStatisticsAsync(string projectId, string taskId, string fileId,
            BcmMetaData metadata, Document document, BcmStatistics confirmationStatistics, CancellationToken cancellationToken);

        /// <summary>
        /// Pings the server by making an HTTP HEAD request to it.
        /// </summary>
        /// <returns>StatusCode of the HEAD response.</returns>
        HttpStatusCode Ping();

        /// <summary>
        /// Gets the details for task.
        /// </summary>
        /// <param name="taskId">Id of the target task</param>
        Task<TaskDetailsResponse> GetTaskDetailsAsync(string taskId);

        /// <summary>
        /// Gets the details for task.
        /// </summary>
        /// <param name="taskId">Id of the target task</param>
        /// <param name="cancellationToken">Cancellation token</param>
        Task<TaskDetailsResponse> GetTaskDetailsAsync(string taskId, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the settings data for the project template.
        /// </summary>
        /// <param name="projectTemplateId">Project template ID.</param>
        Task<ProjectTemplateSettings> GetProjectTemplateSettingsAsync(
            string projectTemplateId);

        /// <summary>
        /// Gets the settings data for the project template.
        /// </summary>
        /// <param name="projectTemplateId">Project template ID.</param>
        /// <param name="cancellationToken">
        /// A cancellation token that can be used by other objects or threads to receive notice of cancellation.
        /// </param>
        Task<ProjectTemplateSettings> GetProjectTemplateSettingsAsync(
            string projectTemplateId,
            CancellationToken cancellationToken);

        /// <summary>
        ///     Checks a list of projects for migrations tasks/actions.
        /// </summary>
        /// <param name="projectId">project Id/s</param>
        Task<MigrationTypeResponse> CheckProjectsForMigrationAsync(string[] projectId);

        /// <summary>
        ///     Checks a list of projects for migrations tasks/actions.
        /// </summary>
        /// <param name="projectId">project Id/s</param>
        /// <param name="cancellationToken">
        ///     A cancellation token that can be used by other objects or threads to receive notice of cancellation
        /// </param>
        Task<MigrationTypeResponse> CheckProjectsForMigrationAsync(string[] projectId,
            CancellationToken cancellationToken);

        /// <summary>
        ///     Uploads a file to temporary storage
        /// </summary>
        /// <param name="stream">stream to upload</param>
        /// <param name="fileName">name of the file to be uploaded</param>
        Task<FileUploadResponseModel> UploadFileAsync(Stream stream, string fileName);

        /// <summary>
        ///     Uploads a file to temporary storage
        /// </summary>
        /// <param name="stream">stream to upload</param>
        /// <param name="fileName">name of the file to be uploaded</param>
        /// <param name="cancellationToken">Cancellation token</param>
        Task<FileUploadResponseModel> UploadFileAsync(Stream stream, string fileName, CancellationToken cancellationToken);

        /// <summary>
        ///     Gets the available workflows as a list
        /// </summary>
        /// <param name="accessQuery">Access query to filter the availability</param>
        /// <param name="sourceLanguage">The source language</param>
        /// <param name="targetLanguages">The target languages</param>
        Task<AllWorkflowsResponse> GetPartialWorkflowListAsync(string accessQuery = null,
            string sourceLanguage = null, IEnumerable<string> targetLanguages = null);

        /// <summary>
        ///     Gets the available workflows as a list
        /// </summary>
        /// <param name="accessQuery">Access query to filter the availability</param>
        /// <param name="sourceLanguage">The source language</param>
        /// <param name="targetLanguages">The target languages</param>
        /// <param name="cancellationToken">
        ///     A cancellation token that can be used by other objects or threads to receive notice of cancellation
        /// </param>
        Task<AllWorkflowsResponse> GetPartialWorkflowListAsync(string accessQuery, string sourceLanguage,
            IEnumerable<string> targetLanguages, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the workflows for the project's
        /// </summary>
        /// <param name="accessQuery">Access query to filter the availability</param>
        /// <param name="sourceLanguage">The source language</param>
        /// <param name="targetLanguages">The target languages</param>
        /// <param name="permissions">Permissions</param>
        Task<ProjectWorkflowsResponseModel> GetProjectWorkflowsAsync(string accessQuery, string sourceLanguage,
            IEnumerable<string> targetLanguages, ICollection<string> permissions);

        /// <summary>
        /// Gets the workflows for the project's
        /// </summary>
        /// <param name="accessQuery">Access query to filter the availability</param>
        /// <param name="sourceLanguage">The source language</param>
        /// <param name="targetLanguages">The target languages</param>
        /// <param name="permissions">Permissions</param>
        /// <param name="cancellationToken">
        ///     A cancellation token that can be used by other objects or threads to receive notice of cancellation
        /// </param>
        Task<ProjectWorkflowsResponseModel> GetProjectWorkflowsAsync(string accessQuery, string sourceLanguage,
            IEnumerable<string> targetLanguages, ICollection<string> permissions, CancellationToken cancellationToken);

        /// <summary>
        ///     Gets the project settings for Studio.
        /// </summary>
        /// <param name="projectId">project Id</param>
        Task<ProjectModelDetailed> GetProjectSettingsAsync(string projectId);

        /// <summary>
        ///     Gets the project settings for Studio.
        /// </summary>
        /// <param name="projectId">project Id</param>
        /// <param name="cancellationToken">
        ///     A cancellation token that can be used by other objects or threads to receive notice of cancellation.
        /// </param>
        Task<ProjectModelDetailed> GetProjectSettingsAsync(string projectId, CancellationToken cancellationToken);

        /// <summary>
        ///     Deletes a project
        /// </summary>
        /// <param name="projectId">project Id</param>
        Task DeleteProjectAsync(string projectId);

        /// <summary>
        ///     Deletes a project
        /// </summary>
        /// <param name="projectId">project Id</param>
        /// <param name="cancellationToken">
        ///     A cancellation token that can be used by other objects or threads to receive notice of cancellation.
        /// </param>
        Task DeleteProjectAsync(string projectId, CancellationToken cancellationToken);

        /// <summary>
        ///     Gets only the summary for a list of projects.
        /// </summary>
        /// <param name="projectIds">List of IDs for which the project summary will be returned</param>
        Task<PartialProjectsResponse> GetProjectsAsync(string[] projectIds);

        /// <summary>
        ///     Gets only the summary for a list of projects.
        /// </summary>
        /// <param name="projectIds">List of IDs for which the project summary will be returned</param>
        /// <param name="cancellationToken">
        ///     A cancellation token that can be used by other objects or threads to receive notice of cancellation
        /// </param>
        Task<PartialProjectsResponse> GetProjectsAsync(string[] projectIds, CancellationToken cancellationToken);

        /// <summary>
        ///     Gets the available pricing models as a list
        /// </summary>
        /// <param name="accessQuery">Access query to filter the availability</param>
        /// <param name="sourceLanguage">The source language</param>
        /// <param name="targetLanguages">The target languages</param>
        Task<AllPricingModelsResponse> GetPricingModelsListAsync(string accessQuery = null,
            string sourceLanguage = null, IEnumerable<string> targetLanguages = null);

        /// <summary>
        ///     Gets the available pricing models as a list
        /// </summary>
        /// <param name="accessQuery">Access query to filter the availability</param>
        /// <param name="sourceLanguage">The source language</param>
        /// <param name="targetLanguages">The target languages</param>
        /// <param name="cancellationToken">
        ///     A cancellation token that can be used by other objects or threads to receive notice of cancellation
        /// </param>
        Task<AllPricingModelsResponse> GetPricingModelsListAsync(string accessQuery,
            string sourceLanguage, IEnumerable<string> targetLanguages, CancellationToken cancellationToken);

        /// <summary>
        ///     Gets the available file type configurations as a list
        /// </summary>
        /// <param name="accessQuery">Access query to filter the availability</param>
        Task<FileTypeConfigurationsModelResponse> GetAllConfigurationsAsync(string accessQuery);

        /// <summary>
        ///     Gets all the active configurations.
        /// </summary>
        /// <param name="accessQuery">Access query to filter the availability</param>
        /// <param name="cancellationToken">
        ///     A cancellation token that can be used by other objects or threads to receive notice of cancellation.
        /// </param>
        Task<FileTypeConfigurationsModelResponse> GetAllConfigurationsAsync(string accessQuery,
            CancellationToken cancellationToken);

        /// <summary>
        ///     Gets all the settings from a configuration.
        /// </summary>
        /// <param name="configurationId">Id of configuration to get the settings for.</param>
        /// <param name="accessQuery">Access query to filter the availability</param>
        Task<FileTypeSetiingsForConfigurationResponseModel> GetAllSettingsFromConfigurationAsync(string configurationId, string accessQuery);

        /// <summary>
        ///     Gets all the settings from a configuration.
        /// </summary>
        /// <param name="configurationId">Id of configuration to get the settings for.</param>
        /// <param name="accessQuery">Access query to filter the availability</param>
        /// <param name="cancellationToken">
        ///     A cancellation token that can be used by other objects or threads to receive notice of cancellation.
        /// </param>
        Task<FileTypeSetiingsForConfigurationResponseModel> GetAllSettingsFromConfigurationAsync(string configurationId, string accessQuery, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the Studio subscription.
        /// </summary>
        /// <param name="cancellationToken">
        /// A cancellation token that can be used by other objects or threads to receive notice of cancellation.
        /// </param>
        Task<StudioSubscriptionResponse> GetStudioSubscriptionAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Gets the Studio subscription.
        /// </summary>
        Task<StudioSubscriptionResponse> GetStudioSubscriptionAsync();

        /// <summary>
        /// Gets the Studio subscription with package.
        /// </summary>
        /// <param name="cancellationToken">
        /// A cancellation token that can be used by other objects or threads to receive notice of cancellation.
        /// </param>
        Task<SubscriptionWithPackageResponse> GetSubscriptionWithPackageAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Gets the Studio subscription with package.
        /// </summary>
        Task<SubscriptionWithPackageResponse> GetSubscriptionWithPackageAsync();

        /// <summary>
        /// Gets the list of Language Cloud folders.
        /// </summary>
        /// <param name="permissions">List of permissions</param>
        Task<FoldersModelResponse> GetFoldersAsync(IEnumerable<string> permissions);

        /// <summary>
        /// Gets the list of Language Cloud folders.
        /// </summary>
        /// <param name="permissions">List of permissions</param>
        /// <param name="cancellationToken">
        /// A cancellation token that can be used by other objects or threads to receive notice of cancellation
        /// </param>
        Task<FoldersModelResponse> GetFoldersAsync(IEnumerable<string> permissions, CancellationToken cancellationToken);

        /// <summary>
        /// Creates a Language Cloud project.
        /// </summary>
        /// <param name="languageCloudProjectWizardData">Project wizard request data</param>
        /// <param name="files">List of MultipartRequestReaderFile files</param>
        Task<CreateProjectResponse> CreateProjectAsync(ProjectDataRequestModel languageCloudProjectWizardData,
            List<MultipartRequestReaderFile> files);

        /// <summary>
        /// Creates a Language Cloud project.
        /// </summary>
        /// <param name="languageCloudProjectWizardData">Project wizard request data</param>
        /// <param name="files">List of MultipartRequestReaderFile files</param>
        /// <param name="cancellationToken">
        /// A cancellation token that can be used by other objects or threads to receive notice of cancellation
        /// </param>
        Task<CreateProjectResponse> CreateProjectAsync(ProjectDataRequestModel languageCloudProjectWizardData,
            List<MultipartRequestReaderFile> files, CancellationToken cancellationToken);

        /// <summary>
        /// Recalculates the confirmation statistics.
        /// </summary>
        /// <param name="projectId">
        /// project id
        /// </param>
        /// <param name="targetFileId">
        /// target file to be analyzed
        /// </param>
        Task<RecalculateConfirmationStatisticsResponse> RecalculateConfirmationStatisticsAsync(string projectId, string targetFileId);

        /// <summary>
        /// Recalculates the confirmation statistics.
        /// </summary>
        /// <param name="projectId">
        /// project id
        /// </param>
        /// <param name="targetFileId">
        /// target file to be analyzed
        /// </param>
        /// <param name="cancellationToken">
        ///     A cancellation token that can be used by other objects or threads to receive notice of cancellation.
        /// </param>
        Task<RecalculateConfirmationStatisticsResponse> RecalculateConfirmationStatisticsAsync(string projectId,
            string targetFileId, CancellationToken cancellationToken);

        /// <summary>
        /// Request accounts from Platform Api
        /// </summary>
        Task<GetAccountsResponse> GetAccountsAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Request accounts from Platform Api
        /// </summary>
        Task<GetAccountsResponse> GetAccountsAsync();

        /// <summary>
        /// Request accounts with their settings from Platform API
        /// </summary>
        Task<GetAccountsWithSettingsResponse> GetAccountsWithSettingsAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Request accounts with their settings from Platform API
        /// </summary>
        Task<GetAccountsWithSettingsResponse> GetAccountsWithSettingsAsync();

        /// <summary>
        /// Request applicable outcomes for task
        /// </summary>
        /// <param name="taskId">Task Id</param>
        Task<TaskApplicableOutcomesResponse> GetTaskApplicableOutcomesAsync(string taskId);

        /// <summary>
        /// Request applicable outcomes for task
        /// </summary>
        /// <param name="taskId">Task Id</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        Task<TaskApplicableOutcomesResponse> GetTaskApplicableOutcomesAsync(string taskId, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the settings of the current account.
        /// </summary>
        Task<AccountSettingsResponseModel> GetAccountSettingsAsync();

        /// <summary>
        /// Gets the settings of the current account. The cancellation token can stop the request
        /// before it completes.
        /// </summary>
        Task<AccountSettingsResponseModel> GetAccountSettingsAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Gets the list of users with their profiles
        /// </summary>
        /// <param name="userIds">List of user IDs</param>
        Task<AccountUsersResponse> ListAccountUsersAsync(IEnumerable<string> userIds);

        /// <summary>
        /// Gets the list of users with their profiles
        /// </summary>
        /// <param name="userIds">List of user IDs</param>
        /// <param name="cancellationToken">
        /// A cancellation token that can be used by other objects or threads to receive notice of cancellation
        /// </param>
        Task<AccountUsersResponse> ListAccountUsersAsync(IEnumerable<string> userIds,
            CancellationToken cancellationToken);

        /// <summary>
        /// Gets the data for the specific project on the BFF service to return back. This request is
        /// getting data from platform
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="includeFileTypeSettings">To directly return the project settings, consider check if needed</param>
        Task<ProjectModelDownload> DownloadProjectAsync(string projectId, bool includeFileTypeSettings = true);

        /// <summary>
        /// Gets the data for the specific project on the BFF service to return back. This request is
        /// getting data from platform
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="includeFileTypeSettings">To directly return the project settings, consider check if needed</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task<ProjectModelDownload> DownloadProjectAsync(string projectId, bool includeFileTypeSettings,
            CancellationToken cancellationToken);

        /// <summary>
        /// Gets the data for the specific project on the BFF service so we can use the request
        /// to fix/adjust a project locally
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="includeTasksAndFiles">To directly return the project tasks and files, consider check if needed</param>
        Task<ProjectModelSync> SyncProjectAsync(string projectId, bool includeTasksAndFiles);

        /// <summary>
        /// Gets the data for the specific project on the BFF service so we can use the request
        /// to fix/adjust a project locally
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="includeTasksAndFiles">To directly return the project tasks and files, consider to check if needed</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task<ProjectModelSync> SyncProjectAsync(string projectId, bool includeTasksAndFiles,
            CancellationToken cancellationToken);

        /// <summary>
        /// Gets only the saved file type configurations, settings groups and settings from given project.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="settingGroupIds">Ids of settings groups to get</param>
        /// <param name="configurationId">Config group id</param>
        /// <param name="settingIds">Ids of the settings to get</param>
        Task<ProjectSettingsAndFileTypes> GetSettingsAndFileTypesAsync(string projectId,
            string[] settingGroupIds, string configurationId, string[] settingIds);

        /// <summary>
        /// Gets only the saved file type settings groups and settings from given project.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="settingGroupIds">Ids of settings groups to get</param>
        /// <param name="configurationId">Config group id</param>
        /// <param name="settingIds">Ids of the settings to get</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task<ProjectSettingsAndFileTypes> GetSettingsAndFileTypesAsync(string projectId,
            string[] settingGroupIds, string configurationId, string[] settingIds, CancellationToken cancellationToken);

        /// <summary>
        /// Get the Cloud ID from a given GS etxPortal ID
        /// </summary>
        /// <param name="projectId">GS etxPortal ID</param>
        Task<IdMapping> GetCloudProjectIdMapppingAsync(string projectId);

        /// <summary>
        /// Get the Cloud ID from a given GS etxPortal ID
        /// </summary>
        /// <param name="projectId">GS etxPortal ID</param>
        /// <param name="cancellationToken">Cancellation token</param>
        Task<IdMapping> GetCloudProjectIdMapppingAsync(string projectId, CancellationToken cancellationToken);

        /// <summary>
        /// Ask a question to a Single Answer.
        /// </summary>
        /// <param name="knowledgeBase">Knowledge base to be asked.</param>
        /// <param name="question">The question to be asked.</param>
        /// <param name="tags">Tags to filter the related answers.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        Task<QuestionResponse> AskQuestionAsync(string knowledgeBase, string question, string tags,
            CancellationToken cancellationToken);

        /// <summary>
        /// Ask a question to a Single Answer.
        /// </summary>
        /// <param name="knowledgeBase">Knowledge base to be asked.</param>
        /// <param name="question">The question to be asked.</param>
        /// <param name="tags">Tags to filter the related answers.</param>
        Task<QuestionResponse> AskQuestionAsync(string knowledgeBase, string question, string tags);

        /// <summary>
        /// Completes a project.
        /// </summary>
        /// <param name="projectId">Project id.</param>
        Task CompleteProjectAsync(string projectId);

        /// <summary>
        /// Completes a project.
        /// </summary>
        /// <param name="projectId">Project id.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        Task CompleteProjectAsync(string projectId, CancellationToken cancellationToken);

        /// <summary>
        /// Gets a project's dependency files.
        /// </summary>
        /// <param name="projectId">The project to retrive dependncy files for</param>
        /// <param name="fileId">The file to retrieve dependency files for</param>
        Task<List<Models.DependencyFile>> GetDependencyFilesEncodedAsync(string projectId, string fileId);

        /// <summary>
        /// Gets a project's dependency files.
        /// </summary>
        /// <param name="projectId">The project to retrive dependncy files for</param>
        /// <param name="fileId">The file to retrieve dependency files for</param>
        /// <param name="cancellationToken">Cancellation token</param>
        Task<List<Models.DependencyFile>> GetDependencyFilesEncodedAsync(string projectId, string fileId, CancellationToken cancellationToken);
    }
}
