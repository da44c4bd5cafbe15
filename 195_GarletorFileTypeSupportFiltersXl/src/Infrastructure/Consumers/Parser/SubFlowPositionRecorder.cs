using System;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// Records where in the code of the enclosing placeholder a sub element stands, as an offset
    /// into the code text read so far and the index of the sub paragraph unit it becomes; the tag
    /// made from the placeholder keeps it, so the writer puts the sub element back there.
    /// </summary>
    internal class SubFlowPositionRecorder : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MarkupBuilder _builder;

        public SubFlowPositionRecorder(ParserProcessingContext context, MarkupBuilder builder)
        {
            _context = context;
            _builder = builder;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (!SubFlowConsumer.IsSubFlowStart(message, _context))
            {
                return;
            }

            var tagMatching = new SubParagraphUnitKeyGenerator(_context.PairedTagData).TagMatching;
            _builder.ParagraphUnitBuilder.AddSubElementPosition(tagMatching, _context.PairedTagData.InlineText.Length);
        }
    }
}
