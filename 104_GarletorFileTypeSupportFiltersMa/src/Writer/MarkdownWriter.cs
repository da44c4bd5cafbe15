/*
 * Implements the bilingual writer that turns processed paragraph units back into a Markdown file.
 * SetOutputProperties and SetFileProperties must run before FileComplete, since it needs the
 * output path, the encoding and the pipeline they set up; SetFileProperties also rebuilds the bus
 * and parses the original into WriterContext.Document. ProcessParagraphUnit swaps in the target
 * text where required and holds a unit back until its sub-paragraph units arrive. It then
 * publishes the unit to the consumers. FileComplete publishes any unit still waiting, renders the
 * document with Markdig's NormalizeRenderer and clears the per-file context.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Markdig.Renderers.Normalize;
using Garletor.FileTypeSupport.Filters.Markdown.Bootstrap;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging.Configuration;
using Garletor.FileTypeSupport.Filters.Markdown.Parser;
using IParser = Garletor.FileTypeSupport.Filters.Markdown.Parser.IParser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Writer
{
    /// <summary>
    /// Writes the Markdown file back: the original file is read again into its blocks, each paragraph unit puts its
    /// content in place of the inlines of the block it came from, and the document is rendered as Markdown at the
    /// end. The consumers write each unit's source; for a translated file the target is put in its place first, and
    /// a preview shows the target as it is. A unit's sub-paragraph units (titles and alternative texts) follow it, so
    /// it waits until they have come.
    /// </summary>
    internal class MarkdownWriter : AbstractBilingualFileTypeComponent, IBilingualWriter
    {
        private readonly IParser _parser;
        private readonly IMessageBus _messageBus;
        private readonly WriterMessageBusConfigurator _messageBusConfigurator;
        private readonly FrameworkContainer _frameworkContainer;
        private readonly WriterContext _writerContext;
        private readonly ParserContext _parserContext;
        private readonly MarkdigContext _markdigContext;

        private INativeOutputFileProperties _outputProperties;
        private Encoding _encoding;
        /// <summary>
        /// The unit held back until its sub-paragraph units have come; only one is held at a time.
        /// </summary>
        private IParagraphUnit _waitingParagraphUnit;
        /// <summary>
        /// Countdown of the sub-paragraph units still to come for the waiting unit.
        /// </summary>
        private int _missingSubParagraphUnits;

        public MarkdownWriter(IParser parser, IMessageBus messageBus, WriterMessageBusConfigurator messageBusConfigurator,
            FrameworkContainer frameworkContainer, WriterContext writerContext, ParserContext parserContext, MarkdigContext markdigContext)
        {
            _parser = parser;
            _messageBus = messageBus;
            _messageBusConfigurator = messageBusConfigurator;
            _frameworkContainer = frameworkContainer;
            _writerContext = writerContext;
            _parserContext = parserContext;
            _markdigContext = markdigContext;
        }

        public void Initialize(IDocumentProperties documentInfo)
        {
        }

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            _outputProperties = properties;
            _frameworkContainer.OutputFileProperties = properties;
            // When writing a preview, ProcessParagraphUnit leaves each unit's Source untouched.
            _writerContext.IsWritingPreview = properties.ContentRestriction == ContentRestriction.Preview;
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            _frameworkContainer.ItemFactory = ItemFactory;
            _frameworkContainer.PropertiesFactory = PropertiesFactory;
            // The consumers are registered before the original is parsed and before any unit
            // arrives.
            _messageBusConfigurator.Configure();

            var conversionProperties = fileInfo.FileConversionProperties;
            // Without a recorded original encoding, the output is UTF-8 without a byte order mark.
            // The parser gets the same encoding, so it reads the original back the way it is
            // written out again.
            _encoding = conversionProperties.OriginalEncoding?.Encoding ?? new UTF8Encoding(false);
            _parserContext.OriginalEncoding = _encoding;
            // When the parser is MarkdigParser, this call also builds the pipeline and keeps it in
            // MarkdigContext, where FileComplete sets up the renderer from it.
            _writerContext.Document = _parser.Parse(GetOriginalFilePath(conversionProperties));
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Target replaces Source only when not writing a preview, the output is not restricted
            // to the source, and the unit is not a structure unit; a null _outputProperties counts
            // as not restricted.
            if (!_writerContext.IsWritingPreview && _outputProperties?.ContentRestriction != ContentRestriction.Source && !paragraphUnit.IsStructure)
            {
                paragraphUnit.Source = paragraphUnit.Target;
            }

            // While a unit is waiting, each following unit is taken as one of its sub-paragraph
            // units, whatever kind it is.
            if (_waitingParagraphUnit != null)
            {
                _writerContext.SubParagraphUnits.Add(paragraphUnit);
                // With NumberOfSubParagraphs set to 2, the next two units are collected, and the
                // second one publishes the waiting parent.
                if (--_missingSubParagraphUnits == 0)
                {
                    Publish(_waitingParagraphUnit);
                }
                return;
            }

            // Zero means the unit has no sub-paragraph units and is published at once.
            var subParagraphUnits = GetNumberOfSubParagraphUnits(paragraphUnit);
            if (subParagraphUnits > 0)
            {
                _waitingParagraphUnit = paragraphUnit;
                _missingSubParagraphUnits = subParagraphUnits;
                return;
            }

            Publish(paragraphUnit);
        }

        private void Publish(IParagraphUnit paragraphUnit)
        {
            _waitingParagraphUnit = null;
            // The explicit type argument sends the unit to the consumers registered for
            // IParagraphUnit, whatever class it actually is.
            _messageBus.Publish<IParagraphUnit>(paragraphUnit);
        }

        private static int GetNumberOfSubParagraphUnits(IParagraphUnit paragraphUnit)
        {
            var contexts = paragraphUnit.Properties.Contexts?.Contexts;
            // A unit without contexts or without the metadata counts as having no sub-paragraph
            // units; int.Parse throws on metadata that is not a number.
            if (contexts == null || contexts.Count == 0 || !paragraphUnit.DefaultContextContainsMetadata("NumberOfSubParagraphs"))
            {
                return 0;
            }

            return int.Parse(paragraphUnit.GetDefaultContextMetadata("NumberOfSubParagraphs"), CultureInfo.InvariantCulture);
        }

        public void FileComplete()
        {
            // If the file ends before every announced sub-paragraph unit has come, the parent is
            // still published with the ones collected so far.
            if (_waitingParagraphUnit != null)
            {
                Publish(_waitingParagraphUnit);
            }

            // Passing false for append overwrites an existing output file instead of adding to it.
            using (var writer = new StreamWriter(_outputProperties.OutputFilePath, false, _encoding))
            {
                var renderer = new NormalizeRenderer(writer);
                // Setup lets each extension of the pipeline add its renderers, so the document is
                // written out with the same extensions it was parsed with.
                _markdigContext.MarkdownPipeline.Setup(renderer);
                renderer.Render(_writerContext.Document);
                writer.Flush();
            }

            // Clearing the per-file state lets the same contexts serve the next file.
            _writerContext.Document = null;
            _writerContext.LinkInlineWithReference.Clear();
        }

        public void Complete()
        {
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// The original file the parser noted as a dependency file, else the file the bilingual document was made from.
        /// </summary>
        private static string GetOriginalFilePath(IPersistentFileConversionProperties conversionProperties)
        {
            // The dependency's current path comes first when FileExists says it is there, then its
            // original path, then the bilingual file's original path; if none of these exists, the
            // method throws.
            var dependency = conversionProperties.DependencyFiles.FirstOrDefault(file => file.Id == "Markdown.DependencyFileId");
            if (dependency != null)
            {
                if (dependency.FileExists)
                {
                    return dependency.CurrentFilePath;
                }
                if (File.Exists(dependency.OriginalFilePath))
                {
                    return dependency.OriginalFilePath;
                }
            }

            if (File.Exists(conversionProperties.OriginalFilePath))
            {
                return conversionProperties.OriginalFilePath;
            }

            throw new FileNotFoundException("The original Markdown file was not found.", conversionProperties.OriginalFilePath);
        }
    }
}
