/*
 * Turns a Word .docx package into bilingual content. InitializeSettings must run first because
 * SetFileProperties writes the source language into the processing context it creates.
 * SetFileProperties then unpacks the archive and records the input as a dependency file.
 * StartOfInput registers framework objects in the shared container, runs the core-property, style
 * and header/footer processors, and opens word\document.xml for the document parser. ParseNext
 * parses the main document in one call, stores the highest relationship and comment ids as
 * metadata, and completes the output. Services share state through contexts resolved from the same
 * container.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Parser
{
    using System;
    using System.Globalization;
    using System.IO;
    using Infrastructure;
    using Garletor.Core.Settings;
    using Garletor.FileTypeSupport.Framework.BilingualApi;
    using Garletor.FileTypeSupport.Framework.IntegrationApi;
    using Garletor.FileTypeSupport.Framework.NativeApi;
    using Services;
    using Context;
    using Resources.Docx;
    using Formatting = Garletor.FileTypeSupport.Framework.Formatting;
    using Settings;

    /// <summary>
    /// Main entry point into the Docx parser
    /// </summary>
    internal class DocxParser : AbstractBilingualFileTypeComponent, IBilingualParser, INativeContentCycleAware, ISettingsAware
    {
        /// <summary>
        /// Created in ConfigureAndResolveParser during StartOfInput and cleared by Dispose.
        /// </summary>
        private DocumentParser _parser;
        private readonly Container _container;
        private readonly IDispatcherConfiguration _dispatcherConfiguration;
        private IFileService _fileService;
        private IBilingualContentHandler _output;
        private string _filePath;
        private IFileProperties _fileProperties;
        private DocxParserProcessingContext _parserProcessingContext;
        private CommentParserProcessingContext _commentProcessingContext;
        private SharedContext _sharedContext;

        /// <summary>
        /// The file path the parser is extracting to
        /// </summary>
        private string _extractedArchivePath;
        private Stream _documentStream;

        private HeaderAndFooterFileProcessorService _headerAndFooterProcessorService;
        private StyleFileProcessorService _styleProcessorService;
        private RelationshipFilesProcessorService _relationshipFilesProcessorService;
        private CorePropertiesProcessorService _corePropertiesProcessorService;

        /// <summary>
        /// Builds the container once, then hands that container to the dispatcher configuration
        /// factory, so every later resolve uses the same instance.
        /// </summary>
        public DocxParser(Func<Container> configure, Func<Container, IDispatcherConfiguration> dispatcherConfiguration)
        {
            _container = configure.Invoke();
            _dispatcherConfiguration = dispatcherConfiguration.Invoke(_container);
        }

        public IDocumentProperties DocumentProperties { set; get; }

        public IBilingualContentHandler Output
        {
            get { return _output; }
            set { _output = value; }
        }

        public event EventHandler<ProgressEventArgs> Progress;

        /// <summary>
        /// Always replaces both settings objects with defaults. They are filled from the bundle
        /// only when it has a group for configurationId; with a null bundle or a missing group, the
        /// defaults stay.
        /// </summary>
        public virtual void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _parserProcessingContext = _container.Resolve<DocxParserProcessingContext>();
            _parserProcessingContext.CommonSettings = new CommonSettings();
            _parserProcessingContext.UserSettingsNonTranslatableStyles = new UserSettingsNonTranslatableStyles();
            _commentProcessingContext = _container.Resolve<CommentParserProcessingContext>();

            if (settingsBundle != null && settingsBundle.ContainsSettingsGroup(configurationId))
            {
                _parserProcessingContext.CommonSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
                _parserProcessingContext.UserSettingsNonTranslatableStyles.PopulateFromSettingsBundle(settingsBundle, configurationId);
            }
        }

        public void SetFileProperties(IFileProperties properties)
        {
            _sharedContext = _container.Resolve<SharedContext>();
            _fileService = _container.Resolve<IFileService>();

            // A null or empty input path leaves _filePath as it was, and StartOfInput throws if it
            // is still null.
            if (!string.IsNullOrEmpty(properties.FileConversionProperties.InputFilePath))
            {
                _filePath = properties.FileConversionProperties.InputFilePath;
            }

            _fileProperties = properties;
            // Needs _fileProperties and _fileService, which are set just above.
            AddDependencyFile();

            // The extraction folder goes into SharedContext so services resolved later can find
            // the package parts.
            _extractedArchivePath = _fileService.ExtractArchive(_filePath);
            _sharedContext.ExtractedArchivePath = _extractedArchivePath;

            _parserProcessingContext.SourceLanguage = properties.FileConversionProperties.SourceLanguage;
        }

        public void StartOfInput()
        {
            if (_filePath == null)
            {
                throw new ApplicationException(DocxStringResources.FilePathWasNotSet);
            }

            // The output is initialized and given the file properties before any processor emits
            // content.
            _output.Initialize(DocumentProperties);
            _output.SetFileProperties(_fileProperties);
            // Must come before the processors below, which are resolved from the container and may
            // depend on these registrations.
            RegisterFrameworkInstances();

            // Core properties are processed only when the context asks for them. Styles and
            // headers/footers are always processed, and all of this happens before the main
            // document parser is created.
            if (_parserProcessingContext.ShouldExtractCoreProperties())
            {
                ProcessCoreProperties();
            }
            ProcessStyle();
            ProcessHeadersAndFooters();
            ConfigureAndResolveParser();

            _relationshipFilesProcessorService = _container.Resolve<RelationshipFilesProcessorService>();

            MarkProgress(0);
        }

        /// <summary>
        /// Does all the parsing in one call and always returns false, so the caller never calls it
        /// again.
        /// </summary>
        public bool ParseNext()
        {
            // The document metadata and the relationship target are set only for the length of
            // Parse and are undone in reverse order afterwards.
            _parserProcessingContext.SetDocumentFileMeta("document");
            _parser.SetRelationshipFileProcessorToCurrentDocument("document.xml");
            _relationshipFilesProcessorService.ProcessRelationshipsForCurrentParsedFileIfNotDoneYet();
            _parser.Parse();
            _parser.ResetRelationshipFileProcessorToPreviousDocument();
            _parserProcessingContext.RemoveMetaDataFromParagraph("document");

            // Invariant culture keeps the stored ids free of locale-specific digit grouping, so
            // 1234 is stored as "1234".
            _fileProperties.FileConversionProperties.SetMetaData("RelationshipHighestId", _parserProcessingContext.DocumentRelationshipHighestId.ToString(CultureInfo.InvariantCulture));
            _fileProperties.FileConversionProperties.SetMetaData("CommentHighestId", _commentProcessingContext.HighestCommentId.ToString(CultureInfo.InvariantCulture));

            // FileComplete is called before Complete, which closes the whole output.
            _output.FileComplete();
            _output.Complete();

            return false;
        }

        public void EndOfInput()
        {
            MarkProgress(100);
        }

        /// <summary>
        /// The null check covers Dispose being called before StartOfInput has opened the stream.
        /// </summary>
        public void Dispose()
        {
            if (_documentStream != null)
            {
                _documentStream.Dispose();
            }
            _documentStream = null;
            _parser = null;

            GC.SuppressFinalize(this);
        }

        protected virtual void RegisterFrameworkInstances()
        {
            // Each lambda reads its field when resolved, so the current value of _output,
            // DocumentProperties and the others is returned.
            _container.Register(c => ItemFactory);
            _container.Register(c => DocumentProperties);
            _container.Register(c => _fileProperties);
            _container.Register(c => _output);
            _container.Register(c => ItemFactory.PropertiesFactory);
            _container.Register(c => ItemFactory.PropertiesFactory.FormattingItemFactory);
            _container.Register(c => MessageReporter);
        }

        private void ProcessStyle()
        {
            // Each processor reconfigures the container's dispatcher before its own service is
            // resolved and run.
            _dispatcherConfiguration.Configure(_container.Resolve<IDispatcher>());
            _styleProcessorService = _container.Resolve<StyleFileProcessorService>();
            _styleProcessorService.ParseFile();
        }

        private void ProcessCoreProperties()
        {
            _dispatcherConfiguration.Configure(_container.Resolve<IDispatcher>());
            _corePropertiesProcessorService = _container.Resolve<CorePropertiesProcessorService>();
            _corePropertiesProcessorService.ParseFile();
        }

        private void ProcessHeadersAndFooters()
        {
            _dispatcherConfiguration.Configure(_container.Resolve<IDispatcher>());
            _headerAndFooterProcessorService = _container.Resolve<HeaderAndFooterFileProcessorService>();
            _headerAndFooterProcessorService.ProcessFiles();
        }

        private void ConfigureAndResolveParser()
        {
            // The path is relative to the extracted archive root and uses a backslash separator.
            var documentXmlPath = Path.Combine(_extractedArchivePath, @"word\document.xml");
            _documentStream = _fileService.Open(documentXmlPath);
            // The stream is passed as a constructor argument to DocumentParser, but this class
            // still holds it and disposes it in Dispose.
            _parser = _container.Resolve<DocumentParser, Stream>(_documentStream);
        }

        private void MarkProgress(byte percent)
        {
            // Progress is reported as 0 at the start of input and 100 at the end, with nothing in
            // between.
            OnProgress(this, new ProgressEventArgs(percent));
        }

        private void OnProgress(object sender, ProgressEventArgs args)
        {
            // With no subscribers, progress events are silently skipped.
            if (Progress != null)
            {
                Progress(sender, args);
            }
        }

        /// <summary>
        /// Adds the source .docx as an extraction dependency with a fixed id, its original path and
        /// its UTC last write time, so it is carried with the file properties.
        /// </summary>
        private void AddDependencyFile()
        {
            var factory = PropertiesFactory;
            var docxDependencyFile = factory.CreateDependencyFileProperties(_fileProperties.FileConversionProperties.InputFilePath);
            docxDependencyFile.Id = "Docx.DependencyFileId";
            docxDependencyFile.OriginalFilePath = _fileProperties.FileConversionProperties.InputFilePath;
            docxDependencyFile.OriginalLastChangeDate = _fileService.GetFileInfo(_fileProperties.FileConversionProperties.InputFilePath).LastWriteTimeUtc;
            docxDependencyFile.ExpectedUsage = DependencyFileUsage.Extraction;
            _fileProperties.FileConversionProperties.DependencyFiles.Add(docxDependencyFile);
        }
    }
}
