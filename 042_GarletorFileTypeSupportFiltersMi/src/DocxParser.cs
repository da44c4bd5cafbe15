using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentHandlers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word
{
    /// <summary>
    /// Reads a Word document (.docx) into bilingual content: the package is unpacked to a folder of
    /// its own, its styles, glossary (the placeholder texts of content controls) and main document
    /// (with its notes, headers and footers) are read in one ParseNext call through the filter's dispatcher, and the folder is removed.
    /// The parts the document refers to (comments, notes, diagrams, charts, themes, relationships)
    /// are read by the routes when they are met. The input file is kept as a dependency file, from
    /// which the writer builds the translated document; embedded workbooks are handed on as
    /// sub-content.
    /// </summary>
    internal sealed class DocxParser : AbstractBilingualFileTypeComponent, IBilingualParser, INativeContentCycleAware, ISettingsAware,
        IPublishSubContent, IProgressReporter
    {
        private const string MainDocumentFileName = "document.xml";

        private static readonly Regex HeaderOrFooterPartName = new Regex(@"^(header|footer)\d*\.xml$", RegexOptions.IgnoreCase);

        private readonly Func<Container> _containerFactory;
        private readonly Func<Container, IDispatcherConfiguration> _dispatcherConfiguration;
        private ISettingsBundle _settingsBundle;
        private string _configurationId;
        private IFileProperties _fileProperties;

        public DocxParser(Func<Container> containerFactory, Func<Container, IDispatcherConfiguration> dispatcherConfiguration)
        {
            _containerFactory = containerFactory;
            _dispatcherConfiguration = dispatcherConfiguration;
        }

        public event EventHandler<ProgressEventArgs> Progress;

        public event EventHandler<ProcessSubContentEventArgs> ProcessSubContent;

        public IDocumentProperties DocumentProperties { get; set; }

        public IBilingualContentHandler Output { get; set; }

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _settingsBundle = settingsBundle;
            _configurationId = configurationId;
        }

        public void SetFileProperties(IFileProperties properties)
        {
            _fileProperties = properties;
            AddDependencyFile();
        }

        public void StartOfInput()
        {
            MarkProgress(0);
        }

        public void EndOfInput()
        {
            MarkProgress(100);
        }

        public bool ParseNext()
        {
            Output.Initialize(DocumentProperties);
            Output.SetFileProperties(_fileProperties);

            var container = CreateContainer();
            var fileService = container.Resolve<IFileService>();
            var extractedArchivePath = fileService.ExtractArchive(_fileProperties.FileConversionProperties.InputFilePath);
            try
            {
                container.Resolve<SharedContext>().ExtractedArchivePath = extractedArchivePath;
                container.Resolve<ContentTypesReaderService>().ReadContentTypesFile();
                _dispatcherConfiguration(container).Configure(container.Resolve<IDispatcher>());

                ParseDocumentProperties(container);

                // Styles come first, so the document's paragraphs find the styles they name; the
                // glossary holds the placeholder texts the document's content controls show.
                ParsePart(container, extractedArchivePath, Path.Combine("word", "styles.xml"), null);
                ParsePart(container, extractedArchivePath, Path.Combine("word", "glossary", MainDocumentFileName), @"glossary\" + MainDocumentFileName);
                // The notes are read before the document, whose note references take them in
                // where they stand.
                ParseNotes(container, extractedArchivePath, "footnotes.xml", "footnote", new FootnoteBilingualContentHandler(container.Resolve<FootnoteParserContext>()));
                ParseNotes(container, extractedArchivePath, "endnotes.xml", "endnote", new EndnoteBilingualContentHandler(container.Resolve<EndnoteParserContext>()));
                ParseHeadersAndFooters(container, extractedArchivePath);
                ParseMainDocument(container, extractedArchivePath);

                // Written after parsing, because the highest relationship and comment ids are only
                // known once the document has been read.
                _fileProperties.FileConversionProperties.SetMetaData("RelationshipHighestId",
                    container.Resolve<DocxParserContext>().DocumentRelationshipHighestId.ToString(CultureInfo.InvariantCulture));
                _fileProperties.FileConversionProperties.SetMetaData("CommentHighestId",
                    container.Resolve<CommentParserContext>().HighestCommentId.ToString(CultureInfo.InvariantCulture));
            }
            finally
            {
                fileService.DeleteFolder(extractedArchivePath);
                container.Close();
            }

            Output.FileComplete();
            Output.Complete();
            // The whole document is read in this one call.
            return false;
        }

        public void PublishContent(string subContentFileTypeDefinitionId, Stream subContentStream)
        {
            ProcessSubContent?.Invoke(this, new ProcessSubContentEventArgs(subContentFileTypeDefinitionId, subContentStream));
        }

        public void MarkProgress(byte percent)
        {
            Progress?.Invoke(this, new ProgressEventArgs(percent));
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// The document's properties (title, subject... and the custom ones) are offered only when
        /// the settings ask for them.
        /// </summary>
        private static void ParseDocumentProperties(Container container)
        {
            var commonSettings = container.Resolve<DocxParserContext>().CommonSettings;
            var documentPropertiesProcessorService = container.Resolve<DocumentPropertiesProcessorService>();
            if (commonSettings.MustExtractSummaryProperties())
            {
                documentPropertiesProcessorService.ParseCorePropertiesFile();
                documentPropertiesProcessorService.ParseExtendedPropertiesFile();
            }

            if (commonSettings.MustExtractCustomProperties())
            {
                documentPropertiesProcessorService.ParseCustomPropertiesFile();
            }
        }

        /// <summary>
        /// The notes of a notes part are collected by note (the note references of the document
        /// take them in where they stand); they name their part under the "footnote" or "endnote"
        /// key, for the writer.
        /// </summary>
        private static void ParseNotes(Container container, string extractedArchivePath, string partName, string partKey, IBilingualContentHandler notesContentHandler)
        {
            var docxParserContext = container.Resolve<DocxParserContext>();
            var switchCurrentInstanceService = container.Resolve<SwitchCurrentInstanceService>();
            docxParserContext.SetHeaderOrFooterFileMeta(partKey, @"word\" + partName);
            switchCurrentInstanceService.SwitchCurrentInstance<IBilingualContentHandler>(notesContentHandler);
            try
            {
                ParsePart(container, extractedArchivePath, Path.Combine("word", partName), partName);
            }
            finally
            {
                switchCurrentInstanceService.SwitchBackToPreviousInstance<IBilingualContentHandler>();
                docxParserContext.ResetHeaderOrFooterFileMeta();
            }
        }

        /// <summary>
        /// The headers and footers (word\headerN.xml, word\footerN.xml): their paragraphs name
        /// their part under the "header" or "footer" key, for the writer.
        /// </summary>
        private static void ParseHeadersAndFooters(Container container, string extractedArchivePath)
        {
            var docxParserContext = container.Resolve<DocxParserContext>();
            var wordFolder = Path.Combine(extractedArchivePath, "word");
            var parts = container.Resolve<IFileService>().GetFiles(wordFolder, false)
                .Select(Path.GetFileName)
                .Where(name => HeaderOrFooterPartName.IsMatch(name))
                .OrderBy(name => name, StringComparer.OrdinalIgnoreCase);
            foreach (var part in parts)
            {
                var key = part.StartsWith("header", StringComparison.OrdinalIgnoreCase) ? "header" : "footer";
                docxParserContext.SetHeaderOrFooterFileMeta(key, @"word\" + part);
                ParsePart(container, extractedArchivePath, Path.Combine("word", part), part);
                docxParserContext.ResetHeaderOrFooterFileMeta();
            }
        }

        /// <summary>
        /// The paragraphs of the main document name it ("document" metadata) for the writer; the
        /// relationships its hyperlinks, pictures and notes refer to are those of document.xml.
        /// </summary>
        private static void ParseMainDocument(Container container, string extractedArchivePath)
        {
            var docxParserContext = container.Resolve<DocxParserContext>();
            docxParserContext.SetDocumentFileMeta("document");
            ParsePart(container, extractedArchivePath, Path.Combine("word", MainDocumentFileName), MainDocumentFileName);
            docxParserContext.SetDocumentFileMeta(null);
        }

        /// <summary>
        /// A part the package lacks is skipped. With a relationships file name, the part's
        /// relationships are read first and looked up while it is read.
        /// </summary>
        private static void ParsePart(Container container, string extractedArchivePath, string partPath, string relationshipFileName)
        {
            var fileService = container.Resolve<IFileService>();
            var fullPath = Path.Combine(extractedArchivePath, partPath);
            if (!fileService.FileExists(fullPath))
            {
                return;
            }

            using (var stream = fileService.Open(fullPath))
            {
                var documentParser = container.Resolve<DocumentParser, Stream>(stream);
                if (relationshipFileName == null)
                {
                    documentParser.Parse();
                    return;
                }

                documentParser.SetRelationshipFileProcessorToCurrentDocument(relationshipFileName);
                try
                {
                    container.Resolve<RelationshipFilesProcessorService>().ProcessRelationshipsForCurrentParsedFile();
                    documentParser.Parse();
                }
                finally
                {
                    documentParser.ResetRelationshipFileProcessorToPreviousDocument();
                }
            }
        }

        /// <summary>
        /// The filter's container with what this conversion gives: the item factory, the content
        /// handler (the current one, which the routes switch while they collect fields, tables,
        /// notes...), the dispatcher, the settings and the source language.
        /// </summary>
        private Container CreateContainer()
        {
            var container = _containerFactory();
            var parserContext = container.Resolve<DocxParserContext>();
            var fontMappingSettings = new FontMappingSettings();
            if (_settingsBundle != null && _configurationId != null)
            {
                parserContext.CommonSettings.PopulateFromSettingsBundle(_settingsBundle, _configurationId);
                parserContext.UserSettingsNonTranslatableStyles.PopulateFromSettingsBundle(_settingsBundle, _configurationId);
                fontMappingSettings.PopulateFromSettingsBundle(_settingsBundle, _configurationId);
            }

            parserContext.SourceLanguage = DocumentProperties?.SourceLanguage ?? _fileProperties.FileConversionProperties.SourceLanguage;

            var dispatcher = new Dispatcher();
            container.Register<IDispatcher>(c => dispatcher);
            container.Register(c => new GarletorFrameworkService(ItemFactory)).AsSingleInstance();
            container.Register(c => ItemFactory);
            container.Register(c => ItemFactory.PropertiesFactory);
            container.Register(c => DocumentProperties);
            container.Register(c => _fileProperties);
            container.Register<IBilingualContentHandler>(c => Output);
            container.Register<Func<IBilingualContentHandler>>(c => () => c.Resolve<IBilingualContentHandler>());
            container.Register<Func<IDocumentItemFactory>>(c => () => ItemFactory);
            container.Register<IPublishSubContent>(c => this);
            container.Register<Func<FontMappingSettings>>(c => () => fontMappingSettings);
            container.Register<IProgressReporter>(c => this);
            container.Register<ISourceLanguageProvider>(c => c.Resolve<DocxParserContext>());
            container.Register(c => new MessageReporterService(MessageReporter, this));
            container.Register<Func<MessageReporterService>>(c => () => c.Resolve<MessageReporterService>());
            return container;
        }

        private void AddDependencyFile()
        {
            var inputFilePath = _fileProperties.FileConversionProperties.InputFilePath;
            var dependencyFileProperties = PropertiesFactory.CreateDependencyFileProperties(inputFilePath);
            dependencyFileProperties.Id = DocxFilterConstants.DependencyFileId;
            dependencyFileProperties.OriginalFilePath = inputFilePath;
            dependencyFileProperties.ExpectedUsage = DependencyFileUsage.Generation;
            _fileProperties.FileConversionProperties.DependencyFiles.Add(dependencyFileProperties);
        }
    }
}
