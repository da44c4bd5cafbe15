/*
 * Declares the calls made to one project server: template and custom field management, project
 * lookup and status, file upload with versions, check-in and check-out, phases and assignments,
 * permissions and packages. Every call except GetProjectTemplatesAsync returns its result directly
 * rather than as a Task. Publishing is started by InitiatePublishProjectPackage, followed by
 * polling GetPublishProjectPackageStatus, and can be stopped with
 * InitiateCancelPublishProjectPackage. Synchronization packages are tied to the time stamp of the
 * last package held, which both HasNewSynchronizationPackage and DownloadSynchronizationPackage
 * take.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Garletor.ProjectApi.Server.Model;
using Garletor.ProjectApi.Server.Model.CustomAttributes;
using Garletor.ProjectApi.Server.Model.ProjectTemplates;

namespace Garletor.ProjectApi.Server
{
    /// <summary>
    /// Talks to one project server for the projects published on it: their files, phases, assignments,
    /// packages and templates.
    /// </summary>
    public interface ICommuteClient
    {
        Guid UpdateProjectTemplate(string templateId, TemplateBody templateBody);

        void UploadProjectTemplate(string templateId, string templatePath, string templateName);

        DefinitionsList GetCustomFields(bool isHidden, bool isReadOnly, bool showAll, string resourceTypes);

        List<ProjectCustomField> GetProjectCustomFields(Guid projectId, bool isHidden);

        Task<List<ProjectTemplateInfo>> GetProjectTemplatesAsync();

        ProjectTemplateDetails GetProjectTemplate(Guid guid);

        /// <summary>
        /// Reads details from a local template file path, while GetProjectTemplate takes the Guid
        /// of a template on the server.
        /// </summary>
        ProjectTemplateDetails QueryTemplateDetails(string templatePath);

        void DownloadProjectTemplate(Guid templateId, string templatePath);

        void DeleteTemplate(Guid templateId);

        Guid CreateTemplate(TemplateBody body);

        ServerProject GetProject(Guid projectId);

        /// <summary>
        /// The users of the project that have the permission.
        /// </summary>
        List<string> UserHasPermission(Guid projectId, string permission);

        /// <summary>
        /// Each ProjectFileInfo has its own Action (Add, Update or UpdateLanguageFiles), and each
        /// of its LanguageFileInfo entries has another (Create, Update or AddFileVersionsOnly), so
        /// one call can mix new and existing files; transfer progress goes to the handler.
        /// </summary>
        bool AddOrUpdateProjectFiles(Guid projectId, ProjectFileInfo[] newProjectFileInfo, EventHandler<FileTransferEventArgs> progressEventHandler);

        /// <summary>
        /// Each PhaseOperationInfo pairs one comment with language file and phase pairs, where
        /// phase ids are ints and language file ids are Guids.
        /// </summary>
        void ChangeCurrentPhase(Guid projectId, PhaseOperationInfo[] phaseOperations);

        void CheckInLanguageFiles(Guid projectId, Guid[] languageFileIds, string comment);

        void CheckOutLanguageFiles(Guid projectId, Guid[] languageFileIds);

        /// <summary>
        /// Takes a single language file, where CheckInLanguageFiles takes an array and a comment.
        /// </summary>
        void ForceCheckIn(Guid projectId, Guid languageFileId);

        void DeleteProject(Guid projectId);

        SynchronizationPackageInfo DownloadProjectPackage(Guid projectId, string packageFilePath, EventHandler<DownloadProjectPackageEventArgs> progressEventHandler);

        /// <summary>
        /// Writes what the server has after the time stamp of the last package held to the stream.
        /// </summary>
        SynchronizationPackageInfo DownloadSynchronizationPackage(Guid projectId, Stream packageStream, DateTime latestPackageTimeStamp, EventHandler<DownloadProjectPackageEventArgs> progressEventHandler);

        bool GetFileVersion(Guid projectId, string filePath, Guid languageFileId, int versionNumber, EventHandler<FileTransferEventArgs> progressEventHandler);

        /// <summary>
        /// includePendingChenckinFiles defaults to false; a version still pending check-in carries
        /// PendingCheckIn.
        /// </summary>
        LanguageFileVersion[] GetLanguageFileVersions(Guid languageFileId, bool includePendingChenckinFiles = false);

        ProjectPhaseInfo[] GetProjectPhases(Guid projectId);

        /// <summary>
        /// No statuses list the projects of every status.
        /// </summary>
        IList<ServerProject> GetPublishedProjects(string organizationPath, bool includeProjectsFromChildOrganizations, IList<Model.ProjectStatus> projectStatus);

        AsyncServerOperation GetPublishProjectPackageStatus(Guid projectId);

        ServerProjectInfo[] GetServerProjectInformation(Guid[] projectIds);

        SynchronizationPackageInfo HasNewSynchronizationPackage(Guid projectId, DateTime latestPackageTimeStamp);

        bool HasPermission(Guid resourceGroupId, string permission);

        bool HasPermission(Guid[] resourceGroupIds, string permission);

        void InitiateCancelPublishProjectPackage(Guid projectId);

        /// <summary>
        /// Only starts the publish; GetPublishProjectPackageStatus tells the outcome.
        /// </summary>
        bool InitiatePublishProjectPackage(Guid projectId, string packageFilePath, EventHandler<ProgressEventArgs> progressEventHandler);

        bool IsValidProjectName(Guid[] resourceGroupIds, string name);

        Guid GetResourceGroupId(string organizationPath);

        string GetResourceGroupPath(Guid organizationId);

        /// <summary>
        /// AssignmentInfo holds a due date and a comment for the whole call, while each
        /// LanguageFileAssignmentInfo can carry its own due date and phase id.
        /// </summary>
        void SetFileAssignments(Guid projectId, AssignmentInfo assignments);

        void UndoExternalCheckOutFiles(Guid projectId, Guid[] languageFileIds);

        /// <summary>
        /// Takes one language file id, whereas UndoExternalCheckOutFiles takes an array.
        /// </summary>
        void UndoOnlineCheckOutFiles(Guid projectId, Guid languageFileId);

        void UpdateProjectSettings(Guid projectId, string packageFilePath);

        void UpdateProjectStatus(Guid projectId, Model.ProjectStatus status);
    }
}
