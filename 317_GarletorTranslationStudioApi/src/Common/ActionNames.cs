namespace Garletor.TranslationStudio.Api.Common
{
	/// <summary>
	/// Names of project and file actions; code may depend on their order or numeric value, so
	/// append new names rather than insert them.
	/// </summary>
	public enum ActionNames
	{
		LocalProject,
		NewCloudProject,
		OpenPackage,
		OpenProject,
		Translate,
		Review,
		SignOff,
		ProjectSettings,
		CompleteProject,
		RevertToInProgress,
		OpenProjectFolder,
		CreateProjectTemplate,
		PublishProject,
		UnpublishProject,
		SaveToCloud,
		CreateProjectPackage,
		CreateReturnPackage,
		RemoveProject,
		AddFilesFromFolder,
		OpenServerProject,
		CheckInFile,
		CheckOutFile,
		GetLatestVersion,
		PreparationGs,
		FinalisationGs,
		TranslateGs,
		ReviewGs,
		CancelCheckOut,
		GetSpecificServerFileVersion,
		AssignUsers,
		CreateWorldServerReturnPackage,
		OpenWorldServerPackage,
		RefreshCloudProjects,
		RefreshCloudProject,
		DownloadCloudProject,
		CompleteTask,
		RevertToXliff,
		OpenProjectInCloud,
		OpenFileInOnlineEditor,
		ReleaseTask,
		BatchTasks,
		UpdateFile,
		DeleteFiles,
		ForceCheckInFile,
		UndoCheckOut,
		DownloadAllFiles,
		OpenProjectInCloudFilesRightClick,
		RefreshProjectsList,
		DownloadAllFilesCommand,
		CompleteTaskCommand,
		/// <summary>
		/// The publish wizard's icon (the publish project action of a project server project).
		/// </summary>
		ServerProjectPublishProject,
		/// <summary>
		/// The project server's manager commands (326's Commands/): assigning users in a phase, changing files' phase,
		/// checking in and out, getting a former version and deleting a project from its server.
		/// </summary>
		AssignPreparation,
		AssignTranslation,
		AssignReview,
		AssignFinalisation,
		ChangeFilePhaseToPreparation,
		ChangeFilePhaseToFinalisation,
		TranslationGs,
		CheckIn,
		CheckOut,
		ForceCheckIn,
		GetCopyOfFormerVersion,
		DeleteProject,
		/// <summary>
		/// The project package wizard's icons (321's create package wizard: its window and fallback page icon, its files
		/// page and its final page).
		/// </summary>
		CreatePackage,
		PackageProject,
		Create_Project_Package,
		OpenForTranslation,
		OpenProjectFromCloud,
		/// <summary>
		/// The files view's manager commands (325's FilesView/Commands): opening files for translation, review and
		/// sign-off, removing them, reverting them to XLIFF and updating a file in place.
		/// </summary>
		OpenFileForTranslateCommand,
		OpenFileForReviewCommand,
		OpenFileForSignOffCommand,
		RemoveFileCommand,
		RevertToXliffCommand,
		InPlaceUpdate,
		/// <summary>
		/// 025's manager commands: adding files to the project selected, running a batch task on its files.
		/// </summary>
		AddFiles,
		BatchTask
	}
}
