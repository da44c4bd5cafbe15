/*
 * Builds an upload handler bound to one BFF service, project and logger, so
 * UploadDocumentToBcmService does not take them as arguments.
 */
using Microsoft.Extensions.Logging;

using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.ProjectOperations;

namespace Garletor.TranslationStudio.LanguageCloud.Synchronization
{
	public interface IUploadBcmFileHandlerBuilder
	{
		IUploadBcmFileHandler GetUploadBcmFileHandler(
			IStudioBFFService studioBFFService,
			IProject project,
			ILogger logger);
	}
}
