/*
 * Turns Pp text-format markers into Para messages. The formatting properties service resolves the
 * marker's id against the current shape, and the resulting paragraph properties are published on
 * the message bus. Unlike the field publisher, it does not check the shape first. Instead, the
 * publish helper drops a null result from the service.
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus;
using Garletor.FileTypeSupport.Filters.Visio.Services;
using Pp = Aspose.Diagram.Pp;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser.FormatTxtPublishers
{
    internal class ParagraphPropertiesPublisherConsumer: Consumer<DiagramElementMessage<FormatTxt>>
    {
        private readonly VisioParserContext _parserContext;
        private readonly FormattingPropertiesService _formattingPropertiesService;
        private readonly IMessageBus _messageBus;

        public ParagraphPropertiesPublisherConsumer(VisioParserContext parserContext, FormattingPropertiesService formattingPropertiesService, IMessageBus messageBus)
        {
            _parserContext = parserContext;
            _formattingPropertiesService = formattingPropertiesService;
            _messageBus = messageBus;
        }

        protected override bool CanConsume(DiagramElementMessage<FormatTxt> message)
        {
            return message.DiagramElement is Pp;
        }

        protected override void Consume(DiagramElementMessage<FormatTxt> message)
        {
            var pp = message.DiagramElement as Pp;
            int ppId = pp.GetId();
            // All resolution of the id is left to the service; this consumer only supplies the
            // current shape and the id.
            Para resolvedParagraphProperties = _formattingPropertiesService.GetParagraphProperties(_parserContext.CurrentShape, ppId);
            PublishDiagramElementMessage(resolvedParagraphProperties);
        }

        private void PublishDiagramElementMessage<T>(T diagramElement)
        {
            // A null value means no properties were found for this id, so publishing is skipped
            // and no message ever carries null.
            if (diagramElement == null)
            {
                return;
            }
            var diagramElementMessage = new DiagramElementMessage<T>(diagramElement);
            _messageBus.Publish(diagramElementMessage);
        }
    }
}
