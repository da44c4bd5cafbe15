/*
 * Gives the handlers for run property entities: FormattingRoute, then a MarkEntityAsHandledRoute
 * resolved with FormattingConstants.KnownEntities, then RunPropertiesDispatchRoute. The three are
 * resolved from the container and the list is cached after the first Routes call.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class RunPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<Action<Entity>> _routes;

        public RunPropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                // The array handed to the marking route comes from FormattingConstants, outside
                // this class, so changing its contents changes what that route is given here.
                _routes = new List<Action<Entity>>
                               {
                                   _container.Resolve<FormattingRoute>().Handle,
                                   _container.Resolve<MarkEntityAsHandledRoute, string[]>(FormattingConstants.KnownEntities).Handle,
                                   _container.Resolve<RunPropertiesDispatchRoute>().Handle 
                               };
            }

            return _routes;
        }
    }
}
