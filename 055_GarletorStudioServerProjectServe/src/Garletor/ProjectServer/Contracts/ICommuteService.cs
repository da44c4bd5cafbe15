namespace Garletor.ProjectServer.Contracts
{
	using System;
	using System.ServiceModel;
	using Garletor.StudioServer.ProjectServer.Contracts;

	/// <summary>
	/// Defines the commute endpoints.
	/// </summary>
	[ServiceContract(Name = "Commute", Namespace = "http://vendor.example/projectserver/2010")]
	public interface ICommuteService
	{
		/// <summary>
		/// Gets the published projects from the designated resource group(s).
		/// </summary>
		/// <param name="resourceGroupPath">The resource group path.</param>
		/// <param name="includeChildResourceGroups">if set to true include child resource groups.</param>
		/// <param name="status">The project status. Pass null to get projects in all statuses.</param>
		/// <returns>A list of projects.</returns>
		[OperationContract]
		ServerProject[] GetPublishedProjects(string resourceGroupPath, bool? includeChildResourceGroups, ProjectStatus? status);

		/// <summary>
		/// Gets the list of server project information using the specified project ids.
		/// </summary>
		/// <param name="projectIds">The array of project ids to fetch.</param>
		/// <returns>A list of project informations.</returns>
		[OperationContract]
		ServerProjectInfo[] GetServerProjectInformation(Guid[] projectIds);

		/// <summary>
		/// Gets the project package publishing status.
		/// </summary>
		/// <param name="projectId">The project id.</param>
		/// <returns>The publishing status.</returns>
		[OperationContract]
		AsyncServerOperation GetProjectPackagePublishingStatus(Guid projectId);

		/// <summary>
		/// Initiates the cancel project package publishing.
		/// </summary>
		/// <param name="projectId">The project id.</param>
		[OperationContract]
		void InitiateCancelProjectPackagePublishing(Guid projectId);

		/// <summary>
		/// Initiates the project package publishing.
		/// </summary>
		/// <param name="projectId">The project id.</param>
		/// <param name="projectPackageName">Name of the project package.</param>
		/// <returns>
		/// A Guid representing the task that builds the project package on the server.
		/// </returns>
		[OperationContract]
		Guid InitiateProjectPackagePublishing(Guid projectId, string projectPackageName);

		/// <summary>
		/// Initiates the download of newest synchronization data from the server.
		/// </summary>
		/// <param name="projectId">The project id.</param>
		/// <param name="latestManifestTimestamp">The last manifest timestamp.</param>
		/// <returns>
		/// The synchronization package download information.
		/// </returns>
		[OperationContract]
		SynchronizationPackageDownloadInfo InitiateSynchronizationDataDownload(Guid projectId, DateTime? latestManifestTimestamp);

		/// <summary>
		/// Determines whether there is new synchronization package.
		/// </summary>
		/// <param name="projectId">The project id.</param>
		/// <param name="latestPackageTimeStamp">The latest package time stamp.</param>
		/// <returns>
		/// The <see cref="SynchronizationPackageInfo" /> for the latest package available.
		/// </returns>
		[OperationContract]
		SynchronizationPackageInfo HasNewSynchronizationPackage(Guid projectId, DateTime latestPackageTimeStamp);

		/// <summary>
		/// Initiates the language file version download.
		/// </summary>
		/// <param name="projectId">The project id.</param>
		/// <param name="languageFileId">The language file id.</param>
		/// <param name="versionNumber">The version number.</param>
		/// <returns>Operation id.</returns>
		[OperationContract]
		Guid InitiateFileVersionDownload(Guid projectId, Guid languageFileId, int versionNumber);

		/// <summary>
		/// Checks the  specified language files out.
		/// </summary>
		/// <param name="projectId">The project id.</param>
		/// <param name="languageFileIds">The language file ids.</param>
		[OperationContract]
		void CheckOutFiles(Guid projectId, Guid[] languageFileIds);

		/// <summary>
		/// Undoes the  specified language files check out.
		/// </summary>
		/// <param name="projectId">The project id.</param>
		/// <param name="languageFileIds">The language file ids.</param>
		[OperationContract]
		void UndoCheckOutFiles(Guid projectId, Guid[] languageFileIds);

		/// <summary>
		/// Checks the  specified language files in.
		/// </summary>
		/// <param name="projectId">The project id.</param>
		/// <param name="languageFileIds">The language file ids.</param>
		/// <param name="comment">The project file comment.</param>
		[OperationContract]
		void CheckInFiles(Guid projectId, Guid[] languageFileIds, string comment);

		/// <summary>
		/// Adds a project file to an existing project.
		/// The file version is then uploaded as a separate step.
		/// </summary>
		/// <param name="projectId">
		///  The project id.
		/// </param>
		/// <param name="projectFileInfo">
		///  The info.
		/// </param>
		/// <returns>
		///  A list of <see cref="FileVersionUploadInfo"/> containing details for
		///  each file version that needs to be uploaded.
		/// </returns>
		[OperationContract]
		FileVersionUploadInfo[] InitiateProjectFileUpdate(Guid projectId, ProjectFileInfo[] projectFileInfo);

		/// <summary>
		/// Updates project files (adds file/adds file version).
		/// </summary>
		/// <param name="projectId">The project id.</param>
		/// <param name="projectFileInfo">The info.</param>
		[OperationContract]
		void UpdateProjectFiles(Guid projectId, ProjectFileInfo[] projectFileInfo);

		/// <summary>
		/// Deletes the specified project.
		/// </summary>
		/// <param name="projectId">The project id.</param>
		[OperationContract]
		void DeleteProject(Guid projectId);

		/// <summary>
		/// Gets the language file versions.
		/// </summary>
		/// <param name="languageFileId">The language file id.</param>
		/// <returns>A list of language file versions.</returns>
		[OperationContract]
		LanguageFileVersion[] GetLanguageFileVersions(Guid languageFileId);

		/// <summary>
		/// Starts the project settings update.
		/// The update itself is then done through publishing a new project package
		/// and synchronizing.
		/// </summary>
		/// <param name="projectId">The project id.</param>
		/// <returns>A unique identifier for the project settings update.</returns>
		[OperationContract]
		Guid InitiateProjectSettingsUpdate(Guid projectId);

		/// <summary>
		/// Updates the project status.
		/// </summary>
		/// <param name="projectId">The project id.</param>
		/// <param name="status">The status.</param>
		[OperationContract]
		void UpdateProjectStatus(Guid projectId, ProjectStatus status);
	}
}
