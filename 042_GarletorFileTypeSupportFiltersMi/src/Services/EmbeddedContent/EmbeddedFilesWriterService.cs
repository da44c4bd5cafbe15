/*
 * Collects embedded sub-content streams during conversion and later writes them out as files under
 * the target folder. StoreEmbeddedContentStream reads a pipe-separated list of relative paths from
 * the persistent conversion metadata and passes it, with the stream, to the shared
 * SubContentWriterContext, which holds the contents keyed by relative path. Execute runs only when
 * CanExecute finds stored sub-content. It writes each entry beneath the folder's Word path, skips
 * any path that resolves outside the target folder, and then reports a note that the embedded
 * content needs refreshing.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.EmbeddedContent
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
    using System;
    using System.IO;
    using Context;
    using Core.Constants;
    using Core.Services;
    using Framework.NativeApi;
    using Writer.FileWriters;
	using Resources;

    internal class EmbeddedFilesWriterService : IWriterService
    {
        private readonly Func<IPersistentFileConversionProperties> _persistentPropertiesFactory;
        private readonly Func<MessageReporterService> _messageReporter;
        private readonly IFileService _fileService;
        private readonly SubContentWriterContext _subContentWriterContext;

        public EmbeddedFilesWriterService(
			Func<IPersistentFileConversionProperties> persistentPropertiesFactory,
			Func<MessageReporterService> messageReporter,
			SubContentWriterContext subContentWriterContext,
			IFileService fileService)
        {
            _persistentPropertiesFactory = persistentPropertiesFactory;
            _messageReporter = messageReporter;
            _subContentWriterContext = subContentWriterContext;
            _fileService = fileService;
        }

        /// <summary>
        /// The properties come from the factory on every call and are not cached at construction.
        /// If the metadata value is null or empty, the stream is ignored.
        /// </summary>
        public void StoreEmbeddedContentStream(Stream subContentStream)
        {
            var persistentProperties = _persistentPropertiesFactory();
            var embeddedFileRelativePaths = persistentProperties.GetMetaData(WordSubcontentConstants.EmbeddedRelativeFilePathsMetaKey);

            if (string.IsNullOrEmpty(embeddedFileRelativePaths))
                return;

            // For example, "a.bin|b.bin" gives two paths. An empty segment, as in "a.bin||b.bin",
            // stays in the array as an empty string.
            var relativePaths = embeddedFileRelativePaths.Split('|');
            _subContentWriterContext.StoreEmbeddedContentStream(relativePaths, subContentStream);
        }

        public bool CanExecute(SequencedFilesWriterServiceConfiguration configuration)
        {
            return _subContentWriterContext.HasSubContent();
        }

        public void Execute(SequencedFilesWriterServiceConfiguration configuration)
        {
            // Files are written before the note is reported, so the note appears only after every
            // entry has been tried without an exception.
            WriteSubContentStreamsToFiles(configuration.TargetFolderPath);
            ShowRefreshNeededMessage();
        }

        private void WriteSubContentStreamsToFiles(string targetFolderPath)
        {
            foreach (var embeddedContentKeyValue in _subContentWriterContext.SubContents())
            {
                var embeddedFileRelativePath = embeddedContentKeyValue.Key;
                var subContent = embeddedContentKeyValue.Value;
                var embeddedFilePath = BuildEmbeddedFilePath(targetFolderPath, embeddedFileRelativePath);

                if (!IsInsideFolder(targetFolderPath, embeddedFilePath))
                    continue;

                CopySubContentToFile(subContent, embeddedFilePath);
            }
        }

        /// <summary>
        /// Turns both paths into absolute form and checks, ignoring case, that the file path starts
        /// with the folder path. An empty or null folder counts as the current directory.
        /// </summary>
        private static bool IsInsideFolder(string folderPath, string filePath)
        {
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(folderPath) ? "." : folderPath);
            // The trailing separator stops a sibling folder from matching. With a base of C:\out,
            // the file C:\out2\x.bin would pass a plain prefix test. With C:\out\ it fails, and so
            // does a relative path like ..\..\..\x.bin that climbs above the folder.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;

            return Path.GetFullPath(filePath).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private static string BuildEmbeddedFilePath(string folderPath, string embeddedFileRelativePath)
        {
            // Normalize applies Unicode normalization form C to the relative path before the parts
            // are combined.
            return Path.Combine(folderPath, ArchiveStructureConstants.WordPath, embeddedFileRelativePath.Normalize());
        }

        private void CopySubContentToFile(byte[] subContent, string filePath)
        {
            // Both streams are disposed even if the copy throws.
            using (var memoryStream = new MemoryStream(subContent))
            using (var fileStream = _fileService.Write(filePath))
            {
                memoryStream.CopyTo(fileStream);
            }
        }

        private void ShowRefreshNeededMessage()
        {
			_messageReporter().ReportMessage("WordprocessingML v. 2", ErrorLevel.Note, StringResources.RefreshEmbeddedContent, null, null);
		}
    }
}
