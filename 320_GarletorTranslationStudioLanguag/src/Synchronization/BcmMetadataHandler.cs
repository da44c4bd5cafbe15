/*
 * Reads and stores BCM document metadata (version, origin and timestamp) for project files. When
 * the stored item's origin is "Studio", the latest metadata for that single file is fetched from
 * the StudioBFF service; otherwise the stored values are returned as they are. SetFileMetadata
 * saves server metadata together with a CRC of the local file.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Bcm;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingTypes;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.Synchronization
{
	public class BcmMetadataHandler : IBcmMetadataHandler
	{
		private const string MetadataOrigin = "Studio";
		/// <summary>
		/// Requires a four-digit year, milliseconds and a literal T and Z, or ParseExact throws
		/// FormatException. Because Z is quoted as a literal, the parsed DateTime has Kind
		/// Unspecified, not Utc.
		/// </summary>
		private const string TimestampPattern = "yyyy-MM-dd'T'HH:mm:ss.fff'Z'";

		private readonly IStudioBFFService _studioBFFService;
		private readonly IFilesMetadataSettingsManager _filesMetadataSettingsManager;
		private readonly ICyclicRedundacyChecker _crcWrapper;

		public BcmMetadataHandler(
			IStudioBFFService studioBFFService,
			IFilesMetadataSettingsManager filesMetadataSettingsManager,
			ICyclicRedundacyChecker crcWrapper)
		{
			_studioBFFService = studioBFFService;
			_filesMetadataSettingsManager = filesMetadataSettingsManager;
			_crcWrapper = crcWrapper;
		}

		public async Task<BcmDocumentMetadataExpanded> GetLatestFileMetadataAsync(
			Guid projectId,
			Guid fileId,
			FileMetadataItem fileMetadataItem)
		{
			// This is an ordinal, case-sensitive comparison, so only an exact "Studio" triggers
			// the remote fetch.
			if (fileMetadataItem.Origin == MetadataOrigin)
			{
				var bcmDocumentMetadataResponse = await _studioBFFService.GetBcmDocumentsMetaDataAsync(projectId.ToString(), new[] { fileId.ToString() }, false, false);
				// Only one file Id was requested, so the first item is the one for fileId.
				var documentMetadata = bcmDocumentMetadataResponse.Items.FirstOrDefault();
				return new BcmDocumentMetadataExpanded
				{
					Timestamp = DateTime.ParseExact(documentMetadata.TimeStamp, TimestampPattern, System.Globalization.CultureInfo.InvariantCulture),
					Origin = documentMetadata.Origin,
					Version = documentMetadata.Version
				};
			}

			return new BcmDocumentMetadataExpanded
			{
				Timestamp = DateTime.ParseExact(fileMetadataItem.TimeStamp, TimestampPattern, System.Globalization.CultureInfo.InvariantCulture),
				Origin = fileMetadataItem.Origin,
				Version = fileMetadataItem.Version
			};
		}

		/// <summary>
		/// Stores the server's version, origin and timestamp together with the CRC of the local
		/// file as it is now. The original BCM document path is kept from the existing item.
		/// </summary>
		public void SetFileMetadata(Guid fileId, DocumentMetadataModel documentMetadata, string localFilePath, FileMetadataItem fileMetadataItem)
		{
			_filesMetadataSettingsManager.SetFileMetadata(
				fileId,
				documentMetadata.Version,
				documentMetadata.Origin,
				documentMetadata.TimeStamp,
				_crcWrapper.GetFileCRC(localFilePath),
				fileMetadataItem.OriginalBcmDocumentPath);
		}
	}
}
