/*
 * Decides, for files of a cloud project, whether the server copy of a file should replace the
 * local one. It compares the cloud file metadata with the metadata stored in the local project
 * settings. Handle makes this decision. When no local settings exist it may first build and save
 * them from the cloud values plus a CRC of the file on disk. It then checks origin, version and
 * timestamp, falling back to a CRC check or a yes/no prompt. The two async methods call Handle
 * and, when it returns true, close any open editor document, run "ProjectFileRefreshOperation" on
 * the project and show an error for a non-null result.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Force.Crc32;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.Core.Exceptions;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.ProjectSettings;
using Garletor.ProjectApi.Settings.SettingTypes;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Files.Interfaces;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.Common.Files
{
	public class FileVersionsHandler : IFileVersionsHandler
	{
		private readonly ILanguageCloudService _languageCloudService;
		private readonly IStudioBFFService _studioBFFService;
		private readonly IProjectsProvider _projectsProvider;
		private readonly ICloudMetadataProvider _cloudFileMetadataProvider;
		private readonly IEditorService _editorService;
		private readonly IMessageService _messageService;
		private readonly ILogger _logger;
		private readonly IFile _fileWrapper;
		private readonly INetworkConnectivity _networkConnectivity;

		public FileVersionsHandler(ILanguageCloudService languageCloudService, IStudioBFFService studioBFFService,
			IProjectsProvider projectsProvider, ICloudMetadataProvider cloudFileMetadataProvider,
			IEditorService editorService, IMessageService messageService, ILogger logger, IFile fileWrapper,
			INetworkConnectivity networkConnectivity)
		{
			_languageCloudService = languageCloudService;
			_studioBFFService = studioBFFService;
			_projectsProvider = projectsProvider;
			_cloudFileMetadataProvider = cloudFileMetadataProvider;
			_editorService = editorService;
			_messageService = messageService;
			_logger = logger;
			_fileWrapper = fileWrapper;
			_networkConnectivity = networkConnectivity;
		}

		/// <summary>
		/// Returns true when the server version should be downloaded. It returns false for projects
		/// that are not cloud projects, when not logged in, or when metadata is missing on either
		/// side.
		/// </summary>
		public bool Handle(ITranslatableFile file)
		{
			if (!file.Project.IsLCProject || !_languageCloudService.IsLoggedIn())
			{
				return false;
			}

			try
			{
				var projectId = file.Project.Guid;
				var cloudMetadata = _cloudFileMetadataProvider.GetMetaData(projectId, file.Guid);
				var filesMetadataHelper = new FilesMetadataHelper();
				var localMetadata = filesMetadataHelper.GetLocalFileSettings(_projectsProvider, projectId, file.Guid);


				if (localMetadata == null && cloudMetadata != null)
				{
					// No stored local settings, but cloud metadata exists and the file is missing on disk:
					// the server copy is taken without asking, skipping checksum and prompt.
					if (!_fileWrapper.Exists(file.LocalFilePath))
						return true;

					// The rebuilt local metadata copies origin, version and timestamp from the
					// cloud, so the comparison below yields AllFieldsMatch and Handle returns
					// false.
					localMetadata = ResolveLocalMetadata(cloudMetadata, file);
				}


				// Reached with local settings but no cloud metadata, or when the earlier branch
				// did not run; with nothing to compare, the local file is kept.
				if (cloudMetadata == null || localMetadata == null)
				{
					return false;
				}


				var metadataComparison = CompareMetadata(cloudMetadata, localMetadata);


				if (metadataComparison == MetadataComparison.AllFieldsMatch)
				{
					return false;
				}

				if (metadataComparison == MetadataComparison.TimestampDifferent)
				{
					// Only the timestamp differs, so the content is compared by CRC. The cloud CRC
					// comes from the metadata when present, otherwise from a separate lookup.
					var cloudCrc = cloudMetadata.CrcValue ??
					               _cloudFileMetadataProvider.GetCrc(projectId, file.Guid);

					if (cloudCrc == localMetadata.CrcValue)
					{
						// Equal CRCs return true here without asking the user.
						return true;
					}

					// The CRCs differ, so the user chooses.
					return GetUserInput(file.Filename, cloudMetadata.TimeStamp);
				}

				if (metadataComparison == MetadataComparison.FieldsDifferent)
				{
					// The origin or version differs, so the user is asked without a CRC check.
					return GetUserInput(file.Filename, cloudMetadata.TimeStamp);
				}
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "An error occured :");

				// Unauthorized errors, direct or as the inner exception of an AggregateException,
				// are wrapped with the file so callers can tell which file failed.
				if (ex is ApiUnauthorizedException apiUnauthorizedException)
				{
					throw new UnauthorizedFileAccessException(file, apiUnauthorizedException);
				}

				if (ex is AggregateException aggregateException)
				{
					if (aggregateException.InnerException is ApiUnauthorizedException innerUnauthorizedException)
					{
						throw new UnauthorizedFileAccessException(file, innerUnauthorizedException);
					}
				}

				// Offline errors, or any error while not online, mean keeping the local copy.
				// Other errors are rethrown with their original stack.
				if (ex is StudioOfflineException || _networkConnectivity.Status != ConnectivityStatus.OnLine)
				{
					return false;
				}

				throw;
			}

			return false;
		}

		/// <summary>
		/// Saves the result through FilesMetadataSettingsManager, so later calls find stored local
		/// settings. The BCM path is the latest revision path plus ".bcm", e.g. "doc.xlf" becomes
		/// "doc.xlf.bcm".
		/// </summary>
		private FileMetadataItem ResolveLocalMetadata(ICloudFileMetadata cloudMetaData, ITranslatableFile file)
		{
			var localMetaData = new FileMetadataItem()
			{
				Id = cloudMetaData.Id,
				Origin = cloudMetaData.Origin,
				TimeStamp = cloudMetaData.TimeStamp,
				Version = cloudMetaData.Version,
				OriginalBcmDocumentPath = file.LatestRevision.LocalFilePath + ".bcm"
			};

			// Reads the whole file into memory and takes a CRC-32C of it. A read failure surfaces
			// in Handle's catch block.
			var fileBytes = File.ReadAllBytes(file.LocalFilePath);
			var crcVal = Crc32CAlgorithm.Compute(fileBytes);
			localMetaData.CrcValue = crcVal;

			var settingManager = new FilesMetadataSettingsManager(file.Project);
			settingManager.SetFileMetadata(localMetaData.Id, localMetaData.Version, localMetaData.Origin,
				localMetaData.TimeStamp, localMetaData.CrcValue, localMetaData.OriginalBcmDocumentPath);

			return localMetaData;
		}

		/// <summary>
		/// Files are handled one after another, and each may show a prompt. A refresh error is
		/// reported per file and does not stop the loop.
		/// </summary>
		public async Task DetermineFilesVersionsToBeUsedAsync(ITranslatableFile[] files)
		{
			foreach (var file in files)
			{
				if (!Handle(file)) continue;
				_editorService.Documents.GetDocumentByFilePath(file.LocalFilePath)?.Close(true);

				var args = new object[]
				{
					_studioBFFService, file,
					new FilesMetadataSettingsManager(file.Project)
				};

				// The operation gets the BFF service, the file and a fresh settings manager as
				// positional arguments. Any non-null Result counts as a failure.
				var result = await file.Project.ExecuteOperationAsync(
					"ProjectFileRefreshOperation", args);

				if (result.Result != null) _messageService.ShowError(StringResources.RefreshFileError);
			}
		}

		/// <summary>
		/// Does the same refresh for one file, then reopens it in the editor at the given workflow
		/// stage. The return value reflects only Handle's decision, not whether the refresh
		/// succeeded.
		/// </summary>
		public async Task<bool> NeedToDownloadServerVersionAsync(ITranslatableFile file, WorkflowStage workflowStage)
		{
			var returnValue = false;
			if (Handle(file))
			{
				returnValue = true;
				_editorService.Documents.GetDocumentByFilePath(file.LocalFilePath)?.Close(true);

				var args = new object[]
				{
					_studioBFFService, file,
					new FilesMetadataSettingsManager(file.Project)
				};

				var result = await file.Project.ExecuteOperationAsync(
					"ProjectFileRefreshOperation", args);

				if (result.Result != null) _messageService.ShowError(StringResources.RefreshFileError);

				_editorService.OpenTranslatableFile(file, workflowStage);
			}

			return returnValue;
		}

		private MetadataComparison CompareMetadata(ICloudFileMetadata cloudMetadata,
			FileMetadataItem localMetadata)
		{
			// Origin and version must both match before the timestamp decides. For example, a null
			// local origin with version 3 on both sides and differing timestamps gives
			// TimestampDifferent.
			if (OriginsMatch(cloudMetadata, localMetadata) && VersionsMatch(cloudMetadata, localMetadata))
			{
				return TimeStampsMatch(cloudMetadata, localMetadata)
					? MetadataComparison.AllFieldsMatch
					: MetadataComparison.TimestampDifferent;
			}

			return MetadataComparison.FieldsDifferent;
		}

		private bool OriginsMatch(ICloudFileMetadata cloudMetadata, FileMetadataItem localMetadata)
		{
			// A null origin on either side counts as a match.
			return cloudMetadata.Origin == null || localMetadata.Origin == null ||
			       cloudMetadata.Origin.Equals(localMetadata.Origin);
		}

		private bool VersionsMatch(ICloudFileMetadata cloudMetadata, FileMetadataItem localMetadata)
		{
			return cloudMetadata.Version == localMetadata.Version;
		}

		private bool TimeStampsMatch(ICloudFileMetadata cloudMetadata, FileMetadataItem localMetadata)
		{
			// Timestamps are compared with Equals, so one instant written in two formats counts as
			// different.
			return cloudMetadata.TimeStamp.Equals(localMetadata.TimeStamp);
		}

		private bool GetUserInput(string filename, string cloudTimestamp)
		{
			// Try to parse the cloud timestamp over to a desired string format. The timestamp is always in the API as ISO8601, then we want to
			// present that to the user in the Studio's CultureInfo date/time format.
			string messagePart;
			// If parsing fails, the question is shown without the last-modified part.
			var hasTimestamp = DateTime.TryParse(cloudTimestamp, out var lastModifiedDateTime);
			if (hasTimestamp)
			{
				messagePart =
					$" ({StringResources.FileLastModifiedOn} {lastModifiedDateTime.ToLocalTime().ToString("F", System.Threading.Thread.CurrentThread.CurrentUICulture)})";
			}
			else
			{
				messagePart = string.Empty;
			}

			var result = _messageService.AskYesNoQuestion(
				string.Format(StringResources.DownloadFileVersionFromServerQuestion,
					filename, messagePart), StringResources.CaptionSynchronizeChanges);

			// Only Yes means the server version is taken.
			return result == Buttons.Yes;
		}
	}
}
