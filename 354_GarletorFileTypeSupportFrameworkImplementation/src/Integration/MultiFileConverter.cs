using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// Reads files one after the other, each through its extractor (pre-tweakers, parser, the extractor's bilingual
    /// processors), into one stream of bilingual content: one document, with a file for each file read. The stream
    /// passes through the converter's own bilingual processors to its output: a bilingual document generator, another
    /// handler, or nothing. The components' messages come out of <see cref="Message"/>, their progress out of
    /// <see cref="Progress"/>, where a handler can cancel the conversion.
    /// </summary>
    public class MultiFileConverter : AbstractBilingualProcessorContainer, IMultiFileConverter
    {
        private readonly List<IFileExtractor> _extractors = new List<IFileExtractor>();

        public event EventHandler<BatchProgressEventArgs> Progress;

        public event EventHandler<MessageEventArgs> Message;

        public IDocumentItemFactory ItemFactory { get; set; } = new DocumentItemFactory();

        /// <summary>
        /// The document the files make; its languages are the first file's where they are not set.
        /// </summary>
        public IDocumentProperties DocumentProperties { get; set; }

        public IEnumerable<IFileExtractor> Extractors => _extractors;

        public ISharedObjects SharedObjects { get; } = new SharedObjects();

        /// <summary>
        /// Writes the content, after the converter's processors; takes the place of <see cref="Output"/>.
        /// </summary>
        public IBilingualDocumentGenerator BilingualDocumentGenerator { get; set; }

        /// <summary>
        /// Takes the content after the converter's processors when there is no document generator; null drops it.
        /// </summary>
        public IBilingualContentHandler Output { get; set; }

        /// <summary>
        /// What the first file's sniffer found of its source language.
        /// </summary>
        public Pair<Language, DetectionLevel> DetectedSourceLanguage
        {
            get
            {
                var sniffInfo = _extractors.Select(e => e.FileConversionProperties?.FileSnifferInfo).FirstOrDefault();
                return sniffInfo?.DetectedSourceLanguage ?? new Pair<Language, DetectionLevel>(null, DetectionLevel.Unknown);
            }
        }

        public Pair<Language, DetectionLevel> DetectedTargetLanguage
        {
            get
            {
                var sniffInfo = _extractors.Select(e => e.FileConversionProperties?.FileSnifferInfo).FirstOrDefault();
                return sniffInfo?.DetectedTargetLanguage ?? new Pair<Language, DetectionLevel>(null, DetectionLevel.Unknown);
            }
        }

        public void AddExtractor(IFileExtractor extractor) => _extractors.Add(extractor);

        public void RemoveExtractor(IFileExtractor extractor) => _extractors.Remove(extractor);

        public void Parse()
        {
            var documentProperties = DocumentProperties ?? (DocumentProperties = ItemFactory.CreateDocumentProperties());
            var first = _extractors.Select(e => e.FileConversionProperties).FirstOrDefault();
            if (first != null)
            {
                documentProperties.SourceLanguage = documentProperties.SourceLanguage ?? first.SourceLanguage;
                documentProperties.TargetLanguage = documentProperties.TargetLanguage ?? first.TargetLanguage;
            }

            var output = BilingualDocumentGenerator == null
                ? Output ?? new AbstractBilingualContentProcessor()
                : Chain(BilingualDocumentGenerator.GetBilingualProcessors(), BilingualDocumentGenerator.Writer);
            var batch = new BatchContentHandler(Chain(GetBilingualProcessors(), output));
            try
            {
                for (var i = 0; i < _extractors.Count; i++)
                {
                    ParseFile(_extractors[i], i + 1, batch, output);
                }
                batch.EndOfBatch();
            }
            finally
            {
                (BilingualDocumentGenerator?.Writer)?.Dispose();
            }
        }

        /// <summary>
        /// Raises <see cref="Message"/>.
        /// </summary>
        public void OnMessage(MessageEventArgs e) => Message?.Invoke(this, e);

        private void ParseFile(IFileExtractor extractor, int fileNumber, BatchContentHandler batch, IBilingualContentHandler output)
        {
            var conversionProperties = extractor.FileConversionProperties;
            var filePath = conversionProperties.OriginalFilePath ?? conversionProperties.InputFilePath;
            var messageReporter = new ConversionMessageReporter(this, filePath);
            var preTweakers = extractor.FileTweakers.OfType<IFilePreTweaker>().Where(t => t.Enabled).ToList();
            if (preTweakers.Count > 0 && string.Equals(conversionProperties.InputFilePath, conversionProperties.OriginalFilePath, StringComparison.Ordinal))
            {
                // The pre-tweakers write the file the parser reads to the input path and only read the original: they
                // get a copy of it of their own.
                var inputFilePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), Path.GetFileName(filePath));
                Directory.CreateDirectory(Path.GetDirectoryName(inputFilePath));
                File.Copy(filePath, inputFilePath);
                conversionProperties.InputFilePath = inputFilePath;
            }
            foreach (var preTweaker in preTweakers)
            {
                preTweaker.TweakFilePreParsing(conversionProperties, messageReporter);
            }

            var fileProperties = ItemFactory.CreateFileProperties();
            fileProperties.FileConversionProperties = conversionProperties;
            var processors = extractor.GetBilingualProcessors().ToList();
            foreach (var component in processors.Cast<object>()
                .Concat(GetBilingualProcessors())
                .Concat(BilingualDocumentGenerator?.GetBilingualProcessors() ?? Enumerable.Empty<object>())
                .Concat(new object[] { output })
                .OfType<IBilingualFileTypeComponent>())
            {
                component.ItemFactory = ItemFactory;
                component.MessageReporter = messageReporter;
            }

            using (var parser = extractor.BilingualParser)
            {
                parser.ItemFactory = ItemFactory;
                parser.MessageReporter = messageReporter;
                parser.DocumentProperties = DocumentProperties;
                parser.Output = Chain(processors, batch);
                EventHandler<ProgressEventArgs> onProgress = (sender, e) => OnProgress(filePath, fileNumber, e.ProgressValue);
                parser.Progress += onProgress;
                try
                {
                    var cycle = parser as INativeContentCycleAware;
                    cycle?.SetFileProperties(fileProperties);
                    cycle?.StartOfInput();
                    while (parser.ParseNext())
                    {
                    }
                    cycle?.EndOfInput();
                }
                finally
                {
                    parser.Progress -= onProgress;
                }
            }
            OnProgress(filePath, fileNumber, 100);
        }

        private void OnProgress(string filePath, int fileNumber, byte percent)
        {
            var args = new BatchProgressEventArgs(filePath, fileNumber, _extractors.Count, percent);
            Progress?.Invoke(this, args);
            if (args.Cancel)
            {
                throw new OperationCanceledException("The conversion was cancelled.");
            }
        }

        /// <summary>
        /// Makes the files of a batch one document: each parser opens and completes a document of its own, of which
        /// only the first opening is passed on; the document is completed at the end of the batch.
        /// </summary>
        private sealed class BatchContentHandler : IBilingualContentHandler
        {
            private readonly IBilingualContentHandler _output;
            private bool _initialized;

            public BatchContentHandler(IBilingualContentHandler output)
            {
                _output = output;
            }

            public void Initialize(IDocumentProperties documentInfo)
            {
                if (!_initialized)
                {
                    _initialized = true;
                    _output.Initialize(documentInfo);
                }
            }

            public void Complete()
            {
            }

            public void SetFileProperties(IFileProperties fileInfo) => _output.SetFileProperties(fileInfo);

            public void FileComplete() => _output.FileComplete();

            public void ProcessParagraphUnit(IParagraphUnit paragraphUnit) => _output.ProcessParagraphUnit(paragraphUnit);

            public void EndOfBatch()
            {
                if (_initialized)
                {
                    _output.Complete();
                }
            }
        }
    }
}
