/*
 * Supplies the five routes for the top level of Word numbering, resolving them from a shared
 * container on the first Routes call. It then returns the cached list each time after that. Both
 * the abstract numbering and number definition types appear twice, as a plain route and as a
 * dispatch route.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Numbering
{
    internal class NumberingDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        /// <summary>
        /// Holds the cached result after the first Routes call and is null before it, so resolution
        /// from the container happens once per instance.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        public NumberingDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The list keeps the written order: abstract numbering, its dispatch route, number
            // definition, its dispatch route, then the numbering dispatch route.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<AbstractNumberingRoute>(),
                _container.Resolve<AbstractNumberingDispatchRoute>(),
                _container.Resolve<NumberDefinitionRoute>(),
                _container.Resolve<NumberDefinitionDispatchRoute>(),
                _container.Resolve<NumberingDispatchRoute>()
            });
        }
    }
}
