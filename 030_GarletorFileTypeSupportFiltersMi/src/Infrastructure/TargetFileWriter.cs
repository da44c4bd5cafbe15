using System;
using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    /// <summary>
    /// Writes a part of the target package: reads the part of the unpacked original and lets the
    /// writer routes the configuration sets up write it, with what they change, to the same place
    /// in the target folder.
    /// </summary>
    internal class TargetFileWriter
    {
        private readonly IFileService _fileService;
        private readonly DispatchingParserService _dispatchingParserService;

        public TargetFileWriter(IFileService fileService, DispatchingParserService dispatchingParserService)
        {
            _fileService = fileService;
            _dispatchingParserService = dispatchingParserService;
        }

        /// <summary>
        /// The path selector gives the part's path under the folder it is given: the unpacked
        /// original's, then the target's. The writer is handed to the routes before the part is read.
        /// </summary>
        public virtual void WriteTargetFile(WriterInformation writerInformation, Func<string, string> partPath,
            IDispatcherConfiguration writerDispatcherConfiguration, Action<MarkupWriter.MarkupWriter> setMarkupWriter)
        {
            var sourcePath = partPath(writerInformation.ExtractedArchivePath);
            var targetPath = partPath(writerInformation.TargetArchiveFolderPath);

            var targetFolder = Path.GetDirectoryName(targetPath);
            if (!string.IsNullOrEmpty(targetFolder))
            {
                Directory.CreateDirectory(targetFolder);
            }

            // The parts are written as UTF-8 without a byte order mark, as Office writes them.
            using (var textWriter = _fileService.Write(targetPath, new UTF8Encoding(false)))
            {
                setMarkupWriter(new MarkupWriter.MarkupWriter(textWriter));
                _dispatchingParserService.Process(() => _fileService.Open(sourcePath), writerDispatcherConfiguration);
            }
        }
    }
}
