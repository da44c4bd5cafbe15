/*
 * Sends every entity named dgm14:cNvPr to the diagram point non-visual drawing properties
 * consumer, whatever its entity type.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
  internal class DiagramPointNonVisualDrawingPropertiesRoute
  {
    private readonly DiagramPointNonVisualDrawingPropertiesConsumer _diagramPointNonVisualDrawingPropertiesConsumer;

    public DiagramPointNonVisualDrawingPropertiesRoute(DiagramPointNonVisualDrawingPropertiesConsumer diagramPointNonVisualDrawingPropertiesConsumer)
    {
      _diagramPointNonVisualDrawingPropertiesConsumer = diagramPointNonVisualDrawingPropertiesConsumer;
    }

    public void Handle(Entity entity)
    {
      // Unlike the dispatch route for the same element name, this route does not mark the entity
      // handled; it only feeds the consumer.
      if (entity.Name != "dgm14:cNvPr")
      {
        return;
      }

      _diagramPointNonVisualDrawingPropertiesConsumer.Consume(entity);
    }
  }
}
