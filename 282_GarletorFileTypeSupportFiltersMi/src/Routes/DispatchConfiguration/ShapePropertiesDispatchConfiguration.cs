/*
 * Supplies the ordered handlers run for entities dispatched under the shape properties
 * configuration: the 2D transform dispatch, then marking the entity handled, then the shape
 * properties dispatch.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
  internal class ShapePropertiesDispatchConfiguration : IDispatchRoutesConfiguration
  {
    private readonly Container _container;
    private List<Action<Entity>> _routes;

    public ShapePropertiesDispatchConfiguration(Container container)
    {
      _container = container;
    }

    public List<Action<Entity>> Routes()
    {
      // Created lazily and cached, so the container resolves each handler once and later calls
      // return the same list object.
      return _routes ?? (_routes = new List<Action<Entity>>
      {
        _container.Resolve<Objects2DTransformDispatchRoute>().Handle,
        _container.Resolve<SetEntityHandledRoute>().Handle,
        _container.Resolve<ShapePropertiesDispatchRoute>().Handle
      });
    }
  }
}
