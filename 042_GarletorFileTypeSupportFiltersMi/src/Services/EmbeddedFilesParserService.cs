using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// Hands an embedded file (a workbook) on as sub-content of its own file type: a structure
    /// paragraph unit marks where it stands and names its part (relative to the word folder), for
    /// the writer to put the translated file back.
    /// </summary>
    internal class EmbeddedFilesParserService
    {
        private const string EmbeddedFileRelativePathMetaKey = "EmbeddedFileRelativePath";

        private readonly SharedContext _sharedContext;
        private readonly IPublishSubContent _publishSubContent;
        private readonly IFileService _fileService;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly Func<IBilingualContentHandler> _contentHandler;

        public EmbeddedFilesParserService(SharedContext sharedContext, IPublishSubContent publishSubContent, IFileService fileService,
            GarletorFrameworkService garletorFrameworkService, Func<IBilingualContentHandler> contentHandler)
        {
            _sharedContext = sharedContext;
            _publishSubContent = publishSubContent;
            _fileService = fileService;
            _garletorFrameworkService = garletorFrameworkService;
            _contentHandler = contentHandler;
        }

        public virtual void ProcessEmbeddedFile(string relativePathToWordFolder, string fileTypeDefinitionId)
        {
            // The relationship target comes from the package, so one that leads out of the unpacked folder is not read.
            var fullPath = Path.GetFullPath(Path.Combine(_sharedContext.ExtractedArchivePath, "word", relativePathToWordFolder));
            if (!DrawingML.ThemeFileProcessorService.IsInsideFolder(_sharedContext.ExtractedArchivePath, fullPath) || !_fileService.FileExists(fullPath))
            {
                return;
            }

            var paragraphUnit = _garletorFrameworkService.CreateStructureParagraphUnit();
            paragraphUnit.SetDefaultContextMetadata(EmbeddedFileRelativePathMetaKey, relativePathToWordFolder);
            _contentHandler().ProcessParagraphUnit(paragraphUnit);

            using (var subContentStream = new MemoryStream())
            {
                using (var fileStream = _fileService.Open(fullPath))
                {
                    fileStream.CopyTo(subContentStream);
                }

                subContentStream.Position = 0;
                _publishSubContent.PublishContent(fileTypeDefinitionId, subContentStream);
            }
        }
    }
}
