/*
 * Supplies the three routes for shape group property entities. They are resolved from the
 * Container on the first Routes() call and reused on every later call.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class ShapeGroupPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Stays null until the first Routes() call. That call stores the list here, and every
        /// later call returns it.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        private readonly Container _container;

        public ShapeGroupPropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                // The first two entries, and their order, are the same as in the shape properties
                // and picture properties configurations. Only the last entry is specific to shape
                // groups.
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<Objects2DTransformDispatchRoute>(),
                    _container.Resolve<SetEntityHandledRoute>(),
                    _container.Resolve<ShapeGroupPropertiesDispatchRoute>(),
                }; 
            }

            return _routes;
        }
    }
}
