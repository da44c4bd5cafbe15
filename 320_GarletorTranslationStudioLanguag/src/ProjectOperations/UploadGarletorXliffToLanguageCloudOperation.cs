using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Core.Bcm.BcmConverters;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Synchronization;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
	/// <summary>
	/// Uploads bilingual files of a cloud project to the cloud as the documents of their files: the file versions handler
	/// first takes the cloud's copy of a file where that should replace the local one, then each file is read as a
	/// content model document (over the document it was downloaded as, so that it keeps its ids) and uploaded for its
	/// task with its statistics. Arguments: the translatable files, and optionally the id of
	/// the task they are uploaded for (else each file's current task).
	/// </summary>
	public class UploadGarletorXliffToLanguageCloudOperation : IProjectOperation
	{
		private const string OperationId = "UploadGarletorXliffToLanguageCloudOperation";

		private readonly IApiClientBuilder _apiClientBuilder;
		private readonly ILogger _logger;
		private readonly IFileVersionsHandlerBuilder _fileVersionsHandlerBuilder;
		private readonly IUploadBcmFileHandlerBuilder _uploadBcmFileHandlerBuilder;
		private readonly INotificationShower _notificationShower;

		public UploadGarletorXliffToLanguageCloudOperation(IProjectOperationSpecification specification,
			IApiClientBuilder apiClientBuilder,
			ILoggerFactory loggerFactory,
			IFileVersionsHandlerBuilder fileVersionsHandlerBuilder,
			IUploadBcmFileHandlerBuilder uploadBcmFileHandlerBuilder,
			INotificationShower notificationShower)
		{
			OperationSpecification = specification;
			_apiClientBuilder = apiClientBuilder;
			_logger = loggerFactory.CreateLogger<UploadGarletorXliffToLanguageCloudOperation>();
			_fileVersionsHandlerBuilder = fileVersionsHandlerBuilder;
			_uploadBcmFileHandlerBuilder = uploadBcmFileHandlerBuilder;
			_notificationShower = notificationShower;
		}

		public IProjectOperationSpecification OperationSpecification { get; private set; }

		public bool IsAllowed(IProject project, string operationId)
		{
			return OperationId.Equals(operationId, StringComparison.OrdinalIgnoreCase)
				   && OperationSpecification.IsSatisfiedBy(project);
		}

		public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
		{
			return Task.Run(() => ExecuteAsync(project, operationId, args)).Result;
		}

		public async Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
		{
			if (args == null || args.Length < 1 || !(args[0] is IEnumerable<ITranslatableFile> argumentFiles))
			{
				throw new ArgumentException(StringResources.UploadOperationArgumentError, nameof(args));
			}
			ITranslatableFile[] files = argumentFiles.ToArray();
			string taskId = args.Length > 1 ? args[1] as string : null;

			IStudioBFFService studioBFFService = _apiClientBuilder.BuildWithMultiTenant<IStudioBFFService, StudioBFFService>(project.AccountId);
			var fileVersionsHandler = _fileVersionsHandlerBuilder.BuildFileVersionsHandler(project);
			await fileVersionsHandler.DetermineFilesVersionsToBeUsedAsync(files).ConfigureAwait(false);
			IUploadBcmFileHandler uploadBcmFileHandler = _uploadBcmFileHandlerBuilder.GetUploadBcmFileHandler(studioBFFService, project, _logger);
			var metadatas = project.Settings.GetSettingsGroup<LanguageCloudFilesSettings>().FilesMetadata ?? new FileMetadataItemList();

			var failedFiles = new List<string>();
			foreach (ITranslatableFile file in files)
			{
				try
				{
					FileMetadataItem metadata = metadatas.FirstOrDefault(m => m.Id.Equals(file.Guid)) ?? new FileMetadataItem { Id = file.Guid };
					Document document = await ReadDocumentAsync(file.LocalFilePath, metadata.OriginalBcmDocumentPath).ConfigureAwait(false);
					string fileTaskId = taskId ?? (file.CurrentTaskFile?.Task == null
						? null
						: GuidToMongoIdConverter.ConvertToMongoId(file.CurrentTaskFile.Task.Id.ToGuidArray().First()));
					await uploadBcmFileHandler.UploadDocumentToBcmService(project.Guid, fileTaskId, file.Guid, document, metadata,
						file.LocalFilePath, file).ConfigureAwait(false);
				}
				catch (Exception ex)
				{
					_logger.LogError(ex, ex.Message);
					failedFiles.Add(file.CurrentFilename);
				}
			}

			if (failedFiles.Any())
			{
				failedFiles.Insert(0, StringResources.UploadFiles_Failed_NotificationDetails);
				_notificationShower.Create(StringResources.UploadFiles_Failed_NotificationTitle, project.Guid)
					.WithOwner(project.Guid)
					.WithAlwaysVisibleDetails(failedFiles)
					.WithClearAction("LCTaskNotificationGroup")
					.Show("LCTaskNotificationGroup", StringResources.TaskHandlerNotificationGroup_Title);
			}
			return new SimpleBooleanProjectOperationResult(!failedFiles.Any());
		}

		/// <summary>
		/// The bilingual file as a content model document: over the document it was downloaded as where that is kept
		/// (its ids, skeleton and structure stay), else read as a document of its own.
		/// </summary>
		private static async Task<Document> ReadDocumentAsync(string localFilePath, string originalBcmDocumentPath)
		{
			var converter = new FileToBcmConverter(localFilePath, LanguageRegistryApi.Instance.CultureMetadataManager)
			{
				GenerateFlatFormat = true,
				GenerateContextsDependencyFile = false
			};
			if (!string.IsNullOrEmpty(originalBcmDocumentPath) && System.IO.File.Exists(originalBcmDocumentPath))
			{
				var original = JsonConvert.DeserializeObject<Document>(System.IO.File.ReadAllText(originalBcmDocumentPath), new JsonSerializerSettings { MaxDepth = 200 });
				return await converter.ConvertToBcmDocumentAndUpdateAsync(original).ConfigureAwait(false);
			}
			var (document, _) = await converter.ConvertToBcmDocumentAndDependenciesAsync(1024).ConfigureAwait(false);
			return document;
		}
	}
}
