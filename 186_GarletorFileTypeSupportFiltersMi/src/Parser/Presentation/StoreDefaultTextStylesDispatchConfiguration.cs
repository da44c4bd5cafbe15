/*
 * Supplies the routes used while a defaultTextStyle element is dispatched. These are the dispatch
 * route itself, a route that takes the defaultTextStyle start tag, and a catch-all route that
 * stores every entity it receives. The list is built on the first Routes call and returned
 * unchanged afterwards.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
  internal class StoreDefaultTextStylesDispatchConfiguration : IDispatchRoutesConfiguration
  {
    private readonly Container _container;
    private List<IRoute<MarkupReader.Entity>> _handlers;

    public StoreDefaultTextStylesDispatchConfiguration(Container container)
    {
      _container = container;
    }

    public List<IRoute<MarkupReader.Entity>> Routes()
    {
      if (_handlers == null)
      {
        // The catch-all StoreDefaultTextStylesEntitiesRoute comes last, after the two routes that
        // check for the defaultTextStyle name.
        _handlers = new List<IRoute<MarkupReader.Entity>>
        {
          _container.Resolve<StoreDefaultTextStylesDispatchRoute>(),
          _container.Resolve<StoreDefaultTextStylesEntityRoute>(),
          _container.Resolve<StoreDefaultTextStylesEntitiesRoute>()
        };
      }

      return _handlers;
    }
  }
}
