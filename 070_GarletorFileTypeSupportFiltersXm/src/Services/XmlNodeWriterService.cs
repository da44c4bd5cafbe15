/*
 * Sends XML output either straight to the IXmlNodeWriter or, while collecting, into a
 * MockedMarkupDataCollectionBuilder that builds markup items. StartCollecting captures the
 * inherited whitespace setting; StopCollecting flushes the built items, normalizes their
 * whitespace from that setting unless they are a single newline-bearing whitespace run, and writes
 * them out in order. CDATA and processing instructions interrupt collecting so they are written
 * raw in sequence. Dispose flushes anything pending before disposing the writer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Common.WhitespaceProcessing;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Writer;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Services
{
    /// <summary>
    /// Wrapper for IOutputDocument and IXmlNodeWriter. This class supports to gather data in a Paragraph
    /// when working with <see cref="IOutputDocument"/> reducing the work needed in <see cref="AbstractStreamContentProcessor"/>.
    /// For more information see <see cref="StartCollecting"/>.
    /// <para>
    /// When working with <see cref="IXmlNodeWriter"/> it's basically just a 1-1 mapping.
    /// </para>
    /// </summary>
    public sealed class XmlNodeWriterService : IXmlNodeWriterService, IDisposable
    {
        private readonly IXmlNodeWriter _xmlNodeWriter;
        private readonly WhitespaceHandlingContext _whitespaceHandlingContext;
        private bool _isBuffering;
        /// <summary>
        /// Captured at StartCollecting and used at StopCollecting even if the context changed in
        /// between; null while not collecting.
        /// </summary>
        private EntityWhitespaceSetting _whitespaceSetting;
        private readonly MockedMarkupDataCollectionBuilder _collectionBuilder;

        public XmlNodeWriterService(IXmlNodeWriter xmlNodeWriter, WhitespaceHandlingContext whitespaceHandlingContext)
        {
            _xmlNodeWriter = xmlNodeWriter;
            _whitespaceHandlingContext = whitespaceHandlingContext;
            _collectionBuilder = new MockedMarkupDataCollectionBuilder();
        }

        public void WriteRawXml(string rawXml)
        {
            // While collecting, raw XML becomes a placeholder item, so it is written back
            // unchanged at flush.
            if (_isBuffering)
                WritePlaceholder(rawXml);
            else
                _xmlNodeWriter.WriteRawXml(rawXml);
        }
       
        public void Dispose()
        {
            StopCollecting();
            _xmlNodeWriter.Dispose();
        }

        public void PartialStartTag(string tagContent, bool useCurrentWhitespaceStack = false)
        {
            if (_isBuffering)
                _collectionBuilder.PartialStartTag(tagContent, useCurrentWhitespaceStack ? _whitespaceHandlingContext.InheritWhitespaceSetting() : null);
            else
                _xmlNodeWriter.WriteRawXml(tagContent);
        }

        public void FinishStartTag(string content)
        {
            if (_isBuffering)
                _collectionBuilder.FinishStartTag(content);
            else
                _xmlNodeWriter.WriteRawXml(content);
        }

        public void FinishStartTagAsPlaceholder(string content)
        {
            if (_isBuffering)
                _collectionBuilder.FinishStartTagAsPlaceholder(content);
            else
                _xmlNodeWriter.WriteRawXml(content);
        }

        public void WriteEndTag(string tagContent)
        {
            if (_isBuffering)
                _collectionBuilder.EndTag(tagContent);
            else
                _xmlNodeWriter.WriteRawXml(tagContent);
        }

        public void WriteText(string text)
        {
            if (_isBuffering)
                _collectionBuilder.Text(text);
            else
                _xmlNodeWriter.WriteRawXml(text);
        }

        public void WritePlaceholder(string tagContent)
        {
            if (_isBuffering)
                _collectionBuilder.Placeholder(tagContent);
            else
                _xmlNodeWriter.WriteRawXml(tagContent);
        }

        /// <summary>
        ///     Marks the start of a block of text that should be kept as-is.
        /// </summary>
        public void StartNotNormalizableRange()
        {
            // Unlike the write methods, the range markers go to the builder whether or not
            // collecting is active.
            _collectionBuilder.StartNotNormalizableRange();
        }

        /// <summary>
        ///     Marks the end of the block of text started with <see cref="StartNotNormalizableRange" />
        /// </summary>
        public void EndNotNormalizableRange()
        {
            _collectionBuilder.EndNotNormalizableRange();
        }

        /// <summary>
        ///     For whatever reason cdata are not buffered when requested by the consumer.
        /// </summary>
        public void WriteCdataAsStructure(string cdataEntity)
        {
            // Buffered content is flushed first so the CDATA lands after it in the output;
            // collecting then resumes with a freshly captured whitespace setting.
            var saveIsBuffering = _isBuffering;
            if (saveIsBuffering) StopCollecting();
            _xmlNodeWriter.WriteRawXml(cdataEntity);
            if (saveIsBuffering) StartCollecting();
        }

        public void WriteProcessingInstruction(string name, string text)
        {
            var saveIsBuffering = _isBuffering;
            if (saveIsBuffering) StopCollecting();
            _xmlNodeWriter.WriteProcessingInstruction(name, text);
            if (saveIsBuffering) StartCollecting();
        }

        public void WriteXmlDeclaration(bool? standalone)
        {
            // Declaration and doctype bypass buffering; if called while collecting, they are
            // written ahead of content still held in the builder.
            _xmlNodeWriter.WriteXmlDeclaration(standalone);
        }

        public void WriteDocType(string name, string pubid, string sysid, string subset)
        {
            _xmlNodeWriter.WriteDocType(name, pubid, sysid, subset);
        }

        /// <summary>
        ///     From testing it was safe to assume that Start is called before End; a repeated call while
        ///     already collecting is ignored.
        /// </summary>
        public void StartCollecting()
        {
            // A repeated call is ignored, so the setting captured by the first call is kept.
            if (_isBuffering)
                return;

            _isBuffering = true;
            _whitespaceSetting = _whitespaceHandlingContext.InheritWhitespaceSetting();
        }

        /// <summary>
        ///     Remember I said there may be weirdness in StartCollecting - so this will be idempotent (at least for now).
        /// </summary>
        public void StopCollecting()
        {
            // No-op when not collecting, so Dispose and repeated calls do nothing extra.
            if (!_isBuffering) return;
            var collectedItems = _collectionBuilder.Flush();
            if (collectedItems.Any())
            {
                // For example, a lone text "\n  " between two structure elements is written as-is
                // to keep line layout, while "a   b" or a tag plus text is normalized.
                if (!WhitespaceThatShouldBeKeptBetweenStructureElements(collectedItems))
                {
                    var normalizeWhitespacesVisitor = new WhitespacesNormalizerVisitor();
                    var initialWhitespacesStack = new Stack<EntityWhitespaceSetting>();
                    initialWhitespacesStack.Push(_whitespaceSetting);
                    normalizeWhitespacesVisitor.NormalizeWhitespacesInside(collectedItems, initialWhitespacesStack);
                }
                WriteItems(collectedItems);
                collectedItems.Clear();
            }
            // Collecting ends even when nothing was gathered.
            _isBuffering = false;
            _whitespaceSetting = null;
        }

       
        private bool WhitespaceThatShouldBeKeptBetweenStructureElements(IAbstractMarkupDataContainer collectedItems)
        {
            // Only exactly one text item qualifies. An empty string passes All but fails the
            // line-feed check, so it is normalized rather than kept.
            if (collectedItems.Count != 1) return false;
            IText text = collectedItems[0] as IText;
            if (text == null) return false;
            var content = text.Properties.Text;
            return content.All(char.IsWhiteSpace) && content.Any(c => c == '\n');
        }

        /// <summary>
        ///     Writes tag pairs, placeholders and text.
        /// </summary>
        private void WriteItems(IAbstractMarkupDataContainer container)
        {
            foreach (IAbstractMarkupData item in container)
            {
                ITagPair tagPair = item as ITagPair;
                if (tagPair != null)
                {
                    // Null or empty start and end content is skipped, but the pair's children are
                    // still written between them.
                    if (!string.IsNullOrEmpty(tagPair.StartTagProperties?.TagContent))
                        _xmlNodeWriter.WriteRawXml(tagPair.StartTagProperties.TagContent);
                    WriteItems(tagPair);
                    if (!string.IsNullOrEmpty(tagPair.EndTagProperties?.TagContent))
                        _xmlNodeWriter.WriteRawXml(tagPair.EndTagProperties.TagContent);
                    continue;
                }
                IPlaceholderTag placeholderTag = item as IPlaceholderTag;
                if (placeholderTag != null)
                {
                    _xmlNodeWriter.WriteRawXml(placeholderTag.Properties.TagContent);
                    continue;
                }
                IText text = item as IText;
                if (text != null)
                {
                    _xmlNodeWriter.WriteRawXml(text.Properties.Text);
                    continue;
                }

                // Any other item type stops output with an exception.
                throw new FileTypeSupportException("There should only be tag pairs, placeholders and text.");
            }
        }
    }
}
