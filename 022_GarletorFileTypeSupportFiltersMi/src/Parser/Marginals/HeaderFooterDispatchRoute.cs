/*
 * Recognizes a headerFooter element and moves processing of its children to the header/footer
 * route set. CanHandle matches on the element's local name alone. Handle first marks the entity
 * handled in the shared dispatch context. It then asks the active-routes service to process the
 * entity's type with the routes from HeaderFooterDispatchConfiguration, which include this route
 * again.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals
{
  [SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
  internal class HeaderFooterDispatchRoute : IRoute<Entity>
  {
    private readonly DispatchContext _dispatchContext;
    private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
    private readonly HeaderFooterDispatchConfiguration _headerFooterDispatchConfiguration;

    public HeaderFooterDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, HeaderFooterDispatchConfiguration worksheetDispatchConfiguration)
    {
      _dispatchContext = dispatchContext;
      _activeDispatchRoutesService = activeDispatchRoutesService;
      _headerFooterDispatchConfiguration = worksheetDispatchConfiguration;
    }

    public bool CanHandle(Entity entity)
    {
      if (!entity.LocalNameIs(MarginalsConstants.HeaderFooter))
      {
        return false;
      }

      return true;
    }

    public void Handle(Entity entity)
    {
      // Marking happens before Process is called, so the handled flag is already set when the
      // nested routes start running.
      _dispatchContext.SetEntityHandled();
      _activeDispatchRoutesService.Process(entity.EntityType, _headerFooterDispatchConfiguration);
    }
  }
}
