/*
 * Supplies the route list that ConsolidationDispatchRoute passes to
 * ActiveDispatchRoutesService.Process: the consolidation dispatch route itself and RangeSetRoute.
 * The list is resolved on the first Routes call and cached in _handlers, which keeps the cycle
 * between that route and this configuration out of construction.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
    internal class ConsolidationDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public ConsolidationDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<ConsolidationDispatchRoute>(), 
                _container.Resolve<RangeSetRoute>()
            });
        }
    }
}
