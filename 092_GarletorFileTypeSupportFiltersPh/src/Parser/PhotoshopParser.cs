/*
 * Reads a Photoshop image for translation in a single pass. StartOfInput points the shared
 * framework container at this component's factories and output, clears the message bus and
 * configures it for parsing. ParseNext then loads the image and walks its layers in order,
 * recording each index in the parser context before publishing the layer as a typed message.
 * Handlers subscribed to the bus turn those messages into bilingual content. SetFileProperties
 * must run before ParseNext, because ParseNext reads the input path from the stored file
 * properties.
 */
using System;
using System.Linq;
using Autofac;
using Aspose.PSD.FileFormats.Psd;
using Aspose.PSD.FileFormats.Psd.Layers;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Photoshop.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Photoshop.Messaging;
using Garletor.FileTypeSupport.Filters.Photoshop.Messaging.MessageBus;
using Garletor.FileTypeSupport.Filters.Photoshop.Services;
using Garletor.FileTypeSupport.Filters.Photoshop.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Parser
{
    /// <summary>
    /// Reads a Photoshop image in one pass: its layers are published in their order (groups and their ends set what
    /// shows, text layers become paragraph units). The image is kept as a dependency file for the writer.
    /// </summary>
    internal class PhotoshopParser : AbstractBilingualFileTypeComponent, IBilingualParser, INativeContentCycleAware, ISettingsAware, IProgressReporter
    {
        private readonly IFrameworkContainer _frameworkContainer;
        private readonly IMessageBus _messageBus;
        private readonly ParserMessageBusConfigurator _messageBusConfigurator;
        private readonly ParserContext _parserContext;
        private IFileProperties _fileProperties;
        /// <summary>
        /// Layer count of the image being parsed, kept for the progress percentage; it stays zero
        /// until ParseNext loads an image.
        /// </summary>
        private int _numberOfLayers;

        public PhotoshopParser(IComponentContext componentContext)
        {
            _frameworkContainer = componentContext.Resolve<IFrameworkContainer>();
            _messageBus = componentContext.Resolve<IMessageBus>();
            _messageBusConfigurator = componentContext.Resolve<ParserMessageBusConfigurator>();
            _parserContext = componentContext.Resolve<ParserContext>();
        }

        public event EventHandler<ProgressEventArgs> Progress;

        public IDocumentProperties DocumentProperties { get; set; }

        public IBilingualContentHandler Output { get; set; }

        /// <summary>
        /// Always starts from a fresh CommonSettings holding its defaults, so a null bundle or a
        /// bundle without this configuration's group leaves ExtractHiddenLayers false.
        /// </summary>
        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _parserContext.Settings = new CommonSettings();
            if (settingsBundle != null && settingsBundle.ContainsSettingsGroup(configurationId))
            {
                _parserContext.Settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            }
        }

        public void SetFileProperties(IFileProperties properties)
        {
            _fileProperties = properties;
            // The source language goes into the parser context, which is resolved from the same
            // component context as the bus configurator.
            _parserContext.SourceLanguage = properties.FileConversionProperties.SourceLanguage;

            var inputFile = properties.FileConversionProperties.InputFilePath;
            var dependencyFile = PropertiesFactory.CreateDependencyFileProperties(inputFile);
            // This id is the key PhotoshopWriter.GetOriginalFilePath searches the dependency files
            // for, so both strings must stay equal or the writer falls back to other paths.
            dependencyFile.Id = "Photoshop.DependencyFileId";
            dependencyFile.OriginalFilePath = inputFile;
            dependencyFile.ExpectedUsage = DependencyFileUsage.Final;
            properties.FileConversionProperties.DependencyFiles.Add(dependencyFile);
        }

        public void StartOfInput()
        {
            // The container gets lambdas rather than values, so it reads Output, MessageReporter
            // and the factories when they are used, not when this line runs.
            _frameworkContainer.Output = () => Output;
            _frameworkContainer.MessageReporter = () => MessageReporter;
            _frameworkContainer.ItemFactory = () => ItemFactory;
            _frameworkContainer.PropertiesFactory = () => PropertiesFactory;
            _frameworkContainer.FileProperties = () => _fileProperties;
            // The parser itself is the progress reporter, so ReportProgressForCurrentLayer can
            // also be called through the container.
            _frameworkContainer.ProgressReporter = this;
            // Clearing before Configure means the bus holds only the subscriptions made for this
            // input.
            _messageBus.Clear();
            _messageBusConfigurator.Configure(_messageBus);
        }

        public bool ParseNext()
        {
            // Output is initialised and given the file properties before any layer is published,
            // because the bus handlers write into it while the loop runs.
            Output.Initialize(DocumentProperties);
            Output.SetFileProperties(_fileProperties);

            using (var image = (PsdImage)PsdImageLoader.Load(_fileProperties.FileConversionProperties.InputFilePath))
            {
                var layers = image.Layers;
                _numberOfLayers = layers.Length;
                for (var index = 0; index < layers.Length; index++)
                {
                    // The index is stored before Publish, so anything reading CurrentLayerIndex
                    // during the publish sees the layer being handled.
                    _parserContext.CurrentLayerIndex = index;
                    Publish(layers[index]);
                    ReportProgressForCurrentLayer();
                }
            }

            // FileComplete and Complete run only after the using block has disposed the loaded
            // image.
            Output.FileComplete();
            Output.Complete();
            // Returning false tells the caller that no further ParseNext call is needed, since the
            // whole file was handled in this one call.
            return false;
        }

        private void Publish(Layer layer)
        {
            // Only text layers, section dividers and layer groups are published; any other layer
            // type matches no case and sends nothing, though progress is still reported for it.
            switch (layer)
            {
                case TextLayer textLayer:
                    _messageBus.Publish(new ImageElementMessage<TextLayer>(textLayer));
                    break;
                case SectionDividerLayer sectionDivider:
                    _messageBus.Publish(new ImageElementMessage<SectionDividerLayer>(sectionDivider));
                    break;
                case LayerGroup layerGroup:
                    _messageBus.Publish(new ImageElementMessage<LayerGroup>(layerGroup));
                    break;
            }
        }

        public void ReportProgressForCurrentLayer()
        {
            // The percentage counts the finished layer, so 4 layers at index 1 gives (1 + 1) * 100
            // / 4 = 50, and the last layer gives 100. While the loop runs the value stays in
            // 0–100, which fits the byte cast; the zero-layer branch only avoids dividing by zero.
            var percent = _numberOfLayers == 0 ? 100 : (_parserContext.CurrentLayerIndex + 1) * 100 / _numberOfLayers;
            Progress?.Invoke(this, new ProgressEventArgs((byte)percent));
        }

        public void EndOfInput()
        {
        }

        public void Dispose()
        {
        }
    }
}
