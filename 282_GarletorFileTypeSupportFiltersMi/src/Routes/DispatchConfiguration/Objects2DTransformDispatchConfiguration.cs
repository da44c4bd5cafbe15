/*
 * Supplies the ordered handlers run for entities dispatched under this configuration: object
 * position first, then marking the entity handled, then the 2D transform dispatch.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
  internal class Objects2DTransformDispatchConfiguration : IDispatchRoutesConfiguration
  {
    private readonly Container _container;
    private List<Action<Entity>> _routes;

    public Objects2DTransformDispatchConfiguration(Container container)
    {
      _container = container;
    }

    public List<Action<Entity>> Routes()
    {
      // Built on the first call and cached, so handlers are resolved from the container once and
      // every caller gets the same list instance.
      return _routes ?? (_routes = new List<Action<Entity>>
      {
        _container.Resolve<ObjectPositionRoute>().Handle,
        _container.Resolve<SetEntityHandledRoute>().Handle,
        _container.Resolve<Objects2DTransformDispatchRoute>().Handle
      });
    }
  }
}
