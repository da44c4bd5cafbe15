using System;
using System.Collections.Generic;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// The text of a CDATA section in a source or target is translated: it becomes a tag pair
    /// marked as CDATA around the text, which the writer writes back as a CDATA section.
    /// </summary>
    internal class CDataElementConsumer : IConsume<XmlNodeParsed>
    {
        private readonly ParserProcessingContext _context;
        private readonly MarkupBuilder _builder;

        public CDataElementConsumer(ParserProcessingContext context, MarkupBuilder builder)
        {
            _context = context;
            _builder = builder;
        }

        public void Consume(XmlNodeParsed message)
        {
            if (message.NodeType != XmlNodeType.CDATA || !_context.IsProcessingTransUnit || _context.IsProcessingAltTrans || !_context.IsProcessingValid())
            {
                return;
            }

            if (_builder.ContainersContext.CurrentContainer == null)
            {
                return;
            }

            var metadata = new Dictionary<string, string> { { "isCData", Convert.ToString(true) } };
            _builder.MarkupTagBuilder.StartTagPair("CDATA", "<![CDATA[", metadata);
            _builder.TextBuilder.AddText(message.Value);
            _builder.MarkupTagBuilder.EndTagPair("]]>", metadata);
        }
    }
}
