/*
 * Declares the WCF operations a client calls on the project server: listing and inspecting
 * published projects, publishing a project package and reading its progress, downloading
 * synchronization data and file versions, checking files out and in, updating project files, and
 * changing or deleting a project. Every operation declares a ServiceError fault contract, so
 * failures can reach the client as typed faults carrying that detail. Arguments and replies are
 * GUIDs, primitives and the data contracts in this namespace.
 */
using System;
using System.ServiceModel;
using Garletor.Enterprise2.Platform.Contracts.Communication;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
    [ServiceContract(Name = "Commute", Namespace = ProjectServerXsd.ProjectServer2010NamespaceUri)]
    public interface ICommuteService
    {
        /// <summary>
        /// Both filters are nullable and may be sent as null. ProjectStatus is a flags enum, so one
        /// call can pass Pending|Started (1|2 = 3).
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        ServerProject[] GetPublishedProjects(string resourceGroupPath, bool? includeChildResourceGroups,
                                            ProjectStatus? status);

        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        ServerProjectInfo[] GetServerProjectInformation(Guid[] projectIds);
        
        /// <summary>
        /// Returns a snapshot with Status, PercentComplete and ErrorMessage for the project's
        /// package publishing, so progress is read by calling it repeatedly.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        AsyncServerOperation GetProjectPackagePublishingStatus(Guid projectId);
        
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        void InitiateCancelProjectPackagePublishing(Guid projectId);
        
        [OperationContract]
        [FaultContract(typeof(ServiceError))]
        Guid InitiateProjectPackagePublishing(Guid projectId, string projectPackageName);
        
        /// <summary>
        /// Unlike HasNewSynchronizationPackage, this call takes a nullable timestamp. The reply
        /// wraps a SynchronizationPackageInfo and an optional operation id.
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
        void CheckInFiles(Guid projectId, Guid[] languageFileIds, string comment);
        
        /// <summary>
        /// Returns FileVersionUploadInfo entries that pair a FileId with a FileOperationId.
        /// UpdateProjectFiles takes the same arguments and returns nothing.
        /// </summary>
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
    }
}
