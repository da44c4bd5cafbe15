/*
 * Turns a Txt element's string into a framework text item and appends it to the current container
 * of the paragraph unit being built, unless the shape text context reports symbol text.
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser
{
    internal class PlainTextConsumer : Consumer<DiagramElementMessage<Txt>>
    {
        private readonly ShapeTextContext _shapeTextContext;
        private readonly ParagraphUnitBuilderContext _paragraphUnitBuilderContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public PlainTextConsumer(
            ShapeTextContext shapeTextContext,
            ParagraphUnitBuilderContext paragraphUnitBuilderContext,
            GarletorFrameworkService garletorFrameworkService
        )
        {
            _shapeTextContext = shapeTextContext;
            _paragraphUnitBuilderContext = paragraphUnitBuilderContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        protected override bool CanConsume(DiagramElementMessage<Txt> message)
        {
            // The decision ignores the message and depends only on shared state in the shape text
            // context, so that state must already be set when Txt messages are published.
            return !_shapeTextContext.IsSymbolText();
        }

        protected override void Consume(DiagramElementMessage<Txt> message)
        {
            var txt = message.DiagramElement;

            var text = _garletorFrameworkService.CreateText(txt.Text);

            _paragraphUnitBuilderContext.AddToCurrentContainer(text);
        }
    }
}
