using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// The end of a sub element the sub flow consumer read: a sub paragraph unit read from the
    /// source is kept for output after its paragraph unit, and the state of the enclosing content
    /// comes back.
    /// </summary>
    internal class SubFlowEndConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MarkupBuilder _builder;

        public SubFlowEndConsumer(ParserProcessingContext context, MarkupBuilder builder)
        {
            _context = context;
            _builder = builder;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.EndElement || !message.Name.Equals("sub", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            // Only a sub element the sub flow consumer read has a state kept for it.
            if (_builder.PropertiesContext.ReferenceStates.Count == 0)
            {
                return;
            }

            if (!_context.IsProcessingTargetSegment && _builder.ContainersContext.CurrentParagraphUnit != null)
            {
                _builder.ContainersContext.StoreSubParagraphUnitForOutput();
            }

            _builder.PopCurrentState();
            _context.PopCurrentState();
            if (_context.ContainerHistory.Current == ContainerType.SubFlow)
            {
                _context.ContainerHistory.Pop();
            }
        }
    }
}
