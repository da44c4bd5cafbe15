/*
 * Passes an embedded file into the bilingual output in two steps. First, a structure paragraph
 * unit that carries the file's relative path as metadata goes to the content handler. Then the
 * file's bytes are published as sub-content under the given file type definition id. The marker
 * unit is output before publishing, so it comes ahead of the sub-content in the stream of content.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.EmbeddedFiles
{
    /// <summary>
    /// Hands an embedded file (such as a workbook) on as sub-content of its own file type: a
    /// structure paragraph unit marks where it stands and names its part, for the writer to put
    /// the translated file back.
    /// </summary>
    internal class EmbeddedFileProcessor
    {
        private const string EmbeddedFileRelativePathMetaKey = "EmbeddedFileRelativePath";

        private readonly IPublishSubContent _publishSubContent;
        private readonly IFileService _fileService;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly Func<IBilingualContentHandler> _contentHandler;

        public EmbeddedFileProcessor(IPublishSubContent publishSubContent, IFileService fileService,
            GarletorFrameworkService garletorFrameworkService, Func<IBilingualContentHandler> contentHandler)
        {
            _publishSubContent = publishSubContent;
            _fileService = fileService;
            _garletorFrameworkService = garletorFrameworkService;
            _contentHandler = contentHandler;
        }

        public void Process(string fullPath, string relativePath, string fileTypeDefinitionId)
        {
            // A null or empty path, or a file that the file service can't find, produces nothing:
            // neither the marker unit nor the sub-content.
            if (string.IsNullOrEmpty(fullPath) || !_fileService.FileExists(fullPath))
            {
                return;
            }

            var paragraphUnit = _garletorFrameworkService.CreateStructureParagraphUnit();
            // Only the relative path is stored in the metadata; the full path is used just to read
            // the file.
            paragraphUnit.SetDefaultContextMetadata(EmbeddedFileRelativePathMetaKey, relativePath);
            // The content handler is obtained from the factory at call time, not held from the
            // constructor.
            _contentHandler().ProcessParagraphUnit(paragraphUnit);

            using (var subContentStream = new MemoryStream())
            {
                using (var fileStream = _fileService.Open(fullPath))
                {
                    // The whole file is copied into memory, so the file stream is closed before
                    // publishing starts.
                    fileStream.CopyTo(subContentStream);
                }

                // After CopyTo the position is at the end, so it must be rewound or the publisher
                // would start reading past the data.
                subContentStream.Position = 0;
                _publishSubContent.PublishContent(fileTypeDefinitionId, subContentStream);
            }
        }
    }
}
