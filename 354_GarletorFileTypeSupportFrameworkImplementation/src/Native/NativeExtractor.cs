using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// The bilingual parser of a native file type: its native parser's content goes through the native processors, in
    /// order, to a <see cref="NativeToBilingualConverter"/>, whose paragraph units go to the output. It opens the
    /// document and the file on the output when it is given the file, and completes them at the end of the input.
    /// </summary>
    public class NativeExtractor : AbstractBilingualFileTypeComponent, INativeExtractor, IBilingualParser, INativeContentCycleAware
    {
        private readonly List<INativeExtractionContentProcessor> _processors = new List<INativeExtractionContentProcessor>();
        private INativeFileParser _parser;
        private NativeToBilingualConverter _converter;

        public event EventHandler<ProgressEventArgs> Progress;

        public INativeFileParser Parser
        {
            get => _parser;
            set
            {
                if (_parser != null)
                {
                    _parser.Progress -= OnParserProgress;
                }
                _parser = value;
                if (_parser != null)
                {
                    _parser.Progress += OnParserProgress;
                }
            }
        }

        /// <summary>
        /// The native processors, in the order the content passes through them.
        /// </summary>
        public IList<INativeExtractionContentProcessor> Processors => _processors;

        public IDocumentProperties DocumentProperties { get; set; }

        public IBilingualContentHandler Output { get; set; }

        public void AddProcessor(INativeExtractionContentProcessor processor) => _processors.Add(processor);

        public void InsertProcessor(int index, INativeExtractionContentProcessor processor) => _processors.Insert(index, processor);

        public void RemoveProcessor(INativeExtractionContentProcessor processor) => _processors.Remove(processor);

        public void SetFileProperties(IFileProperties properties)
        {
            _converter = new NativeToBilingualConverter { ItemFactory = ItemFactory, Output = Output };
            INativeExtractionContentHandler next = _converter;
            for (var i = _processors.Count - 1; i >= 0; i--)
            {
                _processors[i].Output = next;
                next = _processors[i];
            }
            _parser.Output = next;

            var nativeMessageReporter = MessageReporter as INativeTextLocationMessageReporter;
            foreach (var component in Components)
            {
                if (component is AbstractNativeFileTypeComponent nativeComponent)
                {
                    nativeComponent.PropertiesFactory = PropertiesFactory;
                }
                else if (component is INativeFileParser parser)
                {
                    parser.PropertiesFactory = PropertiesFactory;
                }
                if (component is INativeContentStreamMessageReporterAware reporterAware)
                {
                    reporterAware.MessageReporter = nativeMessageReporter;
                }
            }

            Output.Initialize(DocumentProperties);
            foreach (var component in Components)
            {
                (component as INativeContentCycleAware)?.SetFileProperties(properties);
            }
            // After the parser and processors, so that what they note of the file (its line break) reaches the writers.
            Output.SetFileProperties(properties);
        }

        public void StartOfInput()
        {
            foreach (var component in Components)
            {
                (component as INativeContentCycleAware)?.StartOfInput();
            }
        }

        public bool ParseNext() => _parser.ParseNext();

        public void EndOfInput()
        {
            foreach (var component in Components)
            {
                (component as INativeContentCycleAware)?.EndOfInput();
            }
            _converter.Flush();
            Output.FileComplete();
            Output.Complete();
        }

        public void Dispose()
        {
            _parser?.Dispose();
        }

        /// <summary>
        /// The parser, then the processors in order.
        /// </summary>
        private IEnumerable<object> Components
        {
            get
            {
                yield return _parser;
                foreach (var processor in _processors)
                {
                    yield return processor;
                }
            }
        }

        private void OnParserProgress(object sender, ProgressEventArgs e) => Progress?.Invoke(this, e);
    }
}
