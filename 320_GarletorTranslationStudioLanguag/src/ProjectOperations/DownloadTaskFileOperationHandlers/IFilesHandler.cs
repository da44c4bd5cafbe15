/*
 * Declares three handlers for downloading task files. ISourceFileHandler downloads and generates a
 * project's source file. ITaskHandler chooses the tasks to download and handles accept, reject or
 * auto-accept. IFilesHandler downloads the files for chosen tasks and fetches single target files.
 * HandleTaskStatusesAsync returns a TasksToDownload list of the same type as DownloadFilesAsync's
 * tasksToDownload parameter.
 */
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ProjectApi;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations.DownloadTaskFileOperationHandlers
{
	public interface ISourceFileHandler
	{
		Task DownloadAndGenerateSourceFileAsync(IProject project, IStudioBFFService bffService, ILanguageFile sourceFile);
	}

	/// <summary>
	/// Disposable, so the owner must dispose it once downloads are done.
	/// </summary>
	public interface IFilesHandler : IDisposable
	{
		Task<bool> DownloadFilesAsync(IStudioBFFService bffService, ITranslatableFile[] files, List<IManualTask> tasksToDownload, IProject project, IFilesMetadataSettingsManager filesMetadataSettingsManager);

		/// <summary>
		/// Fetches the target file for one project file, target language and task, reporting a
		/// bool.
		/// </summary>
		Task<bool> GetTargetFileAsync(IProject project, IStudioBFFService bffService,
			string targetLanguage, IProjectFile projectFile, IFilesMetadataSettingsManager filesMetadataSettingsManager, IManualTask task);
	}

	public interface ITaskHandler
	{
		List<IManualTask> GetTasksForDownload(IManualTask[] newManualTasks, IManualTask[] tasksToAutoAccept, IManualTask[] tasksAccepted);

		/// <summary>
		/// Returns two lists, the tasks auto-accepted and the tasks the user accepted, after handling accept,
		/// reject or auto-accept.
		/// </summary>
		Task<(List<IManualTask> TasksAccepted, List<IManualTask> TasksToDownload)> HandleTaskStatusesAsync(
			IStudioBFFService studioBFFService,
			IManualTask[] tasksToAcceptOrReject,
			IManualTask[] tasksToAutoAccept,
			Garletor.TranslationStudio.Common.Files.TaskActionDialog.TaskAction taskAction,
			ITranslatableFile[] files);
	}

}
