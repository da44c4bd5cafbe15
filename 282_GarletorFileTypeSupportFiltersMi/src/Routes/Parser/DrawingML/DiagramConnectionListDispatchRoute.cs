/*
 * Reacts to the diagram connection list element by marking the entity handled and having the
 * active dispatch service process it with the connection-list configuration, so the routes for
 * that list apply to this entity.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
  internal class DiagramConnectionListDispatchRoute
  {
    private readonly DocxParserProcessingContext _docxParserContext;
    private readonly ActiveDispatchRoutesService _activeDispatch;
    private readonly DiagramConnectionListDispatchConfiguration _diagramConnectionListDispatchConfiguration;

    public DiagramConnectionListDispatchRoute(DocxParserProcessingContext docxParserContext, ActiveDispatchRoutesService activeDispatch, DiagramConnectionListDispatchConfiguration diagramConnectionListDispatchConfiguration)
    {
      _docxParserContext = docxParserContext;
      _activeDispatch = activeDispatch;
      _diagramConnectionListDispatchConfiguration = diagramConnectionListDispatchConfiguration;
    }

    public void Handle(Entity entity)
    {
      if (entity.Name != "dgm:cxnLst")
      {
        return;
      }

      // The entity is marked handled before dispatch; the entity type is passed so the service
      // receives whether this is a start, end or other tag of the list.
      _docxParserContext.SetEntityHandled();
      _activeDispatch.Process(entity.EntityType, _diagramConnectionListDispatchConfiguration);
    }
  }
}
