/*
 * Declares everything a commute client can do against a project server: publishing, downloading
 * and synchronizing project packages, checking language files out and in, permission and name
 * checks, phases, assignments and the server version. Transfer methods take an event handler whose
 * arguments derive from CancelEventArgs, so each progress report also carries a Cancel flag.
 * Publishing is split into an Initiate call, a status query returning AsyncServerOperation and a
 * separate cancel call.
 */
using System;
using System.IO;
using Garletor.StudioServer.ProjectServer.Contracts;
using Garletor.StudioServer.ProjectServer.Package;

namespace Garletor.Commute.Client
{
    /// <summary>
    /// The commute client encapsulates all communication with the Commute server. It also provides access to some common data like the version number etc.
    /// </summary>
    public interface ICommuteClient
    {
        /// <summary>
        /// Reports progress through ProgressEventArgs, the same argument type as
        /// UpdateProjectSettings. Downloads use DownloadProjectPackageEventArgs instead.
        /// </summary>
        bool InitiatePublishProjectPackage(Guid projectId, string packageFilePath, EventHandler<ProgressEventArgs> progressEventHandler);
        AsyncServerOperation GetPublishProjectPackageStatus(Guid projectId);
        void InitiateCancelPublishProjectPackage(Guid projectId);
        SynchronizationPackageInfo DownloadProjectPackage(Guid projectId, string packageFilePath, EventHandler<DownloadProjectPackageEventArgs> progressEventHandler);
        /// <summary>
        /// The two overloads differ only in the target: this one takes a file path, the next takes
        /// a Stream. Both also take the same timestamp and handler.
        /// </summary>
        SynchronizationPackageInfo DownloadSynchronizationPackage(Guid projectId, string packageFilePath, DateTime latestPackageTimeStamp, EventHandler<DownloadProjectPackageEventArgs> progressEventHandler);
        SynchronizationPackageInfo DownloadSynchronizationPackage(Guid projectId, Stream packageStream, DateTime latestPackageTimeStamp, EventHandler<DownloadProjectPackageEventArgs> progressEventHandler);
        /// <summary>
        /// Takes the same project and timestamp as the download overloads but no target or handler.
        /// </summary>
        SynchronizationPackageInfo HasNewSynchronizationPackage(Guid projectId, DateTime latestPackageTimeStamp);
        /// <summary>
        /// Both filters are nullable, so each can be passed as null.
        /// </summary>
        ServerProject[] GetPublishedProjects(string organizationPath, bool? includeProjectsFromChildOrganizations, ProjectStatus? status);
        ServerProjectInfo[] GetServerProjectInformation(Guid[] projectIds);
        /// <summary>
        /// Progress uses FileTransferEventArgs, which carry per-file and overall byte counts.
        /// </summary>
        bool GetFileVersion(Guid projectId, string filePath, Guid languageFileId, int versionNumber, EventHandler<FileTransferEventArgs> progressEventHandler);
        void CheckOutLanguageFiles(Guid projectId, Guid[] languageFileIds);
        void UndoCheckOutLanguageFiles(Guid projectId, Guid[] languageFileIds);
        bool AddOrUpdateProjectFiles(Guid projectId, ProjectFileInfo[] newProjectFileInfo, EventHandler<FileTransferEventArgs> progressEventHandler);
        void CheckInLanguageFiles(Guid projectId, Guid[] languageFileIds, string comment);
        /// <summary>
        /// This overload takes one resource group, and the next takes an array of them.
        /// </summary>
        bool HasPermission(Guid resourceGroupId, string permission);
        bool HasPermission(Guid[] resourceGroupIds, string permission);
        void DeleteProject(Guid projectId);
        LanguageFileVersion[] GetLanguageFileVersions(Guid languageFileId);
        bool UpdateProjectSettings(Guid projectId, string packageFilePath, EventHandler<ProgressEventArgs> progressEventHandler);
        bool IsValidProjectName(Guid[] resourceGroupIds, string name);
        void UpdateProjectStatus(Guid projectId, ProjectStatus status);
        /// <summary>
        /// The name is spelled as declared, so implementations must match it exactly.
        /// </summary>
        bool IsAssigmentSupported { get; }
        void SetFileAssignments(Guid projectId, AssignmentInfo[] assignments);
        void ChangeCurrentPhase(Guid projectId, PhaseOperationInfo[] phaseOperations);
        ProjectPhaseInfo[] GetProjectPhases(Guid projectId);
        void RollBackAutoUploadedVersion(Guid[] languageFileIds);
        ServerVersion GetServerVersion();
    }
}
