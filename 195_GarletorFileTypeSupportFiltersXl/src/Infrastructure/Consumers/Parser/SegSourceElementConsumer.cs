using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// A seg-source holds the source as segments: what was read from the source is dropped and the
    /// source is read again from the seg-source, its segment markers making the segments.
    /// </summary>
    internal class SegSourceElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MarkupBuilder _builder;

        public SegSourceElementConsumer(ParserProcessingContext context, MarkupBuilder builder)
        {
            _context = context;
            _builder = builder;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.Element || message.IsEmptyElement || !message.Name.Equals("seg-source", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            if (!_context.IsProcessingTransUnit || _context.IsProcessingAltTrans)
            {
                return;
            }

            _context.IsProcessingSegSource = true;
            _context.SegSourceWasProcessed = true;
            _builder.SegmentBuilder.ResetCurrentParagraph();
            _builder.ContainersContext.SetSegSourceFoundMetadata();
        }
    }
}
