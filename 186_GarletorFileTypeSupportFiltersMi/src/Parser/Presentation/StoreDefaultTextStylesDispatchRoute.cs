/*
 * Starts the defaultTextStyle sub-dispatch. When a defaultTextStyle element is met, it asks
 * ActiveDispatchRoutesService to process the entity type with the default-text-styles route list.
 * The routes in that list store entities in PresentationContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
  internal class StoreDefaultTextStylesDispatchRoute : IRoute<MarkupReader.Entity>
  {
    private readonly StoreDefaultTextStylesDispatchConfiguration _dispatchConfiguration;
    private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

    public StoreDefaultTextStylesDispatchRoute(StoreDefaultTextStylesDispatchConfiguration dispatchConfiguration, ActiveDispatchRoutesService activeDispatchRoutesService)
    {
      _dispatchConfiguration = dispatchConfiguration;
      _activeDispatchRoutesService = activeDispatchRoutesService;
    }

    public bool CanHandle(MarkupReader.Entity entity)
    {
      // Only the local name is checked, so start and end tags both match. Handle passes the entity
      // type on, which carries which of the two it was.
      if (!entity.LocalNameIs("defaultTextStyle"))
      {
        return false;
      }

      return true;
    }

    public void Handle(MarkupReader.Entity entity)
    {
      _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
    }
  }
}
