/*
 * Supplies the route list that ShapePropertiesDispatchRoute passes to ActiveDispatchRoutesService
 * for spPr elements. The list is resolved from the Container on the first request and then reused.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class ShapePropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// This stays null until the first Routes call. Later calls return the same list instance,
        /// so each configuration object resolves its routes only once.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public ShapePropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers == null)
            {
                // ShapePropertiesDispatchRoute is in its own list. An spPr end tag arriving while
                // these routes are in use therefore still matches its CanHandle.
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<ShapePropertiesDispatchRoute>(),
                    _container.Resolve<OffsetRoute>(),
                    _container.Resolve<ExtentRoute>()
                };
            }

            return _handlers;
        }
    }
}
