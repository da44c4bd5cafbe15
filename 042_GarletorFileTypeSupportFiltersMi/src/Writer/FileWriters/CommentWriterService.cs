/*
 * Rewrites the comments part of an extracted archive into the target folder, but only when that
 * part exists in the extracted archive. Execute first points the shared DocxWriterContext at the
 * comments path. It then builds a fresh DocumentWriter and initializes it for that path. Process
 * runs once for each paragraph unit that the CommentWriterContext still holds, and once more after
 * the loop. The writer is disposed when the method returns.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using System;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters
{
    internal class CommentWriterService: IWriterService
    {
        /// <summary>
        /// Invoked once per run, so each call to WriteCommentFile works with its own writer
        /// instance.
        /// </summary>
        private readonly Func<DocumentWriter> _documentWriterFactory;
        private readonly DocxWriterContext _docxWriterContext;
        private readonly CommentWriterContext _commentWriterContext;
        private readonly IFileService _fileService;

        public CommentWriterService(
            Func<DocumentWriter> docWriterFactory,
            DocxWriterContext docxWriterContext,
            CommentWriterContext commentWriterContext,
            IFileService fileService)
        {
            _documentWriterFactory = docWriterFactory;
            _docxWriterContext = docxWriterContext;
            _commentWriterContext = commentWriterContext;
            _fileService = fileService;
        }

        public virtual bool CanExecute(SequencedFilesWriterServiceConfiguration configuration)
        {
            return FileExistsAt(configuration.ExtractedArchivePath);
        }

        public virtual void Execute(SequencedFilesWriterServiceConfiguration configuration)
        {
            WriteCommentFile(configuration.ExtractedArchivePath, configuration.TargetFolderPath);
        }

        private void WriteCommentFile(string extractedArchivePath, string targetFolderPath)
        {
            using var writer = _documentWriterFactory();

            // Set before the writer is initialized or processed, so anything reading the shared
            // context during this run sees the comments path.
            _docxWriterContext.CurrentFilePath = ArchiveStructureConstants.CommentsPath;
            writer.Initialize(
                extractedArchivePath,
                targetFolderPath,
                ArchiveStructureConstants.CommentsPath);

            // Each pass moves the next waiting unit into the current slot before Process runs, so
            // Process always works with that unit; the loop ends once HasParagraphUnits reports
            // none left.
            while (_commentWriterContext.HasParagraphUnits())
            {
                _commentWriterContext.SetCurrentParagraphUnit();
                writer.Process();
            }

            // One more Process after the loop writes whatever follows the last comment, and it
            // still runs when there were no comment units; no unit is current for it.
            _commentWriterContext.SetCurrentParagraphUnit();
            writer.Process();
        }
        
        private bool FileExistsAt(string extractedArchivePath)
        {
            // The comments path constant is taken as relative to the extraction root, so the check
            // looks inside the extracted archive, not in the target folder.
            var commentFilePath = Path.Combine(extractedArchivePath, ArchiveStructureConstants.CommentsPath);

            return _fileService.GetFileInfo(commentFilePath).Exists;
        }
    }
}
