/*
 * Supplies the three routes for shape property entities. They are resolved from the Container on
 * the first Routes() call and cached in _routes for every later call.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class ShapePropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Callers share this list by reference: each call after the first returns the same list
        /// object.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        private readonly Container _container;

        public ShapePropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                // The first two entries match the group and picture configurations, and the list
                // ends with ShapePropertiesDispatchRoute. Entries keep the order written.
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<Objects2DTransformDispatchRoute>(),
                    _container.Resolve<SetEntityHandledRoute>(),
                    _container.Resolve<ShapePropertiesDispatchRoute>()
                };
            }

            return _routes;
        }
    }
}
