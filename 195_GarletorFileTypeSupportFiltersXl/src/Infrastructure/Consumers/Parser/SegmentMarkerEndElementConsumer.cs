using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// The end of a segment marker returns to the container around the segment. An end element
    /// carries no mtype, so the container history tells a segment marker from a custom one.
    /// </summary>
    internal class SegmentMarkerEndElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MarkupBuilder _builder;

        public SegmentMarkerEndElementConsumer(ParserProcessingContext context, MarkupBuilder builder)
        {
            _context = context;
            _builder = builder;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.EndElement || !message.Name.Equals("mrk", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            if (_context.ContainerHistory.Current != ContainerType.SegmentMarker)
            {
                return;
            }

            _context.ContainerHistory.Pop();
            _builder.ContainersContext.SwitchToPreviousContainer(true);
        }
    }
}
