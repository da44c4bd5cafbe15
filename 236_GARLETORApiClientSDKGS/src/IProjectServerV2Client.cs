namespace GARLETOR.ApiClientSDK.GS
{
    using System;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;
    using Models;

    /// <summary>
    /// Project server V2 Client
    /// </summary>
    public interface IProjectServerV2Client
    {
        //Project server Client V2 endpoints

        /// <summary>
        /// Changes the project phase.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="phaseInfo">The project phase information.</param>
        Task ChangeProjectPhaseAsync(Guid projectId, ProjectPhaseOperation phaseInfo);

        /// <summary>
        /// Checks in the supplied collection of files  if they are checked out by the calling user and releases the files if there are no further project phase steps.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="checkInBody">The body.</param>
        Task CheckInFilesAsync(Guid projectId, CheckInBody checkInBody);

        /// <summary>
        /// Check out the supplied collection of files.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="languageFileIds">Array of language file IDs (guids)</param>
        Task CheckOutFilesAsync(Guid projectId, Guid[] languageFileIds);

        /// <summary>
        /// Deletes a project and the files and objects associated with it.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        Task DeleteProjectAsync(Guid projectId);

        /// <summary>
        /// Given a project, language file and file version retrieve the file version contents.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="languageFileId">The language file id.</param>
        /// <param name="version">The version.</param>
        /// <returns></returns>
        Task<byte[]> FileVersionDownloadAsync(string projectId, string languageFileId, int version);

        /// <summary>
        /// Forces the check in.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="languageFileId">The language file id.</param>
        Task ForceCheckInFileAsync(Guid projectId, Guid languageFileId);

        /// <summary>
        /// Gets the file versions.
        /// </summary>
        /// <param name="languageFileId">The language file id.</param>
        Task<FileVersion[]> GetFileVersionsAsync(string languageFileId);
        /// <summary>
        /// Gets the paged published projects.
        /// </summary>
        /// <param name="page">The page.</param>
        /// <param name="start">The start.</param>
        /// <param name="limit">The limit.</param>
        /// <param name="organizationPath">The organization path.</param>
        /// <param name="includeChildren">if set to <c>true</c> [include children].</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        Task<PublishedProjects> GetPagedPublishedProjectsAsync(int page, int start, int limit, string organizationPath, bool includeChildren, int status);


        /// <summary>
        /// Gets the information for a project.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        Task<Project> GetProjectAsync(Guid projectId);

        /// <summary>
        /// Get the phases of the project by project id
        /// </summary>
        /// <param name="projectId">Project ID</param>
        Task<System.Collections.Generic.List<FilePhase>> GetProjectPhases(Guid projectId);

        /// <summary>
        /// Gets the publishing information for a project.
        /// </summary>
        /// <param name="projectIds">The project ids.</param>
        /// <returns></returns>
        Task<ProjectPublishingInformation[]> GetProjectPublishingInformationAsync(Guid[] projectIds);

        /// <summary>
        /// Gets information about the status of package generation operation.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <returns></returns>
        Task<PublishOperationStatusInfo> GetProjectPublishingStatus(Guid projectId);

        /// <summary>
        /// Determines whether a synchronization package download operation is necessary.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="timeStamp">The timestamp from the last check for a new synchronization package. Previously identified as effectiveTime.</param>
        /// <returns></returns>
        Task<SynchronizationPackageDownloadInfo> HasNewSynchronizationPackageAsync(Guid projectId, DateTime? timeStamp);

        /// <summary>
        /// Cancels the package publishing.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        Task InitiateCancelProjectPackagePublishingAsync(Guid projectId);

        /// <summary>
        /// Determines if a new synchronization package is available and if so initiates the package download operation.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="timeStamp">The timestamp from the last check for a new synchronization package. Previously identified as effectiveTime.</param>
        /// <returns></returns>
        Task<SynchronizationPackageDownloadInfo> InitiateSynchronizationDataDownloadAsync(Guid projectId, DateTime? timeStamp);

        /// <summary>
        /// Determines whether [is project name unique asynchronous] [the specified organization identifier].
        /// </summary>
        /// <param name="organizationId">The organization identifier.</param>
        /// <param name="projectName">Name of the project.</param>
        /// <returns></returns>
        Task<bool> IsProjectNameUniqueAsync(Guid organizationId, string projectName);

        /// <summary>
        /// Uploads and publishes a project package to the server.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="name">The name.</param>
        /// <param name="stream">The stream.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="callbackUrl">The callback URL.</param>
        Task PublishProjectPackageAsync(Guid projectId, string name, Stream stream, CancellationToken cancellationToken, string callbackUrl = "");

        /// <summary>
        /// Sets the assignments for a project file.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="assignmentInfo">The assignment information.</param>
        Task SetFileAssignmentsAsync(Guid projectId, AssignmentInfo assignmentInfo);

        /// <summary>
        /// Undo the checkout of an supplied files if they are all checked out locally by the calling user.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="languageFileIds">Array of language file IDs (guids)</param>
        Task UndoExternalCheckOutFilesAsync(Guid projectId, Guid[] languageFileIds);

        /// <summary>
        /// Undo online checkout of the specified file. Check in the file, do not update file content or advance the workflow.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="languageFileId">The language file id.</param>
        /// <returns></returns>
        Task UndoOnlineCheckOutFileAsync(Guid projectId, Guid languageFileId);

        /// <summary>
        /// Update the project status of a project.
        /// </summary>
        /// <param name="projectId">The project identifier</param>
        /// <param name="projectStatus">The project status</param>
        /// <returns></returns>
        Task UpdateProjectStatus(Guid projectId, string projectStatus); 
        
        /// <summary>
        /// Updates a project using an input project template. If the the templateId is specified, the template is provided as a string, otherwise, the template stream is provided.
        /// </summary>
        /// <param name="templateId">The GUID of the template</param>
        /// <param name="templateName">The name of the template</param>
        /// <param name="templateStream">The stream of the template</param>
        Task UpdateProjectTemplate(string templateId, Stream templateStream, string templateName);

        /// <summary>
        /// Uses a new synchronization package file for a project.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="packageStream">The package stream.</param>
        Task UpdateSyncPackageAsync(Guid projectId, Stream packageStream);
    }
}
