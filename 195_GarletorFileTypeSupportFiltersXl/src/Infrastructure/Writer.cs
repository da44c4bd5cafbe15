/*
 * Turns the queued paragraph units into the target file once the whole file has been received. The
 * caller must supply settings, output properties and file properties first; the writer stores
 * them, partly in the shared context that the message bus consumers read. ProcessParagraphUnit
 * only queues units in the WriterProcessingContext. FileComplete then fills that context, re-reads
 * the original XLIFF and publishes its nodes into a temporary file, and finally swaps that file in
 * as the output. FileComplete dereferences the file properties and the output properties, so
 * SetFileProperties and SetOutputProperties must both run before it.
 */
using System.IO;
using System.Text;
using System.Xml;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    /// <summary>
    /// The bilingual writer of the XLIFF file types. It keeps the paragraph units it gets; when the
    /// file is complete it reads the original document again node by node and publishes each node
    /// on the message bus, whose consumers (the configuration of the file type registers them)
    /// write it to the target, with each trans-unit's target made from its paragraph unit.
    /// </summary>
    internal class Writer : AbstractBilingualFileTypeComponent, IBilingualWriter, ISettingsAware
    {
        /// <summary>
        /// The container also supplies the file service, the output adapter and the message bus,
        /// and in FileComplete it receives the open text writer.
        /// </summary>
        protected readonly Container Container;
        private readonly IMessageBusConfiguration _messageBusConfiguration;
        private readonly SharedContext _sharedContext;
        private INativeOutputFileProperties _outputProperties;
        private IDocumentProperties _documentProperties;

        public Writer(Container container, IMessageBusConfiguration messageBusConfiguration)
        {
            Container = container;
            _messageBusConfiguration = messageBusConfiguration;
            // Resolved once; the setters below write into this object, which is how file and
            // output properties reach the components that write nodes.
            _sharedContext = container.Resolve<SharedContext>();
        }

        public virtual void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            // Reads the settings the same way the parser does, so both sides work from the same
            // shared context.
            Parser.PopulateSettings(_sharedContext, settingsBundle, configurationId);
        }

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            _outputProperties = properties;
            _sharedContext.OutputFileProperties = properties;
        }

        public void Initialize(IDocumentProperties documentInfo)
        {
            _documentProperties = documentInfo;
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            _sharedContext.FileProperties = fileInfo;
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Nothing is written here; FileComplete dequeues the units later, in arrival order,
            // one per trans-unit.
            Container.Resolve<WriterProcessingContext>().AddParagraphUnit(paragraphUnit);
        }

        public void FileComplete()
        {
            // These come from the base component and are copied in before any consumer runs.
            _sharedContext.DocumentItemFactory = ItemFactory;
            _sharedContext.MessageReporter = MessageReporter;

            var conversionProperties = _sharedContext.FileProperties.FileConversionProperties;
            var fileService = Container.Resolve<IFileService>();
            var outputAdapter = Container.Resolve<IOutputAdapter>();
            // A null or missing original path falls back to the input file; the `?? string.Empty`
            // keeps File.Exists from being given null.
            var originalPath = File.Exists(conversionProperties.OriginalFilePath ?? string.Empty) ? conversionProperties.OriginalFilePath : conversionProperties.InputFilePath;
            var xliffPath = outputAdapter.ExtractFile(originalPath);
            var sourceCodepage = Parser.SourceCodepage(conversionProperties, fileService, xliffPath);
            // The output encoding is used if it is set and supported. Otherwise the source
            // codepage's encoding is used, and if that is null, a UTF8Encoding created without a
            // byte order mark.
            var targetEncoding = _outputProperties?.Encoding != null && _outputProperties.Encoding.IsSupported ? _outputProperties.Encoding.Encoding : sourceCodepage.Encoding ?? new UTF8Encoding();

            // Must run before publishing, because consumers read the target language, encoding and
            // status settings from the context.
            PrepareContext(conversionProperties, targetEncoding);

            // Output goes to a temporary file, so the real output is only replaced after every
            // node has been published without an exception.
            var temporaryPath = Path.GetTempFileName();
            using (var writer = fileService.Write(temporaryPath, targetEncoding))
            {
                // Registered before the bus is resolved and configured, so consumers built from
                // the container write to this writer.
                Container.Register(c => writer);
                var messageBus = Container.Resolve<IMessageBus>();
                _messageBusConfiguration.Configure(messageBus);
                using (var reader = fileService.Open(xliffPath, sourceCodepage))
                {
                    // Ignore skips the DOCTYPE without failing, whereas Prohibit would throw on
                    // it.
                    reader.DtdProcessing = DtdProcessing.Ignore;
                    ParsedNodesPublisher.PublishAll(reader, messageBus);
                }

                // Flushed before the writer is disposed and before ReplaceFile uses the temporary
                // file.
                writer.Flush();
            }

            // Receives the same original path that was given to ExtractFile.
            outputAdapter.ReplaceFile(originalPath, _outputProperties.OutputFilePath, temporaryPath);
        }

        public void Complete()
        {
        }

        public void Dispose()
        {
        }

        private void PrepareContext(IPersistentFileConversionProperties conversionProperties, Encoding targetEncoding)
        {
            var context = Container.Resolve<WriterProcessingContext>();
            context.TargetEncoding = targetEncoding;
            // The conversion's target language wins; the document's language is used only when the
            // conversion has none.
            context.TargetLanguage = conversionProperties.TargetLanguage ?? _documentProperties?.TargetLanguage;
            // For example, with the setting on but a null or invalid language, the flag stays
            // false.
            context.OverwriteTargetLanguage = Container.Resolve<Settings.GeneralSettings>().OverwriteTargetLanguage && context.TargetLanguage != null && context.TargetLanguage.IsValid;
            var segmentStatusSettings = Container.Resolve<Settings.SegmentStatusSettings>();
            context.SegmentStatusSettings = segmentStatusSettings;
            context.ShouldUpdateTranslationState = segmentStatusSettings.UpdateStateWhenWriting;
        }
    }
}
