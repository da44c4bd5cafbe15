using System;
using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer
{
    /// <summary>
    /// Writes one part of the package again: the part is read as it was (through the writer
    /// routes of the dispatcher), and each call of Process goes on until the paragraph unit being
    /// written has been put in place of its content, or to the end of the part. The part being
    /// written is the TextWriter of the container while this writer is open.
    /// </summary>
    internal class DocumentWriter : IDisposable
    {
        private readonly Container _container;
        private readonly IFileService _fileService;
        private Stream _input;
        private TextWriter _output;
        private DocumentParser _parser;

        public DocumentWriter(Container container, IFileService fileService)
        {
            _container = container;
            _fileService = fileService;
        }

        /// <summary>
        /// The part (a path relative to both folders) is read from the extracted package and
        /// written to the target folder.
        /// </summary>
        public virtual void Initialize(string extractedArchivePath, string targetFolderPath, string filePath)
        {
            var targetFilePath = Path.Combine(targetFolderPath, filePath);
            var targetFileFolder = Path.GetDirectoryName(targetFilePath);
            if (!string.IsNullOrEmpty(targetFileFolder))
            {
                Directory.CreateDirectory(targetFileFolder);
            }

            _input = _fileService.Open(Path.Combine(extractedArchivePath, filePath));
            _output = new StreamWriter(targetFilePath, false, new UTF8Encoding(false));
            var output = _output;
            _container.Register<TextWriter>(c => output);
            _container.Resolve<DocxWriterContext>().LastReadPosition = -1;
            _parser = _container.Resolve<DocumentParser, Stream>(_input);
            _container.Register(c => _parser);
        }

        /// <summary>
        /// Reads on to the end of the current paragraph unit; a unit that lies before what was
        /// already read (one nested in a unit written before) is skipped.
        /// </summary>
        public virtual void Process()
        {
            var replaceTargetContentService = _container.Resolve<ReplaceTargetContentService>();
            var lastReadPosition = _container.Resolve<DocxWriterContext>().LastReadPosition;
            if (replaceTargetContentService.TryGetRange(out var startsAt, out _) && startsAt <= lastReadPosition)
            {
                return;
            }

            _parser.Parse();
        }

        public void Dispose()
        {
            _output?.Dispose();
            _output = null;
            _input?.Dispose();
            _input = null;
            _parser = null;
        }
    }
}
