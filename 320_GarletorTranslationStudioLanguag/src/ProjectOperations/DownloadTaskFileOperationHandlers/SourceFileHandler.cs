/*
 * Makes sure a task's source file is on disk. If the first revision's local path is missing, it
 * downloads that revision's bytes. If the file has more than one revision and the latest
 * revision's local file is missing, it fetches the file's BCM document and hands it to the
 * converter to produce SDLXLIFF.
 */
using Microsoft.Extensions.Logging;
using Garletor.ProjectApi;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.Core.Exceptions;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations.DownloadTaskFileOperationHandlers
{
	public class SourceFileHandler : ISourceFileHandler
	{
		private readonly ILogger<SourceFileHandler> _logger;
		private readonly IBcmConverter _bcmConverter;
		private readonly IFile _fileWrapper;

		public SourceFileHandler(ILogger<SourceFileHandler> logger, IBcmConverter bcmConverter, IFile fileWrapper)
		{
			_logger = logger;
			_bcmConverter = bcmConverter;
			_fileWrapper = fileWrapper;
		}

		public async Task DownloadAndGenerateSourceFileAsync(IProject project, IStudioBFFService bffService,
			ILanguageFile sourceFile)
		{
			try
			{
				var sourceFileInfo = _fileWrapper.FileInfo(sourceFile.Revisions.FirstOrDefault().LocalFilePath);

				// An existing local copy is kept, so repeated calls download nothing.
				if (!sourceFileInfo.Exists)
				{
					var originalFileBytes = await bffService.DownloadFileAsync(sourceFile.Revisions.FirstOrDefault().Guid.ToString()).ConfigureAwait(false);

					// The parent folder is created first so the write can succeed on a fresh path.
					sourceFileInfo.Directory.Create();
					_fileWrapper.WriteAllBytes(sourceFileInfo.FullName, originalFileBytes);
				}
			}
			catch (ApiErrorException ex)
			{
				// Only API errors are caught and logged here, and the revision step below still
				// runs.
				_logger.LogError(ex, ex.Message);
			}

			if (sourceFile.Revisions.Length > 1)
			{
				var sourceRevisionFileInfo = _fileWrapper.FileInfo(sourceFile.LatestRevision.LocalFilePath);

				if (!sourceRevisionFileInfo.Exists)
				{
					var fileOriginalDocument = await bffService.GetBcmDocumentAsync(project.Guid.ToString(), sourceFile.Guid.ToString()).ConfigureAwait(false);
					await _bcmConverter.ConvertToSdlxliff(fileOriginalDocument, sourceFile, bffService, null).ConfigureAwait(false);
				}
			}
		}
	}
}
