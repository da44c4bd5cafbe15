/*
 * Handles the diagram extension list element by marking it handled and having the active dispatch
 * service process its entity type with the extension-list configuration, so routes for the list's
 * children apply in its place.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
  internal class DiagramPointExtensionListDispatchRoute
  {
    private readonly DocxParserProcessingContext _context;
    private readonly ActiveDispatchRoutesService _activeDispatch;
    private readonly DiagramPointExtensionListDispatchConfiguration _diagramPointExtensionListDispatchConfiguration;

    public DiagramPointExtensionListDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, DiagramPointExtensionListDispatchConfiguration diagramPointExtensionListDispatchConfiguration)
    {
      _context = context;
      _activeDispatch = activeDispatch;
      _diagramPointExtensionListDispatchConfiguration = diagramPointExtensionListDispatchConfiguration;
    }

    public void Handle(Entity entity)
    {
      if (entity.Name != "dgm:extLst")
      {
        return;
      }

      // Only the entity type is forwarded; the configuration decides which routes apply inside the
      // list.
      _context.SetEntityHandled();
      _activeDispatch.Process(entity.EntityType, _diagramPointExtensionListDispatchConfiguration);
    }
  }
}
