/*
 * Declares an asynchronous read of a project file's latest BCM metadata and a write that stores a
 * file's metadata against its local path and FileMetadataItem.
 */
using System;

using Garletor.ApiClientSdk.StudioBFF.Bcm;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ProjectApi.Settings.SettingTypes;

using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.Synchronization
{
	public interface IBcmMetadataHandler
	{
		Task<BcmDocumentMetadataExpanded> GetLatestFileMetadataAsync(Guid projectId, Guid fileId, FileMetadataItem fileMetadataItem);
		void SetFileMetadata(Guid fileId, DocumentMetadataModel documentMetadata, string localFilePath, FileMetadataItem fileMetadataItem);
	}
}
