using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Common
{
	/// <summary>
	/// Class used to split up the list of tasks, based on their acceptance status.
	/// </summary>
	public interface IManualTasksSelector
	{
		/// <summary>
		/// Retrieves the Tasks for files that are already downloaded and the task is in progress.
		/// </summary>
		/// <param name="files">A list of files with the specified workflowstage from the task.</param>
		/// <param name="currentUserId">The current User Id.</param>
		List<IManualTask> GetAlreadyAcceptedTasksButNoFileDownloaded(IList<ITranslatableFile> files, string currentUserId);

		/// <summary>
		/// Get the tasks for group accepted files.
		/// </summary>
		/// <param name="files">A list of files with the specified workflowstage from the task.</param>
		List<IProjectFile> GetGroupAcceptedTasks(IList<ITranslatableFile> files);

		/// <summary>
		/// Retrieves the new tasks that still need to be accepted and updates their status to in progress.
		/// </summary>
		/// <param name="files">A list of files with the specified workflowstage from the task.</param>
		/// <param name="currentUserId">The current User Id.</param>
		List<IManualTask> GetNewTasks(IList<ITranslatableFile> files, string currentUserId);

		/// <summary>
		/// Retrieves the tasks for files that are assigned to other users.
		/// </summary>
		/// <param name="files">A list of files with the specified workflowstage from the task.</param>
		/// <param name="currentUserId">The current User Id.</param>
		List<IProjectFile> GetOtherUsersTaskFiles(IList<ITranslatableFile> files, string currentUserId);

		/// <summary>
		/// Retrieves the tasks that are already in progress.
		/// </summary>
		/// <param name="files">A list of files with the specified workflowstage from the task.</param>
		/// <param name="currentUserId">The current User Id.</param>
		List<IManualTask> GetTasksAlreadyInProgress(IList<ITranslatableFile> files, string currentUserId);

		/// <summary>
		/// Retrieves the tasks needed for auto acceptance
		/// </summary>
		/// <param name="tasks">A list of the tasks to be auto-accepted</param>
		/// <param name="currentUserId">The current User Id.</param>
		/// <param name="project">The project to check the auto-accept setting for</param>
		List<IManualTask> GetTasksForAutoAccept(IList<IManualTask> tasks, string currentUserId, IProject project);

		/// <summary>
		/// Retrieves the tasks for files that are already accepted and files are downloaded.
		/// </summary>
		/// <param name="files">A list of files with the specified workflowstage from the task.</param>
		List<IManualTask> TasksAcceptedAndFilesDownloaded(IList<ITranslatableFile> files);
	}
}
