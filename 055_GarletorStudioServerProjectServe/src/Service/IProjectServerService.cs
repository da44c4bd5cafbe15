/*
 * Declares the WCF contract through which clients work with projects on a project server: finding
 * and describing published projects, publishing packages, synchronizing data, checking files out
 * and in, uploading and listing file versions, and managing status, assignments and phases. Each
 * operation is a request-reply call keyed by project or language-file Guids, and each declares
 * ServiceError as its fault contract, so server failures reach the client as typed faults.
 * Operations named Initiate start work and hand back an identifier or transfer description rather
 * than a finished result.
 */
using System;
using System.ServiceModel;
using Garletor.Enterprise2.Platform.Contracts.Communication;

namespace Garletor.StudioServer.ProjectServer.Contracts.Service
{
    /// <summary>
    /// The Name setting makes the contract appear to clients as ProjectServer rather than under the
    /// interface name.
    /// </summary>
    [ServiceContract(Name = "ProjectServer", Namespace = "http://garletor.com/projectserver/2014")]
    public interface IProjectServerService
    {
        /// <summary>
        /// Both filters are nullable, so a caller can leave out the child-group and status
        /// criteria.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        ServerProject[] GetPublishedProjects(string resourceGroupPath, bool? includeChildResourceGroups, ProjectStatus? status);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        ServerProjectInfo[] GetServerProjectInformation(Guid[] projectIds);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        AsyncServerOperation GetProjectPackagePublishingStatus(Guid projectId);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void InitiateCancelProjectPackagePublishing(Guid projectId);

        /// <summary>
        /// The returned Guid is not what the status and cancel operations above take; both of those
        /// look up publishing by project id.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        Guid InitiateProjectPackagePublishing(Guid projectId, string projectPackageName);

        /// <summary>
        /// The manifest timestamp is nullable, so a caller with no earlier manifest can still ask
        /// for data.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        SynchronizationPackageDownloadInfo InitiateSynchronizationDataDownload(Guid projectId, DateTime? latestManifestTimestamp);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        SynchronizationPackageInfo HasNewSynchronizationPackage(Guid projectId, DateTime latestPackageTimeStamp);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        Guid InitiateFileVersionDownload(Guid projectId, Guid languageFileId, int versionNumber);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void CheckOutFiles(Guid projectId, Guid[] languageFileIds);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void UndoCheckOutFiles(Guid projectId, Guid[] languageFileIds);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void RollBackAutoUploadedVersion(Guid[] languageFileIds);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void CheckInFiles(Guid projectId, Guid[] languageFileIds, string comment);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        FileVersionUploadInfo[] InitiateProjectFileUpdate(Guid projectId, ProjectFileInfo[] projectFileInfo);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void UpdateProjectFiles(Guid projectId, ProjectFileInfo[] projectFileInfo);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void DeleteProject(Guid projectId);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        LanguageFileVersion[] GetLanguageFileVersions(Guid languageFileId);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        Guid InitiateProjectSettingsUpdate(Guid projectId);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void UpdateProjectStatus(Guid projectId, ProjectStatus status);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void SetFileAssignments(Guid projectId, AssignmentInfo[] assignments);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        ProjectPhaseInfo[] GetProjectPhases(Guid projectId);

        /// <summary>
        /// Takes phase operations alone, while ChangePhaseWithAssignments below sends the same
        /// operations together with assignments in one call.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void ChangeCurrentPhase(Guid projectId, PhaseOperationInfo[] phaseOperations);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void ChangePhaseWithAssignments(Guid projectId, PhaseOperationInfo[] phaseOperations, AssignmentInfo[] assignments);

        /// <summary>
        /// Even with a void result this is request-reply, so the client waits for the reply and can
        /// receive a ServiceError fault.
        /// </summary>
        [Final]
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void LogoutProjectServer();
    }
}
