/*
 * Responds to the traversed message that ShapeTextConsumer publishes after a Text element's
 * children, and asks the output service to emit the paragraph unit it holds; the message content
 * is not read.
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser
{
    internal class TextTraversedConsumer : Consumer<DiagramElementTraversedMessage<Text>>
    {
        private readonly ParagraphUnitOutputService _paragraphUnitOutputService;

        public TextTraversedConsumer(
            ParagraphUnitOutputService paragraphUnitOutputService
        )
        {
            _paragraphUnitOutputService = paragraphUnitOutputService;
        }

        protected override void Consume(DiagramElementTraversedMessage<Text> message)
        {
            _paragraphUnitOutputService.OutputParagraphUnit();
        }
    }
}
