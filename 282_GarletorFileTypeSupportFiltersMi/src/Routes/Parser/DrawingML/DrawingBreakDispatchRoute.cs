/*
 * Handles the a:br drawing break element by marking it handled and having the active dispatch
 * service process it with the drawing break configuration, whatever its entity type.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
  internal class DrawingBreakDispatchRoute
  {
    private readonly DocxParserProcessingContext _docxParserContext;
    private readonly ActiveDispatchRoutesService _activeDispatch;
    private readonly DrawingBreakDispatchConfiguration _drawingBreakDispatchConfiguration;

    public DrawingBreakDispatchRoute(DocxParserProcessingContext docxParserContext, ActiveDispatchRoutesService activeDispatch, DrawingBreakDispatchConfiguration drawingBreakDispatchConfiguration)
    {
      _docxParserContext = docxParserContext;
      _activeDispatch = activeDispatch;
      _drawingBreakDispatchConfiguration = drawingBreakDispatchConfiguration;
    }

    public void Handle(Entity entity)
    {
      if (entity.Name != "a:br")
      {
        return;
      }

      // Unlike DrawingBreakRoute, which acts only on end or empty tags, every tag of this element
      // is marked handled and dispatched.
      _docxParserContext.SetEntityHandled();
      _activeDispatch.Process(entity.EntityType, _drawingBreakDispatchConfiguration);
    }
  }
}
