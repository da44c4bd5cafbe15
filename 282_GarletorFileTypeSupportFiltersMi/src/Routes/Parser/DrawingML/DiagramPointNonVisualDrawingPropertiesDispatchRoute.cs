/*
 * Handles the dgm14:cNvPr element at dispatch level: the entity is marked handled and the active
 * dispatch service processes its type with the non-visual drawing properties configuration. The
 * route that feeds the consumer checks the same element name but does not mark entities handled.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
  internal class DiagramPointNonVisualDrawingPropertiesDispatchRoute
  {
    private readonly DocxParserProcessingContext _context;
    private readonly ActiveDispatchRoutesService _activeDispatch;
    private readonly DiagramPointNonVisualDrawingPropertiesDispatchConfiguration _diagramPointNonVisualDrawingPropertiesDispatchConfiguration;

    public DiagramPointNonVisualDrawingPropertiesDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch,
                                                               DiagramPointNonVisualDrawingPropertiesDispatchConfiguration diagramPointNonVisualDrawingPropertiesDispatchConfiguration)
    {
      _context = context;
      _activeDispatch = activeDispatch;
      _diagramPointNonVisualDrawingPropertiesDispatchConfiguration = diagramPointNonVisualDrawingPropertiesDispatchConfiguration;
    }

    public void Handle(Entity entity)
    {
      if (entity.Name != "dgm14:cNvPr")
      {
        return;
      }

      // The handled flag is set before the service processes the entity type with this
      // configuration, for any entity type with this name.
      _context.SetEntityHandled();
      _activeDispatch.Process(entity.EntityType, _diagramPointNonVisualDrawingPropertiesDispatchConfiguration);
    }
  }
}
