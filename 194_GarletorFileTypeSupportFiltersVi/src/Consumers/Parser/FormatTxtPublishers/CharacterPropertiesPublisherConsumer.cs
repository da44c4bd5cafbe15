/*
 * Handles FormatTxt messages whose element is a Cp by reading the Cp's id, asking the formatting
 * service for the matching character properties of the shape held in the parser context, and
 * republishing that result on the message bus as a new DiagramElementMessage. The parser context's
 * current shape must be set before this message arrives, because the lookup is made against it.
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus;
using Garletor.FileTypeSupport.Filters.Visio.Services;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser.FormatTxtPublishers
{
    internal class CharacterPropertiesPublisherConsumer : Consumer<DiagramElementMessage<FormatTxt>>
    {
        private readonly VisioParserContext _parserContext;
        private readonly FormattingPropertiesService _formattingPropertiesService;
        private readonly IMessageBus _messageBus;

        public CharacterPropertiesPublisherConsumer(
            VisioParserContext parserContext,
            FormattingPropertiesService formattingPropertiesService,
            IMessageBus messageBus
        )
        {
            _parserContext = parserContext;
            _formattingPropertiesService = formattingPropertiesService;
            _messageBus = messageBus;
        }

        protected override bool CanConsume(DiagramElementMessage<FormatTxt> message)
        {
            // Only Cp elements pass, and every other FormatTxt element is ignored by this
            // consumer.
            return message.DiagramElement is Cp;
        }

        protected override void Consume(DiagramElementMessage<FormatTxt> message)
        {
            var shape = _parserContext.CurrentShape;
            
            var cp = message.DiagramElement as Cp;
            var id = cp.GetId();

            var charProps = _formattingPropertiesService.GetCharacterProperties(shape, id);
            // With no properties found, the method returns and nothing is published for this Cp.
            if (charProps == null)
            {
                return;
            }

            PublishDiagramElementMessage(charProps);
        }

        /// <summary>
        /// T is inferred from the argument, so the message is typed by whatever
        /// GetCharacterProperties returns.
        /// </summary>
        private void PublishDiagramElementMessage<T>(T diagramElement)
        {
            var message = new DiagramElementMessage<T>(diagramElement);
            _messageBus.Publish(message);
        }
    }
}
