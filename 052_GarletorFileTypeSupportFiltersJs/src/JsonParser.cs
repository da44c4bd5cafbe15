/*
 * Extracts a JSON file into paragraph units through the framework's bilingual calls. The framework
 * calls InitializeSettings to fill the shared parser context, then SetFileProperties to register
 * the input file as a dependency and start Output, then StartOfInput, ParseNext and EndOfInput.
 * ParseNext reads the whole file, counts its lines for progress and hands the text to
 * JsonTokenProducer, whose consumer sends each unit to Output. The constructor gives the framework
 * container delegates and this parser, so services resolved later reach the current ItemFactory
 * and Output and can publish embedded content through the ProcessSubContent event.
 */
using System;
using System.IO;
using System.Linq;
using Autofac;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Json.Bootstrap;
using Garletor.FileTypeSupport.Filters.Json.Context;
using Garletor.FileTypeSupport.Filters.Json.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Json.Infrastructure;
using Garletor.FileTypeSupport.Filters.Json.Parser;
using Garletor.FileTypeSupport.Filters.Json.Resources;
using Garletor.FileTypeSupport.Filters.Json.Services;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Newtonsoft.Json;

namespace Garletor.FileTypeSupport.Filters.Json
{
    /// <summary>
    /// Single-pass bilingual parser: the whole document is read in one ParseNext call and each string
    /// value becomes a paragraph unit. Its services come from a container of its own.
    /// </summary>
    internal sealed class JsonParser : AbstractBilingualFileTypeComponent, IBilingualParser, INativeContentCycleAware, ISettingsAware, IPublishSubContent
    {
        /// <summary>
        /// The id under which the input file is stored as a dependency; JsonWriter looks for this
        /// id to find the original document.
        /// </summary>
        internal const string DependencyFileId = "Json.DependencyFileId";

        private readonly IContainer _container = BootRegistry.Configure();
        private IFileProperties _fileProperties;

        public JsonParser()
        {
            var frameworkContainer = _container.Resolve<IFrameworkContainer>();
            // Lambdas rather than values: ItemFactory and Output are only set after construction,
            // and each lambda reads the property when it is invoked.
            frameworkContainer.ItemFactory = () => ItemFactory;
            frameworkContainer.Output = () => Output;
            frameworkContainer.PublishSubContent = this;
            // Progress the services report is raised again as this parser's Progress event;
            // without a handler nothing happens.
            _container.Resolve<ProgressNotifier>().NotifyProgress = percent => Progress?.Invoke(this, new ProgressEventArgs(percent));
        }

        public IDocumentProperties DocumentProperties { get; set; }

        public IBilingualContentHandler Output { get; set; }

        public event EventHandler<ProgressEventArgs> Progress;

        public event EventHandler<ProcessSubContentEventArgs> ProcessSubContent;

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            // The context is registered as one instance for the container, so the producer and the
            // consumer read these same settings.
            var context = _container.Resolve<JsonParserContext>();
            context.ParserSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            context.WriterSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            context.EmbeddedContentSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        public void SetFileProperties(IFileProperties properties)
        {
            // Must come before BuildDependencyFile, which reads the input path from it.
            _fileProperties = properties;
            // Registered before Output receives the file properties, so that the writer finds the
            // original document through the same id.
            BuildDependencyFile();
            Output.Initialize(DocumentProperties);
            Output.SetFileProperties(_fileProperties);
        }

        public void StartOfInput()
        {
            if (!File.Exists(_fileProperties.FileConversionProperties.InputFilePath))
            {
                throw new FileTypeSupportException(StringResources.SourceFileNotFoundError);
            }
        }

        /// <summary>
        /// False tells the framework there is nothing left to parse.
        /// </summary>
        public bool ParseNext()
        {
            var conversionProperties = _fileProperties.FileConversionProperties;
            // The StreamReader's last argument lets a byte-order mark in the file override this
            // encoding.
            var encoding = EncodingHelper.DetermineTargetEncoding(conversionProperties);
            string fileContent;
            using (var file = new StreamReader(conversionProperties.InputFilePath, encoding, true))
            {
                fileContent = file.ReadToEnd();
            }
            var lineCount = 0;
            using (var lines = new StringReader(fileContent))
            {
                while (lines.ReadLine() != null)
                {
                    lineCount++;
                }
            }

            using (var input = new StringReader(fileContent))
            {
                try
                {
                    // The producer drives the whole parse; each string value reaches the token
                    // consumer during this call.
                    _container.Resolve<JsonTokenProducer>().ProduceTokens(input, lineCount);
                }
                catch (JsonException e)
                {
                    // Only Json.NET's JsonException becomes a FileTypeSupportException, with the
                    // original kept as inner exception; other exceptions pass through unchanged.
                    throw new FileTypeSupportException(StringResources.CouldNotParseSourceFile, e);
                }
            }

            Progress?.Invoke(this, new ProgressEventArgs(100));
            // The whole document was parsed in this one call.
            return false;
        }

        public void EndOfInput()
        {
            // The file is closed before the whole output is.
            Output.FileComplete();
            Output.Complete();
        }

        private void BuildDependencyFile()
        {
            var filePath = _fileProperties.FileConversionProperties.InputFilePath;
            var dependencyFile = PropertiesFactory.CreateDependencyFileProperties(filePath);
            // This fixed id is the only thing GetSourceFilePath in JsonWriter matches on.
            dependencyFile.Id = DependencyFileId;
            dependencyFile.OriginalFilePath = filePath;
            dependencyFile.ExpectedUsage = DependencyFileUsage.Extraction;
            _fileProperties.FileConversionProperties.DependencyFiles.Add(dependencyFile);
        }

        public void PublishContent(ProcessSubContentEventArgs eventArgs)
        {
            // The event arguments carry the embedded content file type id and the stream
            // ParagraphUnitTokenConsumer filled.
            ProcessSubContent?.Invoke(this, eventArgs);
        }

        public void Dispose()
        {
            // Disposing the container also disposes the services it created.
            _container.Dispose();
        }
    }
}
