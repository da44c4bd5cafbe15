/*
 * Supplies the ordered route list used inside a header/footer element: the header/footer dispatch
 * route, the marginal-storing route and the route that marks the entity handled. All three are
 * resolved from the container on the first request.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals
{
  internal class HeaderFooterDispatchConfiguration : IDispatchRoutesConfiguration
  {
    private readonly Container _container;

    private List<IRoute<Entity>> _handlers;

    public HeaderFooterDispatchConfiguration(Container container)
    {
      _container = container;
    }

    public List<IRoute<Entity>> Routes()
    {
      // The list is built once and cached in _handlers. Every later call returns that same
      // instance, so changes made to it by callers persist.
      if (_handlers == null)
      {
        _handlers = new List<IRoute<Entity>>
        {
          _container.Resolve<HeaderFooterDispatchRoute>(),
          _container.Resolve<StoreMarginalsRoute>(),
          _container.Resolve<SetEntityHandledRoute>(),
        };
      }

      return _handlers;
    }
  }
}
