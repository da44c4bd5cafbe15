/*
 * Writes the numbering part of the document. A document writer from the factory replays the source
 * numbering file into the target folder. The numbering context supplies the translated paragraph
 * units for it one at a time. The shared docx context is pointed at the numbering path first.
 * After that, each queued unit is made current and processed in turn.
 */
using System;
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters
{
    internal class NumberingWriter : IWriterService
    {
        private readonly Func<DocumentWriter> _documentWriterFactory;
        private readonly DocxWriterContext _docxWriterContext;
        private readonly IFileService _fileService;
        private readonly NumberingWriterContext _numberingWriterContext;

        public NumberingWriter(Func<DocumentWriter> documentWriterFactory
            , DocxWriterContext docxWriterContext
            , IFileService fileService
            , NumberingWriterContext numberingWriterContext)
        {
            _documentWriterFactory = documentWriterFactory;
            _docxWriterContext = docxWriterContext;
            _fileService = fileService;
            _numberingWriterContext = numberingWriterContext;
        }

        public bool CanExecute(SequencedFilesWriterServiceConfiguration configuration)
        {
            // Both conditions must hold: the numbering context must have translated units, and the
            // numbering file must exist in the extracted archive. Otherwise nothing is written.
            return _numberingWriterContext.HasParagraphUnits()
                   && FileExistsAt(configuration.ExtractedArchivePath);
        }

        public void Execute(SequencedFilesWriterServiceConfiguration configuration)
        {
            WriteNumberingFile(configuration.ExtractedArchivePath, configuration.TargetFolderPath);
        }

        private void WriteNumberingFile(string extractedArchivePath, string targetFolderPath)
        {

            using (var numberingWriter = _documentWriterFactory())
            {                
                // The shared context's current file path is set before Initialize, so any code
                // that reads it during processing sees the numbering part.
                _docxWriterContext.CurrentFilePath = ArchiveStructureConstants.NumberingPath;
                numberingWriter.Initialize(extractedArchivePath, targetFolderPath, ArchiveStructureConstants.NumberingPath);
                
                // Each pass makes the next queued unit current and processes up to it. The loop
                // can only end because SetCurrentParagraphUnit takes units off the queue; with
                // three units it runs three times.
                while (_numberingWriterContext.ParagraphUnits.Any())
                {
                    _numberingWriterContext.SetCurrentParagraphUnit();

                    numberingWriter.Process();
                }
                // One more Process call after the queue is empty, so content that follows the last
                // translated unit is still written; no unit is current for it.
                _numberingWriterContext.SetCurrentParagraphUnit();
                numberingWriter.Process();
            }
        }

        private bool FileExistsAt(string extractedArchivePath)
        {
            // The numbering path is relative to the archive root, so it is joined to the extracted
            // folder before the existence check.
            var numberingFilePath = Path.Combine(extractedArchivePath, ArchiveStructureConstants.NumberingPath);
            return _fileService.GetFileInfo(numberingFilePath).Exists;
        }
    }
}
