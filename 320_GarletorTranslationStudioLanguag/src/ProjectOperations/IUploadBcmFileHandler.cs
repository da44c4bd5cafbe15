/*
 * Declares the upload of a BCM document for one project file of a task, together with its file
 * metadata, local path and translatable file. delayRetry defaults to 300 when omitted.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingTypes;

using System;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
	public interface IUploadBcmFileHandler
	{
		Task UploadDocumentToBcmService(Guid projectId, string taskId, Guid fileId, Document bcmDocument,
			FileMetadataItem fileMetadataItem, string localFilePath, ITranslatableFile translatableFile, int delayRetry = 300);
	}
}
