/*
 * Collects an alt-trans inside a trans-unit into the shared parser context. Its start clears the
 * collection buffers and records the match quality. The starts of its children set flags that tell
 * which buffer text goes to, and text nodes append to that buffer. The end of the alt-trans itself
 * is handled by AltTransEndElementConsumer, which reads the buffers and clears
 * IsProcessingAltTrans.
 */
using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// An alternative translation of a trans-unit: while it is read no consumer takes its content
    /// for the unit; its language, match quality and the text of its source and target are
    /// collected, and the end of it keeps them with the paragraph unit.
    /// </summary>
    internal class AltTransElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly ProcessingScope _processingScope;

        public AltTransElementConsumer(ParserProcessingContext context, ProcessingScope processingScope)
        {
            _context = context;
            _processingScope = processingScope;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (!_context.IsProcessingTransUnit)
            {
                return;
            }

            if (message.NodeType == XmlNodeType.Element && !message.IsEmptyElement && message.Name.Equals("alt-trans", StringComparison.OrdinalIgnoreCase))
            {
                _context.IsProcessingAltTrans = true;
                var attributes = new AttributeFinder(message);
                // The buffers are reset at every alt-trans start, so a second alt-trans in the
                // same unit does not carry over the first one's text.
                _context.AltTransMatchQuality.Clear().Append(attributes.Value("match-quality"));
                _context.AltTransLanguage.Clear();
                _context.AltTransSource.Clear();
                _context.AltTransTarget.Clear();
                return;
            }

            if (!_context.IsProcessingAltTrans)
            {
                return;
            }

            // Both flags are set from the element's name, so the start of any other child that
            // passes the scope check turns text collection off until a source or target starts
            // again.
            if (message.NodeType == XmlNodeType.Element && !message.IsEmptyElement && _processingScope.IsInScope("alt-trans", message.Name))
            {
                _context.IsProcessingSourceInsideAltTrans = message.Name == "source";
                _context.IsProcessingTargetInsideAltTrans = message.Name == "target";
                if (_context.IsProcessingTargetInsideAltTrans)
                {
                    // The language comes from the xml:lang of the target, not from the alt-trans
                    // element.
                    _context.AltTransLanguage.Clear().Append(new AttributeFinder(message).Value("xml:lang"));
                }
            }
            else if (message.NodeType == XmlNodeType.EndElement && (message.Name == "source" || message.Name == "target") && _processingScope.IsInScope("trans-unit", "alt-trans"))
            {
                _context.IsProcessingSourceInsideAltTrans = false;
                _context.IsProcessingTargetInsideAltTrans = false;
            }
            else if (message.NodeType == XmlNodeType.Text || message.NodeType == XmlNodeType.Whitespace)
            {
                // Whitespace nodes are appended too, so the spacing between words in the alt-trans
                // texts is kept.
                if (_context.IsProcessingSourceInsideAltTrans)
                {
                    _context.AltTransSource.Append(message.Value);
                }
                else if (_context.IsProcessingTargetInsideAltTrans)
                {
                    _context.AltTransTarget.Append(message.Value);
                }
            }
        }
    }
}
