/*
 * Rebuilds the Word package from the translated paragraph units, and the calls must come in order.
 * InitializeSettings and Initialize come first, because CreateContainer reads the settings and the
 * document properties they store. SetFileProperties then builds the container, unpacks the source
 * package, creates an empty target folder and configures the dispatcher. ProcessParagraphUnit and
 * AddSubContent only record what arrives. FileComplete runs every writer into the target folder,
 * packs it into the output file and, even when a step throws, deletes both folders and closes the
 * container.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word
{
    /// <summary>
    /// Writes the translated Word document: the original package (the parser's dependency file) is
    /// unpacked, each paragraph unit is filed with the part it belongs to as it comes, and when the
    /// file is complete the parts are written with the translation into a target folder (the main
    /// document, headers and footers, notes, comments, numbering, diagrams and charts through the
    /// writer routes, then styles, settings, fonts, properties and relationships), the other parts
    /// are copied and the folder is packed into the output file. Translated embedded workbooks
    /// come back as sub-content.
    /// </summary>
    internal sealed class DocxWriter : AbstractBilingualFileTypeComponent, IBilingualWriter, ISettingsAware, ISubContentAware,
        IProgressReporter
    {
        /// <summary>
        /// Embedded units carry, under this key, the path of their embedded file inside the
        /// package.
        /// </summary>
        private const string EmbeddedFileRelativePathMetaKey = "EmbeddedFileRelativePath";

        private readonly Func<Container> _containerFactory;
        private readonly Func<Container, IDispatcherConfiguration> _dispatcherConfiguration;
        /// <summary>
        /// Paths are kept in the order their units arrive, and duplicates stay. Every sub-content
        /// stream is handed over with the whole list gathered so far.
        /// </summary>
        private readonly List<string> _embeddedFileRelativePaths = new List<string>();
        private ISettingsBundle _settingsBundle;
        private string _configurationId;
        private IDocumentProperties _documentProperties;
        private INativeOutputFileProperties _outputProperties;
        /// <summary>
        /// Created per file in SetFileProperties and closed in FileComplete; until
        /// SetFileProperties runs, it and the dispatcher and folder fields below are null.
        /// </summary>
        private Container _container;
        private IDispatcher _dispatcher;
        private string _extractedArchivePath;
        private string _targetFolderPath;

        public DocxWriter(Func<Container> containerFactory, Func<Container, IDispatcherConfiguration> dispatcherConfiguration)
        {
            _containerFactory = containerFactory;
            _dispatcherConfiguration = dispatcherConfiguration;
        }

        /// <summary>
        /// How far the parts read while writing have come, as the parts report it.
        /// </summary>
        public event EventHandler<ProgressEventArgs> Progress;

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _settingsBundle = settingsBundle;
            _configurationId = configurationId;
        }

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            _outputProperties = properties;
        }

        public void Initialize(IDocumentProperties documentInfo)
        {
            _documentProperties = documentInfo;
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            // The container comes first because everything after it is resolved from it; any
            // settings or document properties set later are not seen.
            _container = CreateContainer(fileInfo);
            var fileService = _container.Resolve<IFileService>();
            // The original package is unpacked here, and every writer reads the untranslated parts
            // from this folder.
            _extractedArchivePath = fileService.ExtractArchive(GetSourceFilePath(fileInfo.FileConversionProperties));
            // A randomly named temp folder, so that conversions running at the same time do not
            // share output; whatever ends up in it becomes the output package.
            _targetFolderPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(_targetFolderPath);
            // Stored in the shared context before the content types on the next line are read.
            _container.Resolve<SharedContext>().ExtractedArchivePath = _extractedArchivePath;
            _container.Resolve<ContentTypesReaderService>().ReadContentTypesFile();

            _dispatcher = _container.Resolve<IDispatcher>();
            // This configures the routes that ProcessParagraphUnit publishes to, so no unit may
            // arrive before SetFileProperties.
            _dispatcherConfiguration(_container).Configure(_dispatcher);
        }

        /// <summary>
        /// The unit is only filed here (by the part and the place it belongs to); the parts are
        /// written when the file is complete, when all the units they hold have come.
        /// </summary>
        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Contexts is checked first so that a unit without contexts is not asked for metadata.
            if (paragraphUnit.Properties.Contexts != null && paragraphUnit.DefaultContextContainsMetadata(EmbeddedFileRelativePathMetaKey))
            {
                _embeddedFileRelativePaths.Add(paragraphUnit.GetDefaultContextMetadata(EmbeddedFileRelativePathMetaKey));
            }

            // Nothing is written at this point; the configured routes file the unit with the
            // context of its part.
            _dispatcher.Publish(new FileParagraphUnitFound(paragraphUnit));
        }

        public void AddSubContent(Stream subContentStream)
        {
            // The stream is passed together with every embedded path recorded so far, not just the
            // latest one.
            _container.Resolve<SubContentWriterContext>().StoreEmbeddedContentStream(_embeddedFileRelativePaths, subContentStream);
        }

        public void FileComplete()
        {
            var fileService = _container.Resolve<IFileService>();
            try
            {
                // All parts are written to the target folder before it is compressed, so the
                // output file holds the finished folder. If any writer throws, nothing is
                // compressed, the exception propagates, and the finally block still removes both
                // temp folders.
                WriteParts();
                using (var outputStream = fileService.Write(_outputProperties.OutputFilePath))
                {
                    fileService.Compress(_targetFolderPath, outputStream);
                }
            }
            finally
            {
                fileService.DeleteFolder(_extractedArchivePath);
                fileService.DeleteFolder(_targetFolderPath);
                _container.Close();
            }
        }

        public void Complete()
        {
        }

        public void MarkProgress(byte percent)
        {
            Progress?.Invoke(this, new ProgressEventArgs(percent));
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// The parts written through the writer routes come first, while the routes are those of
        /// the document; styles and relationships set routes of their own; the parts no writer
        /// wrote are copied last, as they were.
        /// </summary>
        private void WriteParts()
        {
            // Every unit of the main document maps to "document.xml", so its writer context holds
            // them under that one name.
            Write(new Writer<SequencedFilesWriterService, DocxWriterContext>(_container),
                Configuration(_container.Resolve<DocxWriterContext>(), paragraphUnit => "document.xml"));
            // Header and footer units are grouped by the part name that HeaderOrFooterFileName
            // reads from them, for example "header1.xml".
            Write(new HeaderAndFooterWriter(_container),
                Configuration(_container.Resolve<HeaderAndFooterWriterContext>(), HeaderOrFooterFileName));
            // Notes get no context or file name extractor, only the fixed part path, which
            // Path.Combine builds with the platform separator.
            Write(new Writer<NoteWriterService<FootnoteWriterContext>, FootnoteWriterContext>(_container),
                Configuration(null, null, Path.Combine("word", "footnotes.xml")));
            Write(new Writer<NoteWriterService<EndnoteWriterContext>, EndnoteWriterContext>(_container),
                Configuration(null, null, Path.Combine("word", "endnotes.xml")));
            Write(new Writer<CommentWriterService, CommentWriterContext>(_container), Configuration(null, null));
            Write(new Writer<NumberingWriter, NumberingWriterContext>(_container), Configuration(null, null));
            // Diagram units are grouped by the data model part named under DataModelFileMetaKey,
            // and chart units by the "ChartFile" metadata. A unit without the key maps to whatever
            // GetDefaultContextMetadata returns for a missing key.
            Write(new DiagramWriter(_container),
                Configuration(_container.Resolve<DiagramWriterContext>(), paragraphUnit => paragraphUnit.GetDefaultContextMetadata(DrawingMLConstants.DataModelFileMetaKey)));
            Write(new ChartWriter(_container),
                Configuration(_container.Resolve<ChartWriterContext>(), paragraphUnit => paragraphUnit.GetDefaultContextMetadata("ChartFile")));
            // These writers use NullWriterContext and get only the folders in their configuration.
            Write(new Writer<StylesWriter, NullWriterContext>(_container), Configuration(null, null));
            Write(new Writer<SettingsWriterService, NullWriterContext>(_container), Configuration(null, null));
            Write(new Writer<FontTableWriterService, NullWriterContext>(_container), Configuration(null, null));
            Write(new Writer<WordCorePropertiesWriterService, NullWriterContext>(_container), Configuration(null, null));
            Write(new Writer<WordExtendedPropertiesWriterService, NullWriterContext>(_container), Configuration(null, null));
            Write(new Writer<WordCustomPropertiesWriterService, NullWriterContext>(_container), Configuration(null, null));
            Write(new Writer<MultipleRelationshipsWriterService, NullWriterContext>(_container), Configuration(null, null));
            Write(new Writer<EmbeddedFilesWriterService, NullWriterContext>(_container), Configuration(null, null));
            Write(new Writer<CopyRemainingFilesService, NullWriterContext>(_container), Configuration(null, null));
        }

        private static void Write(IWriter writer, SequencedFilesWriterServiceConfiguration configuration)
        {
            writer.Write(configuration);
        }

        /// <summary>
        /// Every writer gets the same unpacked and target folders; only the context, the file name
        /// extractor and the optional part path differ.
        /// </summary>
        private SequencedFilesWriterServiceConfiguration Configuration(ISequencedFilesWriterContext context,
            Func<IParagraphUnit, string> fileNameExtractor, string path = null)
        {
            return new SequencedFilesWriterServiceConfiguration
            {
                SequencedFilesWriterContext = context,
                FileNameExtractor = fileNameExtractor,
                ExtractedArchivePath = _extractedArchivePath,
                TargetFolderPath = _targetFolderPath,
                Path = path
            };
        }

        /// <summary>
        /// A header or footer unit names its part ("header1.xml") under the "header" or "footer"
        /// key.
        /// </summary>
        private static string HeaderOrFooterFileName(IParagraphUnit paragraphUnit)
        {
            // The "header" key is checked before "footer". A unit with neither maps to the empty
            // string, and Path.GetFileName of that is also empty.
            var part = paragraphUnit.GetDefaultContextMetadata("header") ?? paragraphUnit.GetDefaultContextMetadata("footer") ?? string.Empty;
            // Metadata stores parts with backslashes, such as "word\header1.xml". Each backslash
            // becomes the platform separator, so GetFileName returns "header1.xml" on any system.
            return Path.GetFileName(part.Replace('\\', Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// The filter's container with what this conversion gives: the item factory, the output
        /// properties, the dispatcher, the settings and the languages.
        /// </summary>
        private Container CreateContainer(IFileProperties fileInfo)
        {
            var container = _containerFactory();
            var writerContext = container.Resolve<DocxWriterContext>();
            var fontMappingSettings = new FontMappingSettings();
            // Settings are read only when both the bundle and the configuration id were given;
            // otherwise the contexts keep their default settings.
            if (_settingsBundle != null && _configurationId != null)
            {
                writerContext.CommonSettings.PopulateFromSettingsBundle(_settingsBundle, _configurationId);
                fontMappingSettings.PopulateFromSettingsBundle(_settingsBundle, _configurationId);
            }

            var conversionProperties = fileInfo.FileConversionProperties;
            // Languages from the document properties take precedence, and the conversion
            // properties are used when Initialize gave nothing.
            writerContext.SourceLanguage = _documentProperties?.SourceLanguage ?? conversionProperties.SourceLanguage;
            writerContext.TargetLanguage = _documentProperties?.TargetLanguage ?? conversionProperties.TargetLanguage;

            var dispatcher = new Dispatcher();
            container.Register<IDispatcher>(c => dispatcher);
            container.Register(c => new GarletorFrameworkService(ItemFactory)).AsSingleInstance();
            container.Register(c => ItemFactory);
            container.Register(c => ItemFactory.PropertiesFactory);
            container.Register<Func<IDocumentItemFactory>>(c => () => ItemFactory);
            // Registered as a function, so _outputProperties is read at the time it is resolved,
            // not when the container is built. SetOutputProperties therefore only has to come
            // before a service needs the output path.
            container.Register<Func<INativeOutputFileProperties>>(c => () => _outputProperties);
            container.Register<Func<IPersistentFileConversionProperties>>(c => () => fileInfo.FileConversionProperties);
            container.Register<Func<FontMappingSettings>>(c => () => fontMappingSettings);
            container.Register<IProgressReporter>(c => this);
            container.Register(c => new MessageReporterService(MessageReporter, this));
            container.Register<Func<MessageReporterService>>(c => () => c.Resolve<MessageReporterService>());
            return container;
        }

        /// <summary>
        /// The original document: the parser's dependency file where it still is, else the file the
        /// conversion started from.
        /// </summary>
        private static string GetSourceFilePath(IPersistentFileConversionProperties fileProperties)
        {
            // Only dependency files with this filter's id are tried, in list order. For each one
            // the current path is used if that file exists, else its original path if that exists
            // on disk, and the first hit wins.
            foreach (var dependencyFile in fileProperties.DependencyFiles.Where(file => file.Id == DocxFilterConstants.DependencyFileId))
            {
                if (dependencyFile.FileExists)
                {
                    return dependencyFile.CurrentFilePath;
                }

                if (File.Exists(dependencyFile.OriginalFilePath))
                {
                    return dependencyFile.OriginalFilePath;
                }
            }

            // With no usable dependency file, the conversion's original path is used, or its input
            // path when the original is null.
            return fileProperties.OriginalFilePath ?? fileProperties.InputFilePath;
        }
    }
}
