/*
 * Supplies the routes used when dispatching with the alternate-content configuration: first the
 * route for the mc:AlternateContent element, then the route for choice tags. Both come from the
 * shared container and are kept in one cached list, which every call to Routes returns.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    class AlternateContentDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public AlternateContentDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Nothing is resolved until the first call, so building this configuration resolves no
            // routes, even though the alternate-content route it lists takes this configuration as
            // a constructor dependency.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<AlternateContentDispatchRoute>(),
                    _container.Resolve<ChoiceTagDispatchRoute>(),
                };
            }

            return _handlers;
        }
    }
}
