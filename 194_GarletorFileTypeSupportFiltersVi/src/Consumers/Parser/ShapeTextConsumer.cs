/*
 * Drives parsing of one shape's Text element: it prepares a paragraph unit with structure and
 * context information, publishes each child element of the Text onto the message bus in order, and
 * then publishes a traversed message that TextTraversedConsumer answers by outputting the unit.
 * When the Text has no Cp or no Pp child, properties looked up at id 0 for the current shape are
 * published ahead of the children. The parser context's current shape must be set before Consume
 * runs.
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus;
using Garletor.FileTypeSupport.Filters.Visio.Services;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser
{
    internal class ShapeTextConsumer : Consumer<DiagramElementMessage<Text>>
    {
        private readonly VisioParserContext _parserContext;
        private readonly ParagraphUnitPreparationService _paragraphUnitPreparationService;
        private readonly FormattingPropertiesService _formattingPropertiesService;
        private readonly IMessageBus _messageBus;

        public ShapeTextConsumer(
            IMessageBus messageBus,
            VisioParserContext parserContext,
            ParagraphUnitPreparationService paragraphUnitPreparationService,
            FormattingPropertiesService formattingPropertiesService
        )
        {
            _messageBus = messageBus;
            _parserContext = parserContext;
            _paragraphUnitPreparationService = paragraphUnitPreparationService;
            _formattingPropertiesService = formattingPropertiesService;
        }

        protected override void Consume(DiagramElementMessage<Text> message)
        {
            var text = message.DiagramElement;

            // Runs before any child message is published, so the messages below follow the
            // preparation step.
            _paragraphUnitPreparationService.PrepareParagraphUnitWithStructureAndContextInformation();

            ProcessText(text);

            if (text.Value.Count > 0) // Checks if there were individual sections processed. The Text element in the shape might be missing.
            {
                PublishDiagramElementTraversedMessage(text);
            }
        }

        private void ProcessText(Text text)
        {
            // The checks scan the whole child list, and a default is published only when no child
            // of that type exists, before any child is published.
            if (!text.Value.OfType<Cp>().Any())
            {
                PublishDefaultCp();
            }

            if (!text.Value.OfType<Pp>().Any())
            {
                PublishDefaultPp();
            }

            PublishText(text);
        }

        private void PublishDefaultCp()
        {
            // Id 0 serves as the default lookup, and a null result is dropped by
            // PublishDiagramElementMessage.
            var cp = _formattingPropertiesService.GetCharacterProperties(_parserContext.CurrentShape, 0);
            PublishDiagramElementMessage(cp);
        }

        private void PublishDefaultPp()
        {
            var pp = _formattingPropertiesService.GetParagraphProperties(_parserContext.CurrentShape, 0);
            PublishDiagramElementMessage(pp);
        }

        private void PublishText(Text text)
        {
            // Index order keeps the children in the sequence they appear in the Text value.
            for (var i = 0; i < text.Value.Count; i++)
            {
                var formatTxt = text.Value[i];
                PublishDiagramElementMessage(formatTxt);
            }
        }

        private void PublishDiagramElementMessage<T>(T diagramElement)
        {
            if (diagramElement == null)
            {
                return; // It's possible when there's no Cp in the shape due to invalid Visio file.
            }

            var message = new DiagramElementMessage<T>(diagramElement);
            _messageBus.Publish(message);
        }

        /// <summary>
        /// Uses a distinct message type so a separate consumer can react once every child has been
        /// published.
        /// </summary>
        private void PublishDiagramElementTraversedMessage<T>(T diagramElement)
        {
            var message = new DiagramElementTraversedMessage<T>(diagramElement);
            _messageBus.Publish(message);
        }
    }
}
