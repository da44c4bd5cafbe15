/*
 * Writes a PowerPoint package from an extracted archive folder into a target folder, then zips
 * that folder into a stream. Process records the writer information in the shared writer context,
 * loads part paths and presentation paths from the extracted folder, runs every part writer in
 * list order, and finally copies extracted content into the target folder. WriteToStream only
 * compresses the target folder, so it has output to send only after Process has filled that
 * folder.
 */
using System.Collections.Generic;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Archive
{
    internal class ArchiveWriter
    {
        private readonly PowerPointWriterContext _powerPointWriterContext;
        private readonly ArchiveContentCopier _archiveContentCopier;
        private readonly IFileService _fileService;
        private readonly PresentationPathsIdentifier _presentationPathsIdentifier;
        private readonly ArchivePartPathsIdentifierWriter _archivePartPathsIdentifierWriter;
        /// <summary>
        /// Part writers run in the order this sequence yields them, with no arguments; each one has
        /// to find its input through its own injected dependencies.
        /// </summary>
        private readonly IEnumerable<IArchivePartWriter> _archivePartWriters;

        public ArchiveWriter(PowerPointWriterContext powerPointWriterContext,
                             ArchiveContentCopier archiveContentCopier,
                             IFileService fileService,
                             PresentationPathsIdentifier presentationPathsIdentifier,
                             ArchivePartPathsIdentifierWriter archivePartPathsIdentifierWriter,
                             IEnumerable<IArchivePartWriter> archivePartWriters)
        {
            _powerPointWriterContext = powerPointWriterContext;
            _archiveContentCopier = archiveContentCopier;
            _fileService = fileService;
            _presentationPathsIdentifier = presentationPathsIdentifier;
            _archivePartPathsIdentifierWriter = archivePartPathsIdentifierWriter;
            _archivePartWriters = archivePartWriters;
        }

        /// <summary>
        /// Runs the whole write into writerInformation.TargetArchiveFolderPath and produces nothing
        /// on a stream; call WriteToStream afterwards to get the compressed result.
        /// </summary>
        public void Process(WriterInformation writerInformation)
        {
            // Stored first so that anything holding this same context instance can read the writer
            // information during the path loading and part writing that follow.
            RegisterWriterInformation(writerInformation);

            LoadArchivePaths(writerInformation);
            LoadPresentationPaths(writerInformation);

            // Each writer's Execute runs to completion before the next starts, so an exception in
            // one writer stops the loop and skips the copy step below.
            WriteArchiveParts();
            // Runs after the part writers, reading from ExtractedArchivePath and writing into
            // TargetArchiveFolderPath.
            CopyNotProcessedFiles(writerInformation);
        }

        private void LoadArchivePaths(WriterInformation writerInformation)
        {
            _archivePartPathsIdentifierWriter.LoadPaths(writerInformation.ExtractedArchivePath);
        }

        /// <summary>
        /// Compresses whatever is currently in TargetArchiveFolderPath; if Process has not run for
        /// this writer information, that folder holds none of its output.
        /// </summary>
        public void WriteToStream(WriterInformation writerInformation, Stream outputStream)
        {
            CompressArchiveToOutputStream(writerInformation, outputStream);
        }

        private void RegisterWriterInformation(WriterInformation writerInformation)
        {
            _powerPointWriterContext.WriterInformation = writerInformation;
        }

        private void LoadPresentationPaths(WriterInformation writerInformation)
        {
            _presentationPathsIdentifier.LoadPaths(writerInformation.ExtractedArchivePath);
        }

        private void WriteArchiveParts()
        {
            foreach (var archivePartWriter in _archivePartWriters)
            {
                archivePartWriter.Execute();
            }
        }

        private void CopyNotProcessedFiles(WriterInformation writerInformation)
        {
            _archiveContentCopier.Execute(writerInformation.ExtractedArchivePath, writerInformation.TargetArchiveFolderPath);
        }

        private void CompressArchiveToOutputStream(WriterInformation writerInformation, Stream outputStream)
        {
            _fileService.Compress(writerInformation.TargetArchiveFolderPath, outputStream);
        }
    }
}
