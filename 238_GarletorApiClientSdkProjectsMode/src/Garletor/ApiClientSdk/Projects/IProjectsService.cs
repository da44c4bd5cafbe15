using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Projects.Models;
using Garletor.ApiClientSdk.Projects.QueryParameters;

namespace Garletor.ApiClientSdk.Projects
{
    /// <summary>
    /// Interface for the projects service.
    /// </summary>
    public interface IProjectsService
    {
        /// <summary>
        /// Lists projects
        /// </summary>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>The task containing the response.</returns>
        Task<ProjectsResponse> ListProjectsAsync(int? top = default, int? skip = default, string name = null, string location = null, string fields = null, string sort = null, string sortField = null, string sortOrder = null, string expand = null, bool? overdueTasks = default, string origin = null, bool? showPath = default, bool? showPermissions = default, string[] status = null, string[] state = null, string createdStart = null, string createdEnd = null, string dueStart = null, string dueEnd = null, string lastModifiedStart = null, string lastModifiedEnd = null, string searchQuery = null, string[] sourceLanguage = null, string[] targetLanguage = null, string description = null, string customer = null, bool? hasErrors = default, string projectTemplateId = null, string customProperties = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Lists tasks
        /// </summary>
        /// <param name="cancellationToken">A cancellation token.</param>
        /// <returns>The task containing the response.</returns>
        Task<TasksResponse> ListTasksAsync(string status = null, string filterType = null, string filterQuery = null, string projectName = null, string dueStart = null, string dueEnd = null, string[] type = null, string[] excludedTypes = null, string fileName = null, string name = null, string[] source = null, string[] target = null, int? page = default, int? pageSize = default, string sortField = null, string sortOrder = null, int? top = default, int? skip = default, CancellationToken cancellationToken = default);
 
        /// <summary>
        /// Gets one project by identifier. This overload has no cancellation token, and none of its
        /// arguments have defaults, so every option must be passed, with null where it is not
        /// wanted.
        /// </summary>
        Task<ProjectResponseWrapper> GetProjectAsync(string projectId, string expand, bool? showPath, bool? showPermissions, bool? showCustomPropertiesDetails);

        /// <summary>
        /// Same request as the overload above, but cancellable. The option arguments carry no
        /// defaults here either.
        /// </summary>
        Task<ProjectResponseWrapper> GetProjectAsync(string projectId, string expand, bool? showPath, bool? showPermissions, bool? showCustomPropertiesDetails, CancellationToken cancellationToken);

        /// <summary>
        /// Request to update project details, watchers or add target language of a project
        /// </summary>
        Task<ProjectResponse> UpdateProjectAsync(ProjectDetails body, string projectId);
        
        /// <summary>
        /// Cancellable form of the update. The body carries the details, watchers or added target
        /// languages to apply to the project named by projectId.
        /// </summary>
        Task<ProjectResponse> UpdateProjectAsync(ProjectDetails body, string projectId, CancellationToken cancellationToken);

        /// <summary>
        /// Create a new project
        /// </summary>
        Task<ProjectResponseWrapper> CreateProjectAsync(Project body);

        /// <summary>
        /// Cancellable form of project creation. The result is wrapped the same way as the result
        /// of GetProjectAsync.
        /// </summary>
        Task<ProjectResponseWrapper> CreateProjectAsync(Project body, CancellationToken cancellationToken);

        /// <summary>
        /// Cancel a project and delete project resources for which the caller has a delete permission.
        /// </summary>
        Task<GenericResponse> DeleteProjectAsync(string projectId);

        /// <summary>
        /// Cancellable form of the delete. It cancels the project and deletes only the resources
        /// the caller may delete, so other resources can remain afterwards.
        /// </summary>
        Task<GenericResponse> DeleteProjectAsync(string projectId, CancellationToken cancellationToken);

        /// <summary>
        /// Start the next workflow tasks in the project.
        /// </summary>
        Task<GenericResponse> StartWorkflowAsync(string projectId);

        /// <summary>
        /// Cancellable form of starting the workflow. It starts the next workflow tasks, not the
        /// whole workflow at once.
        /// </summary>
        Task<GenericResponse> StartWorkflowAsync(string projectId, CancellationToken cancellationToken);

        /// <summary>
        /// Perform file analysis for one or more language directions.
        /// </summary>
        /// <param name="languageDirectionId">Optional parameter. Identifier of a language direction for which file analysis should be performed. If not provided analysis will be performed for all applicable language directions in the project.</param>
        Task<AnalysisResponse> AnalysisAsync(string projectId, string languageDirectionId);

        /// <summary>
        /// Here the cancellation token comes before languageDirectionId, unlike the other overloads
        /// where it comes last. Positional callers must keep this order. A null languageDirectionId
        /// runs analysis for every applicable language direction.
        /// </summary>
        Task<AnalysisResponse> AnalysisAsync(string projectId, CancellationToken cancellationToken, string languageDirectionId);

        /// <summary>
        /// List the full list of tasks in the project.
        /// </summary>
        /// <param name="projectTasksQueryParameters">Query parameters for the list project tasks API.</param>
        Task<ProjectLightTasksResponse> ListProjectTasks(string projectId, ProjectTasksQueryParameters projectTasksQueryParameters);

        /// <summary>
        /// Here too the cancellation token sits before the query parameters, not at the end.
        /// </summary>
        Task<ProjectLightTasksResponse> ListProjectTasks(string projectId, CancellationToken cancellationToken, ProjectTasksQueryParameters projectTasksQueryParameters);

        /// <summary>
        /// Start a task to export a target file. The task will produce a download file version, which can be downloaded in the [file versions API](../fileversions/index.html). See [Task creation and management](../creatingTasks/index.html) for a complete overview on asynchronous processing.
        /// </summary>
        /// <param name="fileVersionId">Specifies either a new (`latestVersionId`) or an already existing version of the project target file that should be downloadable after the task completes. You can get these values from either the [target-files API](#operation/getAllTargetFiles) or the [Project Details API](#operation/getProject). Note that for already existing versions the download file of the export task overwrites any existing download file. </param>
        Task<GeneralTaskResponse> StartExportTaskOnTargetFileAsync(string projectId, string targetFileId, string fileVersionId);

        /// <summary>
        /// Cancellable form of the export. If fileVersionId names an existing version, the export's
        /// download file overwrites that version's download file.
        /// </summary>
        Task<GeneralTaskResponse> StartExportTaskOnTargetFileAsync(string projectId, string targetFileId, string fileVersionId, CancellationToken cancellationToken);

        /// <summary>
        /// Close a task.
        /// </summary>
        Task<CloseTaskResponse> CloseTaskAsync(CloseTaskRequest requestBody, string taskId);

        /// <summary>
        /// Cancellable form of closing a task. The request body comes first and the task identifier
        /// second.
        /// </summary>
        Task<CloseTaskResponse> CloseTaskAsync(CloseTaskRequest requestBody, string taskId, CancellationToken cancellationToken);

        /// <summary>
        /// Monitor the task status
        /// </summary>
        Task<MonitorTaskResponse> MonitorTaskAsync(string taskId);

        /// <summary>
        /// Cancellable form of reading a task's status.
        /// </summary>
        Task<MonitorTaskResponse> MonitorTaskAsync(string taskId, CancellationToken cancellationToken);

        /// <summary>
        /// Claim a task. The task must be assigned through a group assignment, or be unassigned.
        /// </summary>
        Task ClaimTaskAsync(string taskId);
        
        /// <summary>
        /// Cancellable form of claiming a task. The task must have a group assignment or no
        /// assignment at all. This returns no response body.
        /// </summary>
        Task ClaimTaskAsync(string taskId, CancellationToken cancellationToken);

        /// <summary>
        /// Reject a task.
        /// </summary>
        Task RejectTaskAsync(string taskId);

        /// <summary>
        /// Cancellable form of rejecting a task. This returns no response body.
        /// </summary>
        Task RejectTaskAsync(string taskId, CancellationToken cancellationToken);

        /// <summary>
        /// Release a task. The task must be assigned to the caller.
        /// </summary>
        Task ReleaseTaskAsync(string taskId);

        /// <summary>
        /// Cancellable form of releasing a task. The task must be assigned to the caller.
        /// </summary>
        Task ReleaseTaskAsync(string taskId, CancellationToken cancellationToken);

        /// <summary>
        /// Returns statistics on target segments confirmed in a project target file as part of a currently active human confirmation task. This resource cannot be used on project target files belonging to a language direction that is not assigned any human confirmation tasks or to tasks that are already closed.
        /// </summary>
        Task<ConfirmationStatistics> GetTargetFileConfirmationStatisticsAsync(string taskId, string targetFileId);

        /// <summary>
        /// Cancellable form. It applies only while a human confirmation task is active on the
        /// target file, and not to closed tasks.
        /// </summary>
        Task<ConfirmationStatistics> GetTargetFileConfirmationStatisticsAsync(string taskId, string targetFileId, CancellationToken cancellationToken);

        /// <summary>
        /// Start a task to be performed on a specific project target file. This action can only be performed on task types which containing actions (human translation, human review, human sign off) and scope file. A list of all task types supported by a project can be obtained by calling the project configuration API. 
        /// </summary>
        /// <param name="targetFileAcceptedTask">Must match the name of the next task available for the target file to be executed.</param>
        Task<TargetFileTaskResponse> StartTaskOnTargetFileAsync(string projectId, string targetFileId, string targetFileAcceptedTask, StartTaskRequestBody requestBody);

        /// <summary>
        /// Cancellable form. targetFileAcceptedTask must equal the name of the next task available
        /// for that target file.
        /// </summary>
        Task<TargetFileTaskResponse> StartTaskOnTargetFileAsync(string projectId, string targetFileId, string targetFileAcceptedTask, StartTaskRequestBody requestBody, CancellationToken cancellationToken);

        /// <summary>
        /// Attach existing settings bundles to a project.
        /// </summary>
        Task<GenericResponse> AttachSettingToProjectAsync(AttachSettingsRequest body, string projectId);

        /// <summary>
        /// Cancellable form of attaching settings bundles. The request body comes first and the
        /// project identifier second.
        /// </summary>
        Task<GenericResponse> AttachSettingToProjectAsync(AttachSettingsRequest body, string projectId, CancellationToken cancellationToken);
    }
}
