/*
 * Takes only entities named "dgm:pt": each one is marked handled and then passed to
 * DiagramPointConsumer, while every other entity returns at once without touching the context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
    internal class DiagramPointRoute
    {
        public DiagramPointRoute(DocxParserProcessingContext docxParserProcessingContext, DiagramPointConsumer diagramPointConsumer)
        {
            _docxParserProcessingContext=docxParserProcessingContext;
            _diagramPointConsumer = diagramPointConsumer;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != "dgm:pt")
            {
                return;
            }

            // Marking comes before Consume, so the handled state is already set if the consumer
            // throws.
            _docxParserProcessingContext.SetEntityHandled();
            _diagramPointConsumer.Consume(entity);
        }

        private readonly DocxParserProcessingContext _docxParserProcessingContext;

        private readonly DiagramPointConsumer _diagramPointConsumer;
    }
}
