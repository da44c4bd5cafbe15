/*
 * Drives a Markdown file through the bilingual parser lifecycle. SetFileProperties stores the file
 * and registers the input as an extraction dependency. StartOfInput copies the output handler, the
 * factories and this parser's callbacks into the shared FrameworkContainer, then configures the
 * message bus. ParseNext parses the whole file in one call and publishes the resulting document on
 * the bus; work triggered there reports back through ReportProgress and PublishContent. Settings
 * start from defaults and are filled from the bundle only when it holds the configuration group.
 */
using System;
using System.Collections.Generic;
using Markdig.Syntax;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Markdown.Bootstrap;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging.Configuration;
using Garletor.FileTypeSupport.Filters.Markdown.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Parser
{
    class MarkdownParser : AbstractBilingualFileTypeComponent, IBilingualParser, INativeContentCycleAware, ISettingsAware, IProgressReporter,
        IPublishSubcontent
    {
        public event EventHandler<ProgressEventArgs> Progress;
        public IDocumentProperties DocumentProperties { get; set; }
        public IBilingualContentHandler Output { get; set; }

        private readonly IParser _parser;
        private readonly IMessageBus _messageBus;
        private readonly ParserMessageBusConfigurator _messageBusConfigurator;
        private readonly FrameworkContainer _frameworkContainer;
        private readonly ParserContext _parserContext;

        private IFileProperties _fileProperties;

        /// <summary>
        /// Holds the top-level block count from the latest parse and serves as the divisor in
        /// ReportProgress.
        /// </summary>
        private int _numberOfBlocks;
        private int _blockIndex;

        public MarkdownParser(IParser parser, IMessageBus messageBus,
            ParserMessageBusConfigurator messageBusConfigurator, FrameworkContainer frameworkContainer,
            ParserContext parserContext)
        {
            _parser = parser;
            _messageBus = messageBus;
            _messageBusConfigurator = messageBusConfigurator;
            _frameworkContainer = frameworkContainer;
            _parserContext = parserContext;
        }

        public bool ParseNext()
        {
            Output.Initialize(DocumentProperties);
            Output.SetFileProperties(_fileProperties);

            var inputFile = _fileProperties.FileConversionProperties.InputFilePath;
            _parserContext.OriginalEncoding = _fileProperties.FileConversionProperties.OriginalEncoding.Encoding;
            // A fresh list is used for each parse, so sub-units from an earlier file are not
            // carried over.
            _parserContext.SubParagraphUnits = new List<IParagraphUnit>();
            var markdownDocument = _parser.Parse(inputFile);
            // Set before publishing, because progress reports raised while the document is handled
            // divide by it.
            _numberOfBlocks = markdownDocument.Count;
            _messageBus.Publish(markdownDocument);

            Output.FileComplete();
            Output.Complete();
            // The whole file is done in one call, so there is never a next pass.
            return false;
        }

        public void SetFileProperties(IFileProperties properties)
        {
            _fileProperties = properties;
            AddDependencyFile();
        }

        private void AddDependencyFile()
        {
            var inputFile = _fileProperties.FileConversionProperties.InputFilePath;
            var dependencyFileProperties = PropertiesFactory.CreateDependencyFileProperties(inputFile);
            // The dependency uses a fixed Id.
            dependencyFileProperties.Id = "Markdown.DependencyFileId";
            dependencyFileProperties.OriginalFilePath = inputFile;
            dependencyFileProperties.ExpectedUsage = DependencyFileUsage.Extraction;

            _fileProperties.FileConversionProperties.DependencyFiles.Add(
                dependencyFileProperties);
        }

        public void StartOfInput()
        {
            // Runs before Configure, so the container already holds the output, factories and
            // callbacks when the bus is set up.
            RegisterFrameworkInstances();
            _messageBusConfigurator.Configure();
            MarkProgress(0);
        }

        private void RegisterFrameworkInstances()
        {
            _frameworkContainer.Output = Output;
            _frameworkContainer.ItemFactory = ItemFactory;
            _frameworkContainer.PropertiesFactory = PropertiesFactory;
            _frameworkContainer.ProgressReporter = this;
            _frameworkContainer.PublishSubcontent = this;
        }


        public void EndOfInput()
        {
            MarkProgress(100);
        }

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _parserContext.Settings = new CommonSettings();

            // A null bundle, or one without this configuration group, leaves the default settings
            // in place.
            if (settingsBundle != null && settingsBundle.ContainsSettingsGroup(configurationId))
            {
                _parserContext.Settings.PopulateFromSettingsBundle(settingsBundle,
                    configurationId);
            }
        }

        private void MarkProgress(byte percent)
        {
            OnProgress(this, new ProgressEventArgs(percent));
        }

        private void OnProgress(object sender, ProgressEventArgs args)
        {
            Progress?.Invoke(sender, args);
        }

        public void Dispose()
        {
        }

        public void ReportProgress()
        {
            _blockIndex++;
            // Each call counts one more block. With 8 blocks, the third call gives 3 / 8 * 100 =
            // 37.5, which the byte cast truncates to 37.
            var percentProgress = (byte) ((float) _blockIndex / _numberOfBlocks * 100);
            MarkProgress(percentProgress);
        }

        public event EventHandler<ProcessSubContentEventArgs> ProcessSubContent;

        /// <summary>
        /// Relays sub-content to ProcessSubContent subscribers, with this parser as the sender.
        /// </summary>
        public void PublishContent(ProcessSubContentEventArgs eventArgs)
        {
            ProcessSubContent?.Invoke(this, eventArgs);
        }
    }
}
