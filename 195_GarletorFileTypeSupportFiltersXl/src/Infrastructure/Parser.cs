using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    /// <summary>
    /// The bilingual parser of the XLIFF file types. It reads the document node by node and
    /// publishes each node on the message bus, whose consumers (the configuration of the file type
    /// registers them) build the paragraph units and give them to Output.
    /// </summary>
    internal class Parser : AbstractBilingualParser, INativeContentCycleAware, ISettingsAware
    {
        protected readonly Container Container;
        private readonly IMessageBusConfiguration _messageBusConfiguration;
        private readonly SharedContext _sharedContext;

        public Parser(Container container, IMessageBusConfiguration messageBusConfiguration)
        {
            Container = container;
            _messageBusConfiguration = messageBusConfiguration;
            _sharedContext = container.Resolve<SharedContext>();
        }

        public virtual void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            PopulateSettings(_sharedContext, settingsBundle, configurationId);
        }

        public void SetFileProperties(IFileProperties properties)
        {
            _sharedContext.FileProperties = properties;
            Output.Initialize(DocumentProperties);
            Output.SetFileProperties(properties);
        }

        public void StartOfInput()
        {
            var inputFilePath = _sharedContext.FileProperties.FileConversionProperties.InputFilePath;
            if (!Container.Resolve<IFileService>().Exists(inputFilePath))
            {
                throw new FileTypeSupportException("The source file was not found: " + inputFilePath);
            }
        }

        /// <summary>
        /// The whole document is parsed in one call; false says nothing is left.
        /// </summary>
        public override bool ParseNext()
        {
            _sharedContext.Output = Output;
            _sharedContext.DocumentItemFactory = ItemFactory;
            _sharedContext.MessageReporter = MessageReporter;

            var messageBus = Container.Resolve<IMessageBus>();
            _messageBusConfiguration.Configure(messageBus);

            var conversionProperties = _sharedContext.FileProperties.FileConversionProperties;
            var xliffPath = Container.Resolve<IOutputAdapter>().ExtractFile(conversionProperties.InputFilePath);
            var fileService = Container.Resolve<IFileService>();
            using (var reader = fileService.Open(xliffPath, SourceCodepage(conversionProperties, fileService, xliffPath)))
            {
                reader.DtdProcessing = System.Xml.DtdProcessing.Ignore;
                try
                {
                    ParsedNodesPublisher.PublishAll(reader, messageBus);
                }
                catch (System.Xml.XmlException exception)
                {
                    throw new FileTypeSupportException("The XLIFF file could not be read: " + exception.Message, exception);
                }
            }

            OnProgress(100);
            return false;
        }

        public void EndOfInput()
        {
            Output.FileComplete();
            Output.Complete();
        }

        /// <summary>
        /// Reads the settings of the XLIFF file types from the bundle into the shared context, where
        /// the consumers of the parser and the writer take them from.
        /// </summary>
        internal static void PopulateSettings(SharedContext sharedContext, ISettingsBundle settingsBundle, string configurationId)
        {
            sharedContext.GeneralSettings = Populate(new GeneralSettings(), settingsBundle, configurationId);
            sharedContext.SegmentStatusSettings = Populate(new SegmentStatusSettings(), settingsBundle, configurationId);
            sharedContext.WhitespaceSettings = Populate(new WhitespaceSettings(), settingsBundle, configurationId);
            sharedContext.SchemaValidationSettings = Populate(new SchemaValidationSettings(), settingsBundle, configurationId);
        }

        /// <summary>
        /// The encoding the file was sniffed with, else the one it was opened with, else what its
        /// bytes say.
        /// </summary>
        internal static Codepage SourceCodepage(IPersistentFileConversionProperties conversionProperties, IFileService fileService, string xliffPath)
        {
            var detected = conversionProperties.FileSnifferInfo?.DetectedEncoding?.First;
            if (detected != null && detected.IsSupported)
            {
                return detected;
            }

            if (conversionProperties.OriginalEncoding != null && conversionProperties.OriginalEncoding.IsSupported)
            {
                return conversionProperties.OriginalEncoding;
            }

            return fileService.DetectEncoding(xliffPath, null, null, out _).First;
        }

        private static T Populate<T>(T settings, ISettingsBundle settingsBundle, string configurationId) where T : Framework.Core.Settings.FileTypeSettingsBase
        {
            settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            return settings;
        }
    }
}
