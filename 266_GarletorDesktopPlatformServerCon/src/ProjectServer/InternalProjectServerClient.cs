/*
 * Exposes the project server's IProjectServerService operations as synchronous calls. Each method
 * forwards its arguments unchanged to a proxy obtained from the base class's GetProxy. Every
 * method follows the same shape: a proxy variable and an abort flag start as null and false. Typed
 * FaultException<ServiceError> faults and plain FaultException faults are passed through
 * ProcessServiceException, and the exception it returns is thrown; any other exception is rethrown
 * as is. On every failure path ProcessException sets the abort flag, and the finally block hands
 * the proxy and that flag to CleanupChannel whether the call returned or threw.
 */
using System;
using System.ServiceModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Enterprise2.Platform.Contracts.Communication;
using Garletor.StudioServer.ProjectServer.Contracts;
using Garletor.StudioServer.ProjectServer.Contracts.Service;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.ProjectServer
{
	/// <summary>
	/// Inherits the proxy, fault-processing and channel-cleanup helpers from IssuedTokenClientBase
	/// typed on the service contract, and implements IProjectServerClient with the forwarding
	/// methods below.
	/// </summary>
	public class InternalProjectServerClient : IssuedTokenClientBase<IProjectServerService>, IProjectServerClient
	{
		/// <summary>
		/// Relative service path passed to the base constructor together with the caller's base
		/// address; changing it changes the endpoint path this client's base class is configured
		/// with.
		/// </summary>
		private const string SERVICE_PATH2017 = "/ProjectServer2017";
		/// <summary>
		/// Passes the shared IdentityInfoCache.Default, the fixed service path and the given base
		/// address to the base class; the address is forwarded here without any checks.
		/// </summary>
		public InternalProjectServerClient(string baseAddress)
			: base(IdentityInfoCache.Default, SERVICE_PATH2017, baseAddress)
		{
		}

		/// <summary>
		/// The resource group path and the two nullable filters go out unchanged, so a null filter
		/// reaches the service as null rather than being replaced with a default here.
		/// </summary>
		public ServerProject[] GetPublishedProjects(string resourceGroupPath, bool? includeChildResourceGroups, ProjectStatus? status)
		{
			// Declared outside the try so the finally block can reach it; it stays null if
			// GetProxy throws, and CleanupChannel is then handed null.
			IProjectServerService proxy = null;
			// Stays false on a successful return, so CleanupChannel is told to abort only when
			// ProcessException returned true for a failure.
			bool abort = false;
			try
			{
				proxy = GetProxy();
				// The return sits inside the try, so the finally block still runs CleanupChannel
				// after the result is produced and before it reaches the caller.
				return proxy.GetPublishedProjects(resourceGroupPath, includeChildResourceGroups, status);
			}
			catch (FaultException<ServiceError> e)
			{
				// This typed-fault handler must stay ahead of the plain FaultException handler:
				// FaultException<ServiceError> derives from FaultException, and C# rejects a catch
				// clause that an earlier, more general one already covers. ProcessException sees
				// the exception returned by ProcessServiceException, not the original fault, and
				// the caller receives that same exception.
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (FaultException e)
			{
				// Untyped faults take the same conversion path as typed ones, so callers get
				// whatever ProcessServiceException builds for either kind.
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (Exception e)
			{
				// Failures that are not faults skip conversion, for example a
				// CommunicationException that is not a FaultException; ProcessException still
				// decides the abort flag.
				abort = ProcessException(e);
				// A bare throw rethrows the original exception object with its stack trace intact.
				throw;
			}
			finally
			{
				// The as cast yields null when proxy is null or does not implement
				// ICommunicationObject, and CleanupChannel is then handed null.
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Forwards the id array unchanged; a null or empty array is not intercepted here and goes
		/// to the service as given.
		/// </summary>
		public ServerProjectInfo[] GetServerProjectInformation(Guid[] projectIds)
		{
			IProjectServerService proxy = null;
			bool abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetServerProjectInformation(projectIds);
			}
			catch (FaultException<ServiceError> e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (FaultException e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Returns the service's AsyncServerOperation for the project as is; nothing here polls or
		/// waits, so the caller decides when to ask again.
		/// </summary>
		public AsyncServerOperation GetProjectPackagePublishingStatus(Guid projectId)
		{
			IProjectServerService proxy = null;
			bool abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetProjectPackagePublishingStatus(projectId);
			}
			catch (FaultException<ServiceError> e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (FaultException e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}
		/// <summary>
		/// Void call: returning normally only means the service call completed without an
		/// exception; nothing here waits for any follow-up work on the server.
		/// </summary>
		public void InitiateCancelProjectPackagePublishing(Guid projectId)
		{
			IProjectServerService proxy = null;
			bool abort = false;
			try
			{
				proxy = GetProxy();
				proxy.InitiateCancelProjectPackagePublishing(projectId);
			}
			catch (FaultException<ServiceError> e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (FaultException e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Returns the Guid the service hands back; the package name is forwarded without checks,
		/// so null or empty names reach the service.
		/// </summary>
		public Guid InitiateProjectPackagePublishing(Guid projectId, string projectPackageName)
		{
			IProjectServerService proxy = null;
			bool abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.InitiateProjectPackagePublishing(projectId, projectPackageName);
			}
			catch (FaultException<ServiceError> e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (FaultException e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}


		/// <summary>
		/// A null timestamp is forwarded as null; no default timestamp is chosen on the client
		/// side.
		/// </summary>
		public SynchronizationPackageDownloadInfo InitiateSynchronizationDataDownload(Guid projectId, DateTime? latestManifestTimestamp)
		{
			IProjectServerService proxy = null;
			bool abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.InitiateSynchronizationDataDownload(projectId, latestManifestTimestamp);
			}
			catch (FaultException<ServiceError> e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (FaultException e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Unlike InitiateSynchronizationDataDownload, the timestamp here is a non-nullable
		/// DateTime, so callers must always supply one, though default(DateTime) is still accepted.
		/// </summary>
		public SynchronizationPackageInfo HasNewSynchronizationPackage(Guid projectId, DateTime latestPackageTimeStamp)
		{
			IProjectServerService proxy = null;
			bool abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.HasNewSynchronizationPackage(projectId, latestPackageTimeStamp);
			}
			catch (FaultException<ServiceError> e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (FaultException e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// The version number is forwarded without range checks, so zero or negative values go to
		/// the service as given.
		/// </summary>
		public Guid InitiateFileVersionDownload(Guid projectId, Guid languageFileId, int versionNumber)
		{
			IProjectServerService proxy = null;
			bool abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.InitiateFileVersionDownload(projectId, languageFileId, versionNumber);
			}
			catch (FaultException<ServiceError> e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (FaultException e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// The file id array goes to the service as given; duplicates, null and an empty array are
		/// not filtered here.
		/// </summary>
		public void CheckOutFiles(Guid projectId, Guid[] languageFileIds)
		{
			IProjectServerService proxy = null;
			bool abort = false;
			try
			{
				proxy = GetProxy();
				proxy.CheckOutFiles(projectId, languageFileIds);
			}
			catch (FaultException<ServiceError> e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (FaultException e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Has the same argument shape as CheckOutFiles and forwards it the same way; the two
		/// methods differ only in which proxy operation they call.
		/// </summary>
		public void UndoCheckOutFiles(Guid projectId, Guid[] languageFileIds)
		{
			IProjectServerService proxy = null;
			bool abort = false;
			try
			{
				proxy = GetProxy();
				proxy.UndoCheckOutFiles(projectId, languageFileIds);
			}
			catch (FaultException<ServiceError> e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (FaultException e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Takes only file ids with no project id, unlike the other file-level operations here; the
		/// array is forwarded unchanged.
		/// </summary>
		public void RollBackAutoUploadedVersion(Guid[] languageFileIds)
		{
			IProjectServerService proxy = null;
			bool abort = false;
			try
			{
				proxy = GetProxy();
				proxy.RollBackAutoUploadedVersion(languageFileIds);
			}
			catch (FaultException<ServiceError> e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (FaultException e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// The comment string is passed through as given, null included, together with the project
		/// id and file ids.
		/// </summary>
		public void CheckInFiles(Guid projectId, Guid[] languageFileIds, string comment)
		{
			IProjectServerService proxy = null;
			bool abort = false;
			try
			{
				proxy = GetProxy();
				proxy.CheckInFiles(projectId, languageFileIds, comment);
			}
			catch (FaultException<ServiceError> e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (FaultException e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Returns the service's FileVersionUploadInfo array unchanged; nothing here checks it
		/// against the ProjectFileInfo entries that were sent.
		/// </summary>
		public FileVersionUploadInfo[] InitiateProjectFileUpdate(Guid projectId, ProjectFileInfo[] projectFileInfo)
		{
			IProjectServerService proxy = null;
			bool abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.InitiateProjectFileUpdate(projectId, projectFileInfo);
			}
			catch (FaultException<ServiceError> e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (FaultException e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Takes the same ProjectFileInfo array shape as InitiateProjectFileUpdate but returns
		/// nothing; neither method links its call to the other, so any sequence between them is up
		/// to the caller.
		/// </summary>
		public void UpdateProjectFiles(Guid projectId, ProjectFileInfo[] projectFileInfo)
		{
			IProjectServerService proxy = null;
			bool abort = false;
			try
			{
				proxy = GetProxy();
				proxy.UpdateProjectFiles(projectId, projectFileInfo);
			}
			catch (FaultException<ServiceError> e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (FaultException e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// No confirmation or client-side guard precedes the call; the delete request is sent as
		/// soon as a proxy is obtained.
		/// </summary>
		public void DeleteProject(Guid projectId)
		{
			IProjectServerService proxy = null;
			bool abort = false;
			try
			{
				proxy = GetProxy();
				proxy.DeleteProject(projectId);
			}
			catch (FaultException<ServiceError> e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (FaultException e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Keyed by a single language file id with no project id; the version array comes back
		/// exactly as the proxy returns it.
		/// </summary>
		public LanguageFileVersion[] GetLanguageFileVersions(Guid languageFileId)
		{
			IProjectServerService proxy = null;
			bool abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetLanguageFileVersions(languageFileId);
			}
			catch (FaultException<ServiceError> e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (FaultException e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Sends only the project id and returns the Guid produced by the service.
		/// </summary>
		public Guid InitiateProjectSettingsUpdate(Guid projectId)
		{
			IProjectServerService proxy = null;
			bool abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.InitiateProjectSettingsUpdate(projectId);
			}
			catch (FaultException<ServiceError> e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (FaultException e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// The status enum value is forwarded as is, including values that match no named
		/// ProjectStatus member.
		/// </summary>
		public void UpdateProjectStatus(Guid projectId, ProjectStatus status)
		{
			IProjectServerService proxy = null;
			bool abort = false;
			try
			{
				proxy = GetProxy();
				proxy.UpdateProjectStatus(projectId, status);
			}
			catch (FaultException<ServiceError> e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (FaultException e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// Assignment entries are sent unchanged; the client neither merges nor de-duplicates them.
		/// </summary>
		public void SetFileAssignments(Guid projectId, AssignmentInfo[] assignments)
		{
			IProjectServerService proxy = null;
			bool abort = false;
			try
			{
				proxy = GetProxy();
				proxy.SetFileAssignments(projectId, assignments);
			}
			catch (FaultException<ServiceError> e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (FaultException e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// The phase array is returned directly from the proxy; fault conversion and cleanup work
		/// as in the other methods.
		/// </summary>
		public ProjectPhaseInfo[] GetProjectPhases(Guid projectId)
		{
			IProjectServerService proxy = null;
			bool abort = false;
			try
			{
				proxy = GetProxy();
				return proxy.GetProjectPhases(projectId);
			}
			catch (FaultException<ServiceError> e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (FaultException e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}

		/// <summary>
		/// The phase operation array is forwarded in the order given; any ordering rule among the
		/// operations is left to the service.
		/// </summary>
		public void ChangeCurrentPhase(Guid projectId, PhaseOperationInfo[] phaseOperations)
		{
			IProjectServerService proxy = null;
			bool abort = false;
			try
			{
				proxy = GetProxy();
				proxy.ChangeCurrentPhase(projectId, phaseOperations);
			}
			catch (FaultException<ServiceError> e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (FaultException e)
			{
				var ex = this.ProcessServiceException(e);
				abort = ProcessException(ex);
				throw ex;
			}
			catch (Exception e)
			{
				abort = ProcessException(e);
				throw;
			}
			finally
			{
				CleanupChannel(proxy as ICommunicationObject, abort);
			}
		}
	}
}
