/*
 * Writes the embedded file contents collected during processing to disk beside the target
 * presentation, then reports a note asking for embedded content to be refreshed. Execute runs only
 * when EmbeddedFilesWriterContext holds stored bytes. Each entry's relative path is combined with
 * the target archive folder and the presentation's own folder, and the result is checked to stay
 * inside the target folder. The parent directory is then created if it is missing, and the file is
 * written through IFileService. Entries that resolve outside the target folder are skipped without
 * any message.
 */
using System.Collections.Generic;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Resources;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.EmbeddedFiles
{
    internal class EmbeddedFilesWriter : IArchivePartWriter
    {
        private readonly PowerPointWriterContext _powerPointWriterContext;
        private readonly EmbeddedFilesWriterContext _embeddedFilesWriterContext;
        private readonly IFileService _fileService;
        private readonly System.Func<MessageReporterService> _messageReporter;

        public EmbeddedFilesWriter(PowerPointWriterContext powerPointWriterContext, 
             EmbeddedFilesWriterContext embeddedFilesWriterContext, 
            IFileService fileService,
            System.Func<MessageReporterService> messageReporter)
        {
            _powerPointWriterContext = powerPointWriterContext;
            _embeddedFilesWriterContext = embeddedFilesWriterContext;
            _fileService = fileService;
            _messageReporter = messageReporter;
        }

        public void Execute()
        {
            // The check is on stored contents only, so the note is reported even when
            // IsInsideFolder later skips every entry.
            if (_embeddedFilesWriterContext.HasEmbeddedContents())
            {
                WriteEmbeddedContentStreamsToFiles(_powerPointWriterContext.WriterInformation.TargetArchiveFolderPath);
                ShowRefreshNeededMessage();
            }
        }

        private void WriteEmbeddedContentStreamsToFiles(string targetFolderPath)
        {
            var presentationFolder = GetPresentationFolder();
            foreach (var embeddedContent in _embeddedFilesWriterContext.EmbeddedContents())
            {
                var relativePath = embeddedContent.Key;
                var content = embeddedContent.Value;
                // Example: target folder C:\out, presentation path ppt/presentation.xml and key
                // embeddings/a.xlsx give C:\out\ppt\embeddings\a.xlsx. A rooted key makes
                // Path.Combine drop the earlier parts, and the check below then fails for it.
                var targetContentPath = Path.Combine(targetFolderPath, presentationFolder, relativePath);
                if (!IsInsideFolder(targetFolderPath, targetContentPath))
                {
                    continue;
                }
                EnsureTargetFolderExists(targetContentPath);
                CopyEmbeddedContentToFile(content, targetContentPath);
            }
        }
        private void CopyEmbeddedContentToFile(byte[] embeddedContent, string filePath)
        {
            using (var stream = new MemoryStream(embeddedContent))
            using (var fileStream = _fileService.Write(filePath))
            {
                stream.CopyTo(fileStream);
            }
        }

        private static bool IsInsideFolder(string folderPath, string path)
        {
            // Both paths are made absolute, so .. segments are resolved before the comparison. An
            // empty or null folder stands for the current directory.
            var folderFullPath = Path.GetFullPath(string.IsNullOrEmpty(folderPath) ? "." : folderPath);
            // The trailing separator keeps a sibling folder such as C:\output from passing as
            // inside C:\out. The comparison ignores case.
            if (!folderFullPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                folderFullPath += Path.DirectorySeparatorChar;
            }
            var fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(folderFullPath, System.StringComparison.OrdinalIgnoreCase);
        }

        private string GetPresentationFolder()
        {
            var filePath = _powerPointWriterContext.RelativePresentationPath;
            // A presentation path with no directory part, or a null one, yields an empty folder,
            // so files land directly under the target folder.
            return Path.GetDirectoryName(filePath) ?? string.Empty;
        }

        private void EnsureTargetFolderExists(string targetPath)
        {
            // The parent of the target file path is the folder that will hold the file, and it is
            // created only when it does not exist yet.
            var fileDirectory = _fileService.GetDirectoryInfo(targetPath).Parent;
            if (!fileDirectory.Exists)
            {
                fileDirectory.Create();
            }
        }

        private void ShowRefreshNeededMessage()
        {
            _messageReporter.Invoke().ReportMessage(
                            "PresentationML v. 1", ErrorLevel.Note,
                            PowerPointStringResources.RefreshEmbeddedContent, null, null);
        }
    }
}
