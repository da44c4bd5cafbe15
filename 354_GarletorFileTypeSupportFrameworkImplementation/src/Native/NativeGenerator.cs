/*
 * Builds a chain for each file in which the converter feeds the processors and they feed the
 * writer, then forwards paragraph units into that chain. SetOutputProperties must come before
 * SetFileProperties to affect the content restriction and the output settings. SetFileProperties
 * must come before ProcessParagraphUnit, because it creates the converter. Initialize and Complete
 * do nothing, and the components receive their end of input from FileComplete.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// The bilingual writer of a native file type: a <see cref="BilingualToNativeConverter"/> turns the paragraph units
    /// into native content, which goes through the native processors, in order, to the native writer. The writer is
    /// given the output properties before the file, and the end of the input when the file is complete.
    /// </summary>
    public class NativeGenerator : AbstractBilingualFileTypeComponent, INativeGenerator, IBilingualWriter
    {
        private readonly List<INativeGenerationContentProcessor> _processors = new List<INativeGenerationContentProcessor>();
        /// <summary>
        /// Stays null until SetOutputProperties is called; while it is null, the converter writes
        /// target content and components get no output settings.
        /// </summary>
        private INativeOutputFileProperties _outputProperties;
        private BilingualToNativeConverter _converter;

        public INativeFileWriter Writer { get; set; }

        /// <summary>
        /// The native processors, in the order the content passes through them.
        /// </summary>
        public IList<INativeGenerationContentProcessor> Processors => _processors;

        public void AddProcessor(INativeGenerationContentProcessor processor) => _processors.Add(processor);

        public void InsertProcessor(int index, INativeGenerationContentProcessor processor) => _processors.Insert(index, processor);

        public void RemoveProcessor(INativeGenerationContentProcessor processor) => _processors.Remove(processor);

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
            Writer.GetProposedOutputFileInfo(fileProperties, proposedFileInfo);
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            _outputProperties = properties;
        }

        public void Initialize(IDocumentProperties documentInfo)
        {
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            // Links are made back to front: with processors A and B, the converter feeds A, A
            // feeds B and B feeds the writer; with no processors, the converter feeds the writer
            // directly.
            INativeGenerationContentHandler next = Writer;
            for (var i = _processors.Count - 1; i >= 0; i--)
            {
                _processors[i].Output = next;
                next = _processors[i];
            }
            _converter = new BilingualToNativeConverter
            {
                ItemFactory = ItemFactory,
                Output = next,
                ContentRestriction = _outputProperties?.ContentRestriction ?? ContentRestriction.Target
            };

            // This is null when the reporter does not support native text locations, and
            // reporter-aware components then receive null.
            var nativeMessageReporter = MessageReporter as INativeTextLocationMessageReporter;
            foreach (var component in Components)
            {
                // Only native components receive the properties factory here.
                if (component is AbstractNativeFileTypeComponent nativeComponent)
                {
                    nativeComponent.PropertiesFactory = PropertiesFactory;
                }
                if (component is INativeContentStreamMessageReporterAware reporterAware)
                {
                    reporterAware.MessageReporter = nativeMessageReporter;
                }
                if (_outputProperties != null)
                {
                    (component as INativeOutputSettingsAware)?.SetOutputProperties(_outputProperties);
                }
            }
            // Separate passes make every component get its factory, reporter and output settings
            // before any component gets file properties, and all file properties are set before
            // any start of input.
            foreach (var component in Components)
            {
                (component as INativeContentCycleAware)?.SetFileProperties(fileInfo);
            }
            foreach (var component in Components)
            {
                (component as INativeContentCycleAware)?.StartOfInput();
            }
        }

        /// <summary>
        /// Throws if SetFileProperties has not run, because the converter is only created there.
        /// </summary>
        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _converter.ProcessParagraphUnit(paragraphUnit);
        }

        /// <summary>
        /// Ends input for the processors in order and for the writer last, following the order
        /// Components yields.
        /// </summary>
        public void FileComplete()
        {
            foreach (var component in Components)
            {
                (component as INativeContentCycleAware)?.EndOfInput();
            }
        }

        public void Complete()
        {
        }

        public void Dispose()
        {
            Writer?.Dispose();
        }

        /// <summary>
        /// The processors in order, then the writer.
        /// </summary>
        private IEnumerable<object> Components
        {
            get
            {
                foreach (var processor in _processors)
                {
                    yield return processor;
                }
                yield return Writer;
            }
        }
    }
}
