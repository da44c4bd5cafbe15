/*
 * Clears the seg-source flag at the end of a seg-source element, so later text and markers are no
 * longer read as seg-source content.
 */
using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// Ends the reading of a seg-source.
    /// </summary>
    internal class SegSourceEndElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;

        public SegSourceEndElementConsumer(ParserProcessingContext context)
        {
            _context = context;
        }

        public void Consume(XmlNodeParsed message)
        {
            // No trans-unit check is made here; only an end inside an alternative translation is
            // ignored.
            if (message.NodeType == XmlNodeType.EndElement && message.Name.Equals("seg-source", StringComparison.OrdinalIgnoreCase) && !_context.IsProcessingAltTrans)
            {
                _context.IsProcessingSegSource = false;
            }
        }
    }
}
