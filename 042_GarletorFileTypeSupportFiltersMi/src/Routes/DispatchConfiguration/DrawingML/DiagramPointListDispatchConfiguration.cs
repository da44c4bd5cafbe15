/*
 * Lazily builds and caches three routes for a diagram point list: the point route, the point
 * dispatch route and the list's own dispatch route. All three are resolved from the container that
 * the constructor stores.
 */
using System.Collections.Generic;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML;


namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML
{
    internal class DiagramPointListDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        /// <summary>
        /// Stays null until Routes() first runs; each later call returns this same list, so any
        /// entries a caller adds or removes are seen by every later caller.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        public DiagramPointListDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_routes == null)
            {
                // Both point routes come before the list dispatch route, and the returned list
                // keeps this order.
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<DiagramPointRoute>(),
                    _container.Resolve<DiagramPointDispatchRoute>(),
                    _container.Resolve<DiagramPointListDispatchRoute>()
                };
            }
            return _routes;
        }
    }
}
