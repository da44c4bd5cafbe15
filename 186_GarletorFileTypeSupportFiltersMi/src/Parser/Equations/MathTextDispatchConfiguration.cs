/*
 * Supplies the list of routes used while math text is being dispatched. It resolves them from the
 * container on first use and reuses that list afterwards.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Equations
{
    internal class MathTextDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        private List<IRoute<Entity>> _handlers;

        public MathTextDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The routes are resolved here rather than in the constructor, because
            // MathTextDispatchRoute's factory itself resolves this configuration. Later calls
            // return the same list and the same route instances.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<StoreMathEntitiesRoute>(),
                    _container.Resolve<MathTextRoute>(),
                    _container.Resolve<MathTextDispatchRoute>()
                };
            }

            return _handlers;
        }
    }
}
