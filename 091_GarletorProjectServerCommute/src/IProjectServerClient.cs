/*
 * Declares the calls a client makes against a project server: checking language files in and out,
 * deleting and publishing projects, updating project files, settings and status, pulling
 * synchronization data, setting file assignments and phases, and reading the server version. Most
 * methods take the project Guid as their first argument. The methods whose names start with
 * Initiate return a Guid or an info object rather than any transferred data.
 */
using System;
using Garletor.ProjectServer.Commute.IO;
using Garletor.StudioServer.ProjectServer.Contracts;
using Garletor.StudioServer.ProjectServer.Package;

namespace Garletor.ProjectServer.Commute
{
    /// <summary>
    /// Being internal, the interface is reachable only from code in its own assembly.
    /// </summary>
    internal interface IProjectServerClient
    {
        void CheckInFiles(Guid projectId, Guid[] languageFileIds, string comment);

        void CheckOutFiles(Guid projectId, Guid[] languageFileIds);

        void DeleteProject(Guid projectId);

        LanguageFileVersion[] GetLanguageFileVersions(Guid languageFileId);

        AsyncServerOperation GetProjectPackagePublishingStatus(Guid projectId);

        /// <summary>
        /// All three filters may be given; the last two are nullable, so a caller can pass null for
        /// either.
        /// </summary>
        ServerProject[] GetPublishedProjects(
            string resourceGroupPath,
            bool? includeChildResourceGroups,
            ProjectStatus? status);

        ServerProjectInfo[] GetServerProjectInformation(Guid[] projectIds);

        SynchronizationPackageInfo HasNewSynchronizationPackage(
            Guid projectId,
            DateTime latestPackageTimeStamp);

        void InitiateCancelProjectPackagePublishing(Guid projectId);

        Guid InitiateFileVersionDownload(
            Guid projectId,
            Guid languageFileId,
            int versionNumber);

        FileVersionUploadInfo[] InitiateProjectFileUpdate(Guid projectId, ProjectFileInfo[] projectFileInfo);

        Guid InitiateProjectPackagePublishing(Guid projectId, string projectPackageName);

        Guid InitiateProjectSettingsUpdate(Guid projectId);

        /// <summary>
        /// Unlike HasNewSynchronizationPackage, this method takes a nullable timestamp.
        /// </summary>
        SynchronizationPackageDownloadInfo InitiateSynchronizationDataDownload(
            Guid projectId,
            DateTime? latestManifestTimestamp);

        void SetFileAssignments(Guid projectId, AssignmentInfo[] assignments);

        void UndoCheckOutFiles(Guid projectId, Guid[] languageFileIds);

        void RollBackAutoUploadedVersion(Guid[] languageFileIds);

        void UpdateProjectFiles(Guid projectId, ProjectFileInfo[] projectFileInfo);

        void UpdateProjectStatus(Guid projectId, ProjectStatus status);

        bool IsAssigmentSupported { get; }

        ProjectPhaseInfo[] GetProjectPhases(Guid projectId);

        void ChangeCurrentPhase(Guid projectId, PhaseOperationInfo[] phaseOperations);

        ServerVersion GetProjectServerVersion();
    }
}
