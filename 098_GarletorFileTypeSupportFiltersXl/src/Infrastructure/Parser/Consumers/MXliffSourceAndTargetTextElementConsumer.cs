/*
 * Passes source and target text nodes accepted by the base check to the tag builder, which turns
 * inline markers into tags in the current container.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Builders;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Consumers
{
    internal class MXliffSourceAndTargetTextElementConsumer:SourceAndTargetTextElementConsumerBase
    {
        private readonly MXliffMarkupBuilder _builder;

        public MXliffSourceAndTargetTextElementConsumer(MXliffMarkupBuilder builder, ParserProcessingContext context, WhitespaceSettings whitespaceSettings)
            :base(context,whitespaceSettings)
        {
            _builder = builder;
        }
        
        public override void Consume(XmlNodeParsed message)
        {
            if (!CanConsume(message))
            {
                return;
            }
            // The whole node value is split into text, tag pairs and placeholders. These are
            // appended to whatever container is current, including one still open from earlier
            // text.
            _builder.TagBuilder.ExtractTags(message.Value);
        }
    }
}
