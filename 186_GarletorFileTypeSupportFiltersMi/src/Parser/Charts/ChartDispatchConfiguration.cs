/*
 * Supplies the list of routes used while dispatching inside a chart. On the first call to Routes
 * it resolves six route instances from the container and stores them. Every later call returns
 * that same stored list, so all callers share one list object and the same route instances.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;


namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
    class ChartDispatchConfiguration: IDispatchRoutesConfiguration
    {        
        private readonly Container _container;
        /// <summary>
        /// Null until Routes is first called; after that it holds the cached list.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public ChartDispatchConfiguration(Container container)
        {            
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Routes are resolved here rather than in the constructor, so the container is asked
            // for them only when dispatch first needs them.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<ChartDispatchRoute>(),
                    _container.Resolve<ChartSpaceRoute>(),                    
                    _container.Resolve<SetActiveTitleRoute>(),
                    _container.Resolve<TitleDispatchRoute>(),
                    _container.Resolve<SeriesDispatchRoute>(),
                    _container.Resolve<LegendFoundRoute>()
                };
            }
            return _handlers;
        }
    }
}
