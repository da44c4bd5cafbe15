/*
 * Completes a manual Language Cloud task for one file. It first checks that the task is assigned
 * to the current user and that the file has stored metadata. It then rebuilds a BCM document with
 * synchronized IDs from the local file, uploads it, and asks StudioBFF to set the task to
 * Completed with the user's outcome and comment. ExecuteAsync stores its arguments in fields that
 * the private helpers read, so those helpers depend on it having run first. The synchronous
 * Execute only throws.
 */
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.TranslationStudio.LanguageCloud.CompleteTask;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Synchronization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
	public class CompleteTaskFileInLanguageCloudOperation : IProjectOperation
	{
		/// <summary>
		/// Matched case-insensitively against the requested operation id in IsAllowed.
		/// </summary>
		private const string Id = nameof(CompleteTaskFileInLanguageCloudOperation);
		/// <summary>
		/// These fields are overwritten from the arguments on every ExecuteAsync call, so the
		/// instance carries per-call state.
		/// </summary>
		private IManualTask _manualTask;
		private IBcmConverter _bcmConverter;
		private IStudioBFFService _studioBFFService;
		private IUploadBcmFileHandler _uploadBcmFileHandler;
		private readonly ISynchronizeBcmFilesHandler _syncronizeBcmFiles;
		public CompleteTaskFileInLanguageCloudOperation(IProjectOperationSpecification specification, ISynchronizeBcmFilesHandler synchronizeBcmFilesHandler)
		{
			OperationSpecification = specification;
			_syncronizeBcmFiles = synchronizeBcmFilesHandler;
		}

		public IProjectOperationSpecification OperationSpecification { get; set; }


		public bool IsAllowed(IProject project, string operationId)
		{
			return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && OperationSpecification.IsSatisfiedBy(project);
		}

		public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			throw new NotSupportedException();
		}

		public async Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
		{
			// Expects exactly six arguments in fixed positions: BFF service, converter, task
			// service, manual task, selected outcome and upload handler. The "as" casts yield null
			// for an argument of the wrong type.
			if (args == null || args.Length != 6)
			{
				throw new ArgumentNullException(StringResources.UploadOperationArgumentError);
			}
			_studioBFFService = args[0] as IStudioBFFService;
			_bcmConverter = args[1] as IBcmConverter;
			var taskManagementService = args[2] as ITaskManagementService;
			_manualTask = args[3] as IManualTask;
			var userChoices = args[4] as ISelectedOutcome;
			_uploadBcmFileHandler = args[5] as IUploadBcmFileHandler;

			var validationResult = await ValidateTaskFileAsync(taskManagementService, project);

			// A non-null result means validation failed, and it is returned before anything is
			// uploaded.
			if (validationResult != null)
			{
				return validationResult;
			}

			// Declared outside the try so the catch block can tell which step faulted.
			Task uploadingTask = null;
			Task<ApiClientSdk.StudioBFF.ResponseModels.TaskStatesResponse> changeStateTask = null;
			try
			{
				uploadingTask = UploadDocumentToBcmServiceAsync(project);
				await uploadingTask;

				// The state change targets only this single task id.
				var request = new ChangeTaskStateRequest()
				{
					TaskOutcome = new TaskOutcome()
					{
						Message = userChoices.Comment,
						Outcome = userChoices.Outcome
					},
					TaskState = TaskState.Completed,
					TaskIds = new List<string>() { _manualTask.Id.ToString() }
				};

				changeStateTask = _studioBFFService.ChangeTasksStateAsync(request);
				var result = await changeStateTask;
				// Success is read from the first response item only; on failure that item is
				// returned as the result.
				var operationResult = new SimpleBooleanProjectOperationResult()
				{
					IsSuccesful = result.Items.First().Succeded
				};

				if (!operationResult.IsSuccesful)
				{
					operationResult.Result = result.Items.First();
				}

				return operationResult;
			}
			catch (Exception ex)
			{
				// Chooses the error to report: the upload's inner exception if the upload faulted,
				// otherwise the state-change task's inner exception, otherwise the caught
				// exception. For example, if Items is empty, First() throws while changeStateTask
				// itself succeeded, so ex is reported.
				var exception = uploadingTask.IsFaulted ? uploadingTask.Exception.InnerException : changeStateTask?.Exception?.InnerException ?? ex;
				return new SimpleBooleanProjectOperationResult()
				{
					IsSuccesful = false,
					Result = exception
				};
			}
		}

		private async Task UploadDocumentToBcmServiceAsync(IProject project)
		{
			var filesMetadataSettings = project.Settings.GetSettingsGroup<LanguageCloudFilesSettings>().FilesMetadata;
			// Only the task's first translatable file is used, and its metadata is found by
			// matching the project file Guid.
			var projectFile = _manualTask.TranslatableFiles.FirstOrDefault().ProjectFile;
			var fileMetadata = filesMetadataSettings.FirstOrDefault(m => m.Id.Equals(projectFile.Guid));
			var bcmDocument = GenerateBcmSyncIdsDocument(fileMetadata.OriginalBcmDocumentPath, projectFile.LocalFilePath, (projectFile as ILanguageFile).LanguageDirection);

			// When synchronization yields no document, the upload is skipped and the caller still
			// goes on to complete the task.
			if (bcmDocument != null)
			{
				await _uploadBcmFileHandler.UploadDocumentToBcmService(project.Guid, _manualTask.TranslatableFiles.FirstOrDefault().Task.Id.ToString(), projectFile.Guid,
					 bcmDocument, fileMetadata, projectFile.LocalFilePath, projectFile as ITranslatableFile, 300).ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Merges the local file into the original BCM document using the file's source and target
		/// cultures, then aligns IDs against that original.
		/// </summary>
		private Document GenerateBcmSyncIdsDocument(string originalBcmDocumentPath, string localFilePath, ILanguageDirection languageDirection)
		{
			var bcmDocument = _bcmConverter.UpdateBcmFromSdlxliff(localFilePath, originalBcmDocumentPath,
												(CultureCode)languageDirection.SourceLanguage.CultureInfo,
												(CultureCode)languageDirection.TargetLanguage.CultureInfo);
			return _syncronizeBcmFiles.SynchronizeIds(originalBcmDocumentPath, bcmDocument);
		}

		private async Task<IProjectOperationResult> ValidateTaskFileAsync(ITaskManagementService taskManagementService, IProject project)
		{
			// The task Guid is converted to a Mongo id before checking the assignment.
			var isTaskAssignedToCurrentUser = await taskManagementService.IsTaskAssignedToCurrentUser(GuidToMongoIdConverter.ConvertToMongoId(_manualTask.Id), _studioBFFService);

			if (!isTaskAssignedToCurrentUser)
			{
				return new SimpleBooleanProjectOperationResult()
				{
					IsSuccesful = false,
					Result = StringResources.CompleteTaskOperation_AssignedToAnotherUser
				};
			}

			var filesMetadataSettings = project.Settings.GetSettingsGroup<LanguageCloudFilesSettings>().FilesMetadata;
			var projectFile = _manualTask.TranslatableFiles.First().ProjectFile;
			// The null-conditional treats a missing metadata list the same as a missing entry, and
			// both end in NotAccepted.
			var fileMetadata = filesMetadataSettings?.FirstOrDefault(m => m.Id.Equals(projectFile.Guid));

			if (fileMetadata == null)
			{
				return new SimpleBooleanProjectOperationResult()
				{
					IsSuccesful = false,
					Result = StringResources.CompleteTaskOperation_NotAccepted
				};
			}
			// Null tells ExecuteAsync that validation passed.
			return null;
		}

		/// <summary>
		/// All instances compare equal, and the constant hash below keeps GetHashCode consistent
		/// with that.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is CompleteTaskFileInLanguageCloudOperation;
		}
		public override int GetHashCode()
		{
			return 72896117;
		}
	}
}
