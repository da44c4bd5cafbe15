/*
 * Supplies the ordered list of routes used for a chart space: a title route, a title dispatch
 * route, an external data route, and a route that sets the entity handled. The list is built from
 * the container on the first call to Routes and cached in a field, so later calls return that same
 * list instance.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML;
using Entity = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader.Entity;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML
{
    internal class ChartSpaceDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public ChartSpaceDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The null check defers every Resolve call until the first request, so the constructor
            // does nothing but store the container.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<TitleInChartRoute>(),
                    _container.Resolve<TitleInChartDispatchRoute>(),
                    _container.Resolve<ChartExternalDataRoute>(),
                    _container.Resolve<SetEntityHandledRoute>(),
                };
            }

            return _handlers;
        }
    }
}
