/*
 * Opens a tag pair for each non-empty g start element inside a trans-unit, outside alt-trans,
 * while processing is valid. The metadata is marked isStartElement. The segmentation hint is
 * always Include, unlike the configured hint used for the empty g form.
 */
using System;
using System.Xml;

using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    internal class GenericGroupPlaceholderStartElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MarkupBuilders.MarkupBuilder _builder;

        public GenericGroupPlaceholderStartElementConsumer(ParserProcessingContext context, MarkupBuilders.MarkupBuilder builder)
        {
            _context = context;
            _builder = builder;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (!CanConsume(message))
            {
                return;
            }

            var tagBuilder = new TagBuilder(message, false);
            var metaData = tagBuilder.BuildMetadata(null);
            // Convert.ToString(true) yields "True", the same value the mrk consumer stores.
            metaData.Add("isStartElement", Convert.ToString(true));

            _builder.MarkupTagBuilder.StartTagPair(tagBuilder.BuildDisplayText(), tagBuilder.BuildContent(false), metaData, SegmentationHint.Include);
        }

        private bool CanConsume(XmlNodeParsed message)
        {
            if (!_context.IsProcessingTransUnit)
            {
                return false;
            }

            if (_context.IsProcessingAltTrans)
            {
                return false;
            }

            if (!_context.IsProcessingValid())
            {
                return false;
            }

            if (!message.Name.Equals("g"))
            {
                return false;
            }

            // Empty g elements are handled by the empty-element consumer instead.
            if (message.IsEmptyElement)
            {
                return false;
            }

            // This rejects the closing </g> tag, which would otherwise pass every earlier test
            // because an end tag is not empty.
            if (message.NodeType != XmlNodeType.Element)
            {
                return false;
            }

            return true;
        }
    }
}
