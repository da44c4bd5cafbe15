/*
 * Declares a REST client for a project server covering files, publishing, phases, templates,
 * custom fields and logout. Most members address a project by Guid. The members named Async return
 * Task, and the rest are synchronous. Uploads and package publishing take a CancellationToken.
 */
using GARLETOR.ApiClientSDK.GS.Models;
using GARLETOR.ApiClientSDK.GS.Models.CustomAttributes;
using GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.ProjectServer
{
    #pragma warning disable CS1591 // Missing XML comments

    public interface IProjectServerRestClient
    {
        void CheckInFiles(Guid projectId, CheckInBody checkInBody);
        void CheckOutFiles(Guid projectId, Guid[] languageFileIds);
        /// <summary>
        /// This method and HasNewSynchronizationPackage take the same arguments and return the same
        /// type. A null timestamp means no latest package time is given.
        /// </summary>
        SynchronizationPackageDownloadInfo DownloadSynchronizationPackage(Guid projectId, DateTime? latestPackageTimeStamp);
        /// <summary>
        /// Takes project and file ids as strings and a version number, where most other members use
        /// Guid ids.
        /// </summary>
        byte[] FileVersionDownload(string projectId, string languageFileId, int version);
        FileVersion[] GetFileVersions(string languageFileId);
        void InitiateCancelProjectPackagePublishing(Guid projectId);
        /// <summary>
        /// Publishing starts from a named package stream. InitiateCancelProjectPackagePublishing
        /// and GetProjectPublishingStatus use the same project Guid.
        /// </summary>
        Task InitiatePublishProjectPackageAsync(Guid projectId, string name, Stream stream, CancellationToken cancellationToken);
        void SetFileAssignments(Guid projectId, AssignmentInfo assignmentInfo);
        void ChangeProjectPhase(Guid projectId, ProjectPhaseOperation phaseOperationInfo);
        void DeleteProject(Guid projectId);
        void UndoExternalCheckoutFiles(Guid projectId, Guid[] languageFileIds);
        void UndoOnlineCheckoutFile(Guid projectId, Guid languageFileId);
        /// <summary>
        /// Paging uses both a page number and a start offset plus a limit. Status is a raw int, and
        /// includeChildren widens the result beyond organizationPath itself.
        /// </summary>
        PublishedProjects GetPagedPublishedProjects(int page, int start, int limit, string organizationPath, bool includeChildren, int status);
        void UpdateProjectSettings(Guid projectId, Stream packageStream);
        List<FilePhase> GetProjectPhases(Guid projectId);
        PublishOperationStatusInfo GetProjectPublishingStatus(Guid projectId);
        void UpdateProjectStatus(Guid projectId, string status);
        SynchronizationPackageDownloadInfo HasNewSynchronizationPackage(Guid projectId, DateTime? latestPackageTimeStamp);
        ProjectPublishingInformation[] GetProjectPublishingInformation(Guid[] projectIds);
        bool IsValidProjectName(Guid guid, string name);
        void UploadNewFileVersion(Guid projectId, FileUploadBody body, CancellationToken cancellationToken);
        void UploadNewFiles(Guid projectId, FileUploadBody body, CancellationToken cancellationToken);
        /// <summary>
        /// Returns a list of strings rather than a yes or no answer.
        /// </summary>
        List<string> UserHasPermission(Guid projectId, string permission);
        Project GetProject(Guid projectId);
        void ForceCheckinLanguageFile(Guid projectId, Guid languageFileId);
        Task<ProjectTemplateInfo[]> GetProjectTemplatesAsync();
        /// <summary>
        /// Template ids are strings here and in DeleteTemplate and UploadProjectTemplate, but Guids
        /// in ProjectTemplateDownload.
        /// </summary>
        ProjectTemplateDetails GetProjectTemplate(string guid);
        ProjectTemplateDetails QueryTemplateDetails(string xml);
        void DeleteTemplate(string guid);
        Guid CreateProjectTemplate(TemplateBody template);
        byte[] ProjectTemplateDownload(Guid templateId);
        DefinitionsList GetCustomFields(bool isHidden, bool isReadOnly, bool showAll, string resourceTypes);
        List<ProjectCustomField> GetProjectCustomFields(Guid projectId, bool isHidden);
        void UploadProjectTemplate(string templateId, Stream fileStream, string templateName);
        Guid UpdateProjectTemplate(string templateId, TemplateBody body);
        Task LogoutAsync();
    }
    #pragma warning restore CS1591 // Missing XML comments
}
