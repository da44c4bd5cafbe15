/*
 * Turns one presentation file into bilingual content in a single ParseNext call, with a dependency
 * container built for that call. The host passes settings and file properties first;
 * SetFileProperties registers the input file as a dependency file under the id the writer's source
 * lookup looks for. ParseNext extracts the package and lets the archive parser read it with the
 * PowerPoint parser configuration. It then deletes the extracted folder and closes the container,
 * whether or not parsing succeeded. Components inside the container reach back to this instance as
 * progress reporter and sub-content publisher, which raise the Progress and ProcessSubContent
 * events.
 */
using System;
using System.IO;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.QuickTags;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint
{
    /// <summary>
    /// Reads a presentation (.pptx) into bilingual content: the package is unpacked to a folder
    /// of its own, its parts are read in one ParseNext call by the filter's container, and the
    /// folder is removed. The input file is kept as a dependency file, from which the writer
    /// builds the translated presentation; embedded workbooks are handed on as sub-content.
    /// </summary>
    internal sealed class PptxParser : AbstractBilingualFileTypeComponent, IBilingualParser, INativeContentCycleAware, ISettingsAware,
        IPublishSubContent, IProgressReporter
    {
        /// <summary>
        /// Builds a new container for each parse; the parameterless constructor uses the core
        /// registrar extended with the PowerPoint registrations.
        /// </summary>
        private readonly Func<Container> _containerFactory;
        /// <summary>
        /// Stay null until InitializeSettings; while either is null the parser context keeps its
        /// own settings.
        /// </summary>
        private ISettingsBundle _settingsBundle;
        private string _configurationId;
        /// <summary>
        /// Set by SetFileProperties and read without a null check in ParseNext, CreateContainer and
        /// AddDependencyFile, so that call must come first.
        /// </summary>
        private IFileProperties _fileProperties;

        public PptxParser() : this(() => BootRegistryPowerPoint.Extend(CoreRegistrar.Configure()))
        {
        }

        public PptxParser(Func<Container> containerFactory)
        {
            _containerFactory = containerFactory;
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
            // Each call adds one more dependency file entry.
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
            // Extraction happens before the try block, so the cleanup below only runs once a
            // folder exists.
            var extractedArchivePath = fileService.ExtractArchive(_fileProperties.FileConversionProperties.InputFilePath);
            try
            {
                container.Resolve<SharedContext>().ExtractedArchivePath = extractedArchivePath;
                container.Resolve<ArchiveParser>().Parse(extractedArchivePath, container.Resolve<PowerPointParserConfiguration>());
            }
            finally
            {
                // Runs even when parsing throws; the file-complete and complete calls below are
                // then not reached.
                fileService.DeleteFolder(extractedArchivePath);
                container.Close();
            }

            Output.FileComplete();
            Output.Complete();
            // The whole presentation is read in this one call.
            return false;
        }

        public void PublishContent(string subContentFileTypeDefinitionId, Stream subContentStream)
        {
            // With no subscriber the stream is passed to no one.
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
        /// The filter's container with what this conversion gives: the item factory, the content
        /// handler, the settings and the source language.
        /// </summary>
        private Container CreateContainer()
        {
            var container = _containerFactory();
            var parserContext = container.Resolve<PowerPointParserContext>();
            // Settings from the bundle are applied only when both the bundle and the configuration
            // id were given.
            if (_settingsBundle != null && _configurationId != null)
            {
                parserContext.Settings.PopulateFromSettingsBundle(_settingsBundle, _configurationId);
            }

            // Document properties win; when they or their source language are null, the conversion
            // properties give the language.
            parserContext.SourceLanguage = DocumentProperties?.SourceLanguage ?? _fileProperties.FileConversionProperties.SourceLanguage;

            // These registrations are made before ParseNext resolves the archive parser and its
            // components from this container.
            container.Register(c => new GarletorFrameworkService(ItemFactory)).AsSingleInstance();
            // The function reads Output when it is called, not when it is registered.
            container.Register<Func<IBilingualContentHandler>>(c => () => Output);
            container.Register<IBilingualContentHandler>(c => Output);
            container.Register<IPublishSubContent>(c => this);
            container.Register<IProgressReporter>(c => this);
            // Built from the parser context's settings after they were filled from the bundle
            // above.
            container.Register<ICommonSettingsProvider>(c => new PowerPointCommonSettingsProvider(parserContext.Settings.CommonSettings));
            container.Register<Func<FontMappingSettings>>(c => () => parserContext.Settings.FontMappingSettings);
            container.Register(c => new MessageReporterService(MessageReporter, this));
            container.Resolve<PptxQuickTagBuilder>().ItemFactory = ItemFactory;
            return container;
        }

        private void AddDependencyFile()
        {
            var inputFilePath = _fileProperties.FileConversionProperties.InputFilePath;
            var dependencyFileProperties = PropertiesFactory.CreateDependencyFileProperties(inputFilePath);
            // The same id the writer's GetSourceFilePath looks for when it picks the original
            // presentation.
            dependencyFileProperties.Id = PptxFilterConstants.DependencyFileId;
            dependencyFileProperties.OriginalFilePath = inputFilePath;
            // Marked for generation: the file is needed again when the target file is written.
            dependencyFileProperties.ExpectedUsage = DependencyFileUsage.Generation;
            _fileProperties.FileConversionProperties.DependencyFiles.Add(dependencyFileProperties);
        }
    }
}
