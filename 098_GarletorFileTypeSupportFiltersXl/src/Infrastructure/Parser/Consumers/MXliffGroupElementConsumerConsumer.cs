/*
 * Passes parsed XML nodes that CanConsume accepts to the group handling of
 * GroupElementConsumerBase, and first copies the node's "id" attribute into CurrentParaId of the
 * MXliff markup builder, which the base class also receives.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Builders;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Consumers
{
    internal class MXliffGroupElementConsumerConsumer : GroupElementConsumerBase,
        IConsume<XmlNodeParsed>
    {
        private readonly MXliffMarkupBuilder _markupBuilder;
        public MXliffGroupElementConsumerConsumer(ParserProcessingContext context, MXliffMarkupBuilder builder) : base(context, builder)
        {
            _markupBuilder = builder;
        }

        protected override void HandleNode(XmlNodeParsed message)
        {
            // Assigned before base.HandleNode, so the builder already holds this group's id while
            // the base handling of the same node runs.
            _markupBuilder.CurrentParaId = new AttributeFinder(message).Value("id");
            base.HandleNode(message);
        }

        public void Consume(XmlNodeParsed message)
        {
            if (!CanConsume(message))
            {
                return;
            }

            HandleNode(message);
        }
    }
}
