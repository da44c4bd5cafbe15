/*
 * Supplies the seven routes for shape entities. They are resolved from the Container on the first
 * Routes() call, and the list is cached so later calls return it unchanged.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class ShapeDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Null until Routes() first runs. From then on it is the same list for every call on this
        /// instance.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        private readonly Container _container;

        public ShapeDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                // Entries keep the order written: SetEntityHandledRoute comes first and the two
                // shape routes come last. Consumers of the list receive the routes in this order.
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<SetEntityHandledRoute>(),
                    _container.Resolve<TextBoxContentDispatchRoute>(),
                    _container.Resolve<ShapePropertiesDispatchRoute>(),
                    _container.Resolve<NonVisualDrawingPropertiesDispatchRoute>(), 
                    _container.Resolve<NonVisualDrawingPropertiesRoute>(),
                    _container.Resolve<ShapeDispatchRoute>(),
                    _container.Resolve<ShapeRoute>()
                };
            }

            return _routes;
        }
    }
}
