/*
 * Routes the a:ext element to the diagram point extension configuration: the entity is marked
 * handled and the active dispatch service processes it with that configuration. The name check is
 * generic, so this route applies only where it is registered, within diagram point extension
 * lists.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
  internal class DiagramPointExtensionDispatchRoute
  {
    private readonly DocxParserProcessingContext _docxParserContext;
    private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
    private readonly DiagramPointExtensionDispatchConfiguration _diagramPointExtensionDispatchConfiguration;

    public DiagramPointExtensionDispatchRoute(DocxParserProcessingContext docxParserContext, ActiveDispatchRoutesService activeDispatchRoutesService, DiagramPointExtensionDispatchConfiguration diagramPointExtensionDispatchConfiguration)
    {
      _docxParserContext = docxParserContext;
      _activeDispatchRoutesService = activeDispatchRoutesService;
      _diagramPointExtensionDispatchConfiguration = diagramPointExtensionDispatchConfiguration;
    }

    public void Handle(Entity entity)
    {
      if (entity.Name != "a:ext")
      {
        return;
      }

      // Marking handled precedes the dispatch call, which receives only the entity type and the
      // extension configuration, not the entity.
      _docxParserContext.SetEntityHandled();
      _activeDispatchRoutesService.Process(entity.EntityType, _diagramPointExtensionDispatchConfiguration);
    }
  }
}
