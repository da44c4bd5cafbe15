using Garletor.StudioServer.ProjectServer.Contracts;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.ProjectServer
{
	/// <summary>
	/// High-level interface definition (and operations) for the ProjectServer clients.
	/// </summary>
	public interface IProjectServerClient
	{
		/// <summary>
		/// Check in files which are checked out and on which the user has lock permissions.
		/// </summary>
		/// <param name="projectId"></param>
		/// <param name="languageFileIds"></param>
		/// <param name="comment"></param>
		void CheckInFiles(System.Guid projectId, System.Guid[] languageFileIds, string comment);

		/// <summary>
		/// Check out files having lock permissions.
		/// </summary>
		/// <param name="projectId"></param>
		/// <param name="languageFileIds"></param>
		void CheckOutFiles(System.Guid projectId, System.Guid[] languageFileIds);

		/// <summary>
		/// Delete a project.
		/// </summary>
		/// <param name="projectId"></param>
		void DeleteProject(System.Guid projectId);

		/// <summary>
		/// Lists stored versions of one language file. Version numbers feed
		/// InitiateFileVersionDownload.
		/// </summary>
		LanguageFileVersion[] GetLanguageFileVersions(System.Guid languageFileId);

		/// <summary>
		/// Get the status for a project on which package publication was initiated.
		/// </summary>
		/// <param name="projectId"></param>
		/// <returns></returns>
		AsyncServerOperation GetProjectPackagePublishingStatus(System.Guid projectId);

		/// <summary>
		/// Get list of projects from a library.
		/// </summary>
		/// <param name="resourceGroupPath">Path to the library.</param>
		/// <param name="includeChildResourceGroups">Include projects in sub-libraries as well.</param>
		/// <param name="status">Get only projects with this status.</param>
		/// <returns></returns>
		ServerProject[] GetPublishedProjects(string resourceGroupPath, bool? includeChildResourceGroups, ProjectStatus? status);

		/// <summary>
		/// Takes a batch of ids, so one round trip covers several projects.
		/// </summary>
		ServerProjectInfo[] GetServerProjectInformation(System.Guid[] projectIds);

		/// <summary>
		/// Compares the server's packages against the timestamp of the newest package already held
		/// locally.
		/// </summary>
		SynchronizationPackageInfo HasNewSynchronizationPackage(System.Guid projectId, System.DateTime latestPackageTimeStamp);

		/// <summary>
		/// Cancels a publication started by InitiateProjectPackagePublishing. Its progress is read
		/// through GetProjectPackagePublishingStatus.
		/// </summary>
		void InitiateCancelProjectPackagePublishing(System.Guid projectId);

		/// <summary>
		/// Initiate downloading a specific version of a file.
		/// </summary>
		/// <param name="projectId"></param>
		/// <param name="languageFileId"></param>
		/// <param name="versionNumber"></param>
		/// <returns>Operation identifier for this download.</returns>
		System.Guid InitiateFileVersionDownload(System.Guid projectId, System.Guid languageFileId, int versionNumber);

		/// <summary>
		/// Returns upload details per file, for use before UpdateProjectFiles commits the new
		/// versions.
		/// </summary>
		FileVersionUploadInfo[] InitiateProjectFileUpdate(System.Guid projectId, ProjectFileInfo[] projectFileInfo);

		System.Guid InitiateProjectPackagePublishing(System.Guid projectId, string projectPackageName);

		System.Guid InitiateProjectSettingsUpdate(System.Guid projectId);

		/// <summary>
		/// A null timestamp means no manifest is held locally yet.
		/// </summary>
		SynchronizationPackageDownloadInfo InitiateSynchronizationDataDownload(System.Guid projectId, System.DateTime? latestManifestTimestamp);

		void SetFileAssignments(System.Guid projectId, AssignmentInfo[] assignments);

		/// <summary>
		/// Releases checked-out files without storing a new version, unlike CheckInFiles.
		/// </summary>
		void UndoCheckOutFiles(System.Guid projectId, System.Guid[] languageFileIds);

		void RollBackAutoUploadedVersion(System.Guid[] languageFileIds);

		void UpdateProjectFiles(System.Guid projectId, ProjectFileInfo[] projectFileInfo);

		void UpdateProjectStatus(System.Guid projectId, ProjectStatus status);

		ProjectPhaseInfo[] GetProjectPhases(System.Guid projectId);

		/// <summary>
		/// Several phase changes can be sent in one call.
		/// </summary>
		void ChangeCurrentPhase(System.Guid projectId, PhaseOperationInfo[] phaseOperations);
	}
}
