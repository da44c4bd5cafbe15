using System;
using System.Linq;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// A segment marker (mrk mtype="seg") of a seg-source, or of the target after one, is a segment:
    /// in the seg-source it makes a segment pair under its mid, in the target it takes the partner
    /// with the same mid. Its other attributes are kept with the segment.
    /// </summary>
    internal class SegmentMarkerElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MarkupBuilder _builder;

        public SegmentMarkerElementConsumer(ParserProcessingContext context, MarkupBuilder builder)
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

            var attributes = new AttributeFinder(message);
            _builder.SegmentBuilder.AssignSegment(message.Name + "_" + attributes.Value("mid"), message.IsEmptyElement);
            _builder.SegmentBuilder.StoreCurrentSegmentMetadata(message.Attributes
                .Where(attribute => attribute.Name != "mtype" && attribute.Name != "mid")
                .ToDictionary(attribute => "attribute:" + attribute.Name, attribute => attribute.Value));

            if (message.IsEmptyElement)
            {
                _builder.ContainersContext.SwitchToPreviousContainer(true);
                return;
            }

            _context.ContainerHistory.Push(ContainerType.SegmentMarker);
        }

        private bool CanConsume(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.Element || !message.Name.Equals("mrk", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (!_context.IsProcessingTransUnit || _context.IsProcessingAltTrans || !_context.IsProcessingValid())
            {
                return false;
            }

            var attributes = new AttributeFinder(message);
            if (!"seg".Equals(attributes.Value("mtype"), StringComparison.OrdinalIgnoreCase) || string.IsNullOrEmpty(attributes.Value("mid")))
            {
                return false;
            }

            return _context.SegmentMarkerIsSupported();
        }
    }
}
