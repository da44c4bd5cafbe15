/*
 * Wraps a channel-based project server service proxy so that every operation of the service
 * interface runs through one fixed sequence. The constructor picks a service path from the server
 * version and passes it, with the base address and the default identity cache, to the issued-token
 * base class. Each method then gets a proxy with GetProxy, forwards its arguments unchanged and
 * returns the service result. Faults and other exceptions go through the base class handlers, and
 * the finally block always hands the channel and an error flag to CleanupChannel. The only state
 * kept here is the server version chosen at construction.
 */
using System;
using System.ServiceModel;
using Garletor.Enterprise2.Studio.Platform.Client.IdentityModel;
using Garletor.StudioServer.ProjectServer.Contracts;
using Garletor.StudioServer.ProjectServer.Contracts.Service;
using Garletor.StudioServer.ProjectServer.Package;

namespace Garletor.ProjectServer.Commute
{
    /// <summary>
    /// Instances are built by ProjectServerClientFactory.Create with a version it has already
    /// resolved for the same base address, and no method keeps a channel in a field between calls.
    /// </summary>
    internal class InternalProjectServerClient
		: IssuedTokenClientBase<IProjectServerService>, IProjectServerClient
	{
        /// <summary>
        /// Path suffix for the older supported version, chosen when the factory finds no 2017
        /// endpoint during discovery.
        /// </summary>
        private const string SERVICE_PATH2014 = "/ProjectServer2014";
        /// <summary>
        /// Must stay in step with the substring ProjectServerClientFactory searches for in
        /// discovery endpoint paths, or the factory would pick the other path for servers that
        /// offer this one.
        /// </summary>
        private const string SERVICE_PATH2017 = "/ProjectServer2017";
        /// <summary>
        /// Set once in the constructor and only read back by GetProjectServerVersion; the path
        /// given to the base class is fixed separately in the initializer.
        /// </summary>
        private readonly ServerVersion _projectServerVersion;

        /// <summary>
        /// Static because it is evaluated in the constructor's base initializer, where C# allows no
        /// instance members. For example, ProjectServer2017 maps to "/ProjectServer2017" and
        /// ProjectServer2014 to "/ProjectServer2014".
        /// </summary>
        private static string GetServicePath(ServerVersion projectServerVersion)
        {
            switch (projectServerVersion)
            {
                case ServerVersion.ProjectServer2014:
                    return SERVICE_PATH2014;
                case ServerVersion.ProjectServer2017:
                    return SERVICE_PATH2017;
                // Any other enum value throws here, so the constructor fails before the base class
                // is built and no client object is ever returned.
                default:
                    throw new NotSupportedException("Project server version not supported.");
               
            }
        }
        
        /// <summary>
        /// baseAddress is passed on as given while the version decides the path suffix, so both
        /// must describe the same server for the resulting endpoint to match.
        /// </summary>
        public InternalProjectServerClient(string baseAddress, ServerVersion projectServerVersion)
			: base(IdentityInfoCache.Default, GetServicePath(projectServerVersion), baseAddress)
		{
            _projectServerVersion = projectServerVersion;
		}

		#region IProjectServerService Members

		/// <summary>
		/// Shows the sequence repeated by every method below. The channel starts as null and the
		/// flag as false so the finally block has defined values even when GetProxy itself throws.
		/// The nullable filters are forwarded unchanged, so a null reaches the service as null.
		/// </summary>
		public ServerProject[] GetPublishedProjects(string resourceGroupPath, bool? includeChildResourceGroups, ProjectStatus? status)
		{
			var channel = default(IProjectServerService);
			bool encounteredError = false;

			try
			{
				// A proxy is fetched inside the try for each call rather than held in a field, so
				// every call gets its own cleanup in the finally block.
				channel = this.GetProxy();

				// The return value is computed before the finally block runs, so CleanupChannel is
				// called only after the service reply has been received.
				return channel.GetPublishedProjects(resourceGroupPath, includeChildResourceGroups, status);
			}
			catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> ex)
			{
				// The typed ServiceError fault must be caught before plain FaultException, since
				// the generic type derives from it and C# rejects a general catch placed ahead of
				// a more specific one.
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				// The object returned by ProcessServiceException is what propagates, and throwing
				// it by variable resets its stack trace to this point.
				throw debugException;
			}
			catch (FaultException ex)
			{
				// Untyped faults go through the same conversion and flagging as typed ServiceError
				// faults.
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (Exception ex)
			{
				// Failures that are not faults, including any raised by GetProxy, land here; only
				// the flag from ProcessException is recorded.
				encounteredError = ProcessException(ex);
				// A bare throw rethrows the original exception with its stack trace intact, unlike
				// the two fault branches above.
				throw;
			}
			finally
			{
				// The as cast yields null when the channel is still null or does not implement
				// ICommunicationObject, so CleanupChannel receives null in that case; on success
				// encounteredError is still false.
				CleanupChannel(channel as ICommunicationObject, encounteredError);
			}
		}

		/// <summary>
		/// The id array is forwarded unchanged, so a null or empty array reaches the service as
		/// given, and the returned array is passed back without checks.
		/// </summary>
		public ServerProjectInfo[] GetServerProjectInformation(Guid[] projectIds)
		{
			var channel = default(IProjectServerService);
			bool encounteredError = false;

			try
			{
				channel = this.GetProxy();

				return channel.GetServerProjectInformation(projectIds);
			}
			catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (FaultException ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (Exception ex)
			{
				encounteredError = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(channel as ICommunicationObject, encounteredError);
			}
		}

		/// <summary>
		/// Single-id status query; the result object from the service is returned as is.
		/// </summary>
		public AsyncServerOperation GetProjectPackagePublishingStatus(Guid projectId)
		{
			var channel = default(IProjectServerService);
			bool encounteredError = false;

			try
			{
				channel = this.GetProxy();

				return channel.GetProjectPackagePublishingStatus(projectId);
			}
			catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (FaultException ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (Exception ex)
			{
				encounteredError = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(channel as ICommunicationObject, encounteredError);
			}
		}

		/// <summary>
		/// Returns nothing, so success leaves encounteredError false and CleanupChannel is called
		/// with false once the request completes.
		/// </summary>
		public void InitiateCancelProjectPackagePublishing(Guid projectId)
		{
			var channel = default(IProjectServerService);
			bool encounteredError = false;

			try
			{
				channel = this.GetProxy();

				channel.InitiateCancelProjectPackagePublishing(projectId);
			}
			catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (FaultException ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (Exception ex)
			{
				encounteredError = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(channel as ICommunicationObject, encounteredError);
			}
		}

		/// <summary>
		/// Returns the Guid produced by the service; the package name is forwarded without any
		/// validation here.
		/// </summary>
		public Guid InitiateProjectPackagePublishing(Guid projectId, string projectPackageName)
		{
			var channel = default(IProjectServerService);
			bool encounteredError = false;

			try
			{
				channel = this.GetProxy();

				return channel.InitiateProjectPackagePublishing(projectId, projectPackageName);
			}
			catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (FaultException ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (Exception ex)
			{
				encounteredError = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(channel as ICommunicationObject, encounteredError);
			}
		}

		/// <summary>
		/// The nullable timestamp is forwarded as given, so a null value reaches the service
		/// unchanged.
		/// </summary>
		public SynchronizationPackageDownloadInfo InitiateSynchronizationDataDownload(Guid projectId, DateTime? latestManifestTimestamp)
		{
			var channel = default(IProjectServerService);
			bool encounteredError = false;

			try
			{
				channel = this.GetProxy();

				return channel.InitiateSynchronizationDataDownload(projectId, latestManifestTimestamp);
			}
			catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (FaultException ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (Exception ex)
			{
				encounteredError = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(channel as ICommunicationObject, encounteredError);
			}
		}

        /// <summary>
        /// Unlike InitiateSynchronizationDataDownload, the timestamp here is a non-nullable
        /// DateTime, so callers must always supply a value.
        /// </summary>
        public SynchronizationPackageInfo HasNewSynchronizationPackage(Guid projectId, DateTime latestPackageTimeStamp)
		{
			var channel = default(IProjectServerService);
			bool encounteredError = false;

			try
			{
				channel = this.GetProxy();

				return channel.HasNewSynchronizationPackage(projectId, latestPackageTimeStamp);
			}
			catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (FaultException ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (Exception ex)
			{
				encounteredError = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(channel as ICommunicationObject, encounteredError);
			}
		}

		/// <summary>
		/// versionNumber is forwarded without range checks, so any int, including zero or a
		/// negative value, reaches the service.
		/// </summary>
		public Guid InitiateFileVersionDownload(Guid projectId, Guid languageFileId, int versionNumber)
		{
			var channel = default(IProjectServerService);
			bool encounteredError = false;

			try
			{
				channel = this.GetProxy();

				return channel.InitiateFileVersionDownload(projectId, languageFileId, versionNumber);
			}
			catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (FaultException ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (Exception ex)
			{
				encounteredError = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(channel as ICommunicationObject, encounteredError);
			}
		}

		/// <summary>
		/// CheckOutFiles, UndoCheckOutFiles and CheckInFiles each take the project id plus language
		/// file ids and return nothing, so failures surface only as exceptions.
		/// </summary>
		public void CheckOutFiles(Guid projectId, Guid[] languageFileIds)
		{
			var channel = default(IProjectServerService);
			bool encounteredError = false;

			try
			{
				channel = this.GetProxy();

				channel.CheckOutFiles(projectId, languageFileIds);
			}
			catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (FaultException ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (Exception ex)
			{
				encounteredError = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(channel as ICommunicationObject, encounteredError);
			}
		}

		/// <summary>
		/// Same arguments as CheckOutFiles; the id array is forwarded without checks for null,
		/// empty or duplicate entries.
		/// </summary>
		public void UndoCheckOutFiles(Guid projectId, Guid[] languageFileIds)
		{
			var channel = default(IProjectServerService);
			bool encounteredError = false;

			try
			{
				channel = this.GetProxy();

				channel.UndoCheckOutFiles(projectId, languageFileIds);
			}
			catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (FaultException ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (Exception ex)
			{
				encounteredError = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(channel as ICommunicationObject, encounteredError);
			}
		}

		/// <summary>
		/// Takes only language file ids, with no project id, unlike the check-out and check-in
		/// methods around it.
		/// </summary>
		public void RollBackAutoUploadedVersion(Guid[] languageFileIds)
		{
			var channel = default(IProjectServerService);
			bool encounteredError = false;

			try
			{
				channel = this.GetProxy();

				channel.RollBackAutoUploadedVersion(languageFileIds);
			}
			catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (FaultException ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (Exception ex)
			{
				encounteredError = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(channel as ICommunicationObject, encounteredError);
			}
		}

		/// <summary>
		/// The comment string is forwarded unchanged, including null or empty values.
		/// </summary>
		public void CheckInFiles(Guid projectId, Guid[] languageFileIds, string comment)
		{
			var channel = default(IProjectServerService);
			bool encounteredError = false;

			try
			{
				channel = this.GetProxy();

				channel.CheckInFiles(projectId, languageFileIds, comment);
			}
			catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (FaultException ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (Exception ex)
			{
				encounteredError = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(channel as ICommunicationObject, encounteredError);
			}
		}

		/// <summary>
		/// Returns one array from the service for the submitted file infos; nothing here checks
		/// that its length matches the input.
		/// </summary>
		public FileVersionUploadInfo[] InitiateProjectFileUpdate(Guid projectId, ProjectFileInfo[] projectFileInfo)
		{
			var channel = default(IProjectServerService);
			bool encounteredError = false;

			try
			{
				channel = this.GetProxy();

				return channel.InitiateProjectFileUpdate(projectId, projectFileInfo);
			}
			catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (FaultException ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (Exception ex)
			{
				encounteredError = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(channel as ICommunicationObject, encounteredError);
			}
		}

		/// <summary>
		/// Takes the same arguments as InitiateProjectFileUpdate but returns nothing.
		/// </summary>
		public void UpdateProjectFiles(Guid projectId, ProjectFileInfo[] projectFileInfo)
		{
			var channel = default(IProjectServerService);
			bool encounteredError = false;

			try
			{
				channel = this.GetProxy();

				channel.UpdateProjectFiles(projectId, projectFileInfo);
			}
			catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (FaultException ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (Exception ex)
			{
				encounteredError = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(channel as ICommunicationObject, encounteredError);
			}
		}

		/// <summary>
		/// Forwards only the project id; the same channel and error sequence applies as everywhere
		/// else.
		/// </summary>
		public void DeleteProject(Guid projectId)
		{
			var channel = default(IProjectServerService);
			bool encounteredError = false;

			try
			{
				channel = this.GetProxy();

				channel.DeleteProject(projectId);
			}
			catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (FaultException ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (Exception ex)
			{
				encounteredError = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(channel as ICommunicationObject, encounteredError);
			}
		}

		/// <summary>
		/// Keyed by language file id alone, without a project id.
		/// </summary>
		public LanguageFileVersion[] GetLanguageFileVersions(Guid languageFileId)
		{
			var channel = default(IProjectServerService);
			bool encounteredError = false;

			try
			{
				channel = this.GetProxy();

				return channel.GetLanguageFileVersions(languageFileId);
			}
			catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (FaultException ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (Exception ex)
			{
				encounteredError = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(channel as ICommunicationObject, encounteredError);
			}
		}

		/// <summary>
		/// Returns the Guid produced by the service for the given project.
		/// </summary>
		public Guid InitiateProjectSettingsUpdate(Guid projectId)
		{
			var channel = default(IProjectServerService);
			bool encounteredError = false;

			try
			{
				channel = this.GetProxy();

				return channel.InitiateProjectSettingsUpdate(projectId);
			}
			catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (FaultException ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (Exception ex)
			{
				encounteredError = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(channel as ICommunicationObject, encounteredError);
			}
		}

		/// <summary>
		/// ProjectStatus is non-nullable here, whereas GetPublishedProjects accepts a nullable
		/// status as a filter.
		/// </summary>
		public void UpdateProjectStatus(Guid projectId, ProjectStatus status)
		{
			var channel = default(IProjectServerService);
			bool encounteredError = false;

			try
			{
				channel = this.GetProxy();

				channel.UpdateProjectStatus(projectId, status);
			}
			catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (FaultException ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (Exception ex)
			{
				encounteredError = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(channel as ICommunicationObject, encounteredError);
			}
		}

		/// <summary>
		/// The assignments array is forwarded without checks for null or empty.
		/// </summary>
		public void SetFileAssignments(Guid projectId, AssignmentInfo[] assignments)
		{
			var channel = default(IProjectServerService);
			bool encounteredError = false;

			try
			{
				channel = this.GetProxy();

				channel.SetFileAssignments(projectId, assignments);
			}
			catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (FaultException ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (Exception ex)
			{
				encounteredError = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(channel as ICommunicationObject, encounteredError);
			}
		}

		/// <summary>
		/// Returns the phase array from the service as is.
		/// </summary>
		public ProjectPhaseInfo[] GetProjectPhases(Guid projectId)
		{
			var channel = default(IProjectServerService);
			bool encounteredError = false;

			try
			{
				channel = this.GetProxy();

				return channel.GetProjectPhases(projectId);
			}
			catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (FaultException ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (Exception ex)
			{
				encounteredError = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(channel as ICommunicationObject, encounteredError);
			}
		}

		/// <summary>
		/// The phase operations array is forwarded as given, in the order the caller built it.
		/// </summary>
		public void ChangeCurrentPhase(Guid projectId, PhaseOperationInfo[] phaseOperations)
		{
			var channel = default(IProjectServerService);
			bool encounteredError = false;

			try
			{
				channel = this.GetProxy();

				channel.ChangeCurrentPhase(projectId, phaseOperations);
			}
			catch (FaultException<Enterprise2.Platform.Contracts.Communication.ServiceError> ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (FaultException ex)
			{
				Exception debugException = ProcessServiceException(ex);
				encounteredError = ProcessException(debugException);
				throw debugException;
			}
			catch (Exception ex)
			{
				encounteredError = ProcessException(ex);
				throw;
			}
			finally
			{
				CleanupChannel(channel as ICommunicationObject, encounteredError);
			}
		}
		/// <summary>
		/// Constant true for every instance, regardless of the version passed to the constructor.
		/// </summary>
		public bool IsAssigmentSupported => true;

        #endregion

        /// <summary>
        /// Returns the version chosen at construction; no service call is made.
        /// </summary>
        public ServerVersion GetProjectServerVersion()
        {
            return _projectServerVersion;
        }
	}
}
