/*
 * Gives the dispatcher the three routes used inside numbering definitions, resolved from a shared
 * container the first time Routes is called and cached for later calls. Unlike the other numbering
 * configurations shown, the list starts with AbstractNumIdRoute rather than SetEntityHandledRoute.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Numbering
{
    internal class NumberingDefinitionDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        /// <summary>
        /// Null before the first Routes call; afterwards every call returns this same list
        /// instance.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        public NumberingDefinitionDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Resolves AbstractNumIdRoute, the level-override dispatch route and the number
            // definition dispatch route once, keeping that order in the list.
            return _routes ?? (_routes = new List<IRoute<Entity>>
                       {
                           _container.Resolve<AbstractNumIdRoute>(),
                           _container.Resolve<NumberingLevelOverrideDispatchRoute>(),
                           _container.Resolve<NumberDefinitionDispatchRoute>()
                       });
        }
    }
}
