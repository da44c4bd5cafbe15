/*
 * Supplies the ordered list of routes used for entities inside a chart element. Each route is
 * resolved from the container once, and later calls reuse the same list.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
    internal class ChartDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public ChartDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The list is built on the first call only, so every later caller gets the same five
            // route instances in the listed order. ChartDispatchRoute is one of them, because a
            // chart element met again while this set is active is claimed again.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<ChartDispatchRoute>(),
                    _container.Resolve<ChartSpaceRoute>(),
                    _container.Resolve<SetActiveTitleRoute>(),
                    _container.Resolve<TitleDispatchRoute>(),
                    _container.Resolve<SeriesDispatchRoute>()
                };
            }

            return _handlers;
        }
    }
}
