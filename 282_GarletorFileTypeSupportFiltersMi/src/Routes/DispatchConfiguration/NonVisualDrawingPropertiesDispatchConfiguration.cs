/*
 * Supplies a cached handler list for non-visual drawing properties. It holds their dispatch and
 * plain routes, a hyperlink-on-click route, and a name-list route that receives three DrawingML
 * element names.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    using System;
    using System.Collections.Generic;
    using Infrastructure;
    using Infrastructure.MarkupReader;
    using Routes.Parser;

    internal class NonVisualDrawingPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private List<Action<Entity>> _routes;
        private readonly Container _container;

        public NonVisualDrawingPropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Only a:hlinkClick, a:hlinkHover and a:extLst are passed on. The hyperlink-on-click route
        /// sits earlier in the list than the route that receives these names.
        /// </summary>
        private readonly string[] _knownEntities = { "a:hlinkClick", "a:hlinkHover", "a:extLst" };

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                // The list is created once per instance and then reused.
                _routes = new List<Action<Entity>>
                              {
                                  _container.Resolve<NonVisualDrawingPropertiesDispatchRoute>().Handle,
                                  _container.Resolve<NonVisualDrawingPropertiesRoute>().Handle,

                                  _container.Resolve<HyperlinkOnClickRoute>().Handle,

                                  _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities).Handle,
                              };
            }

            return _routes;
        }
    }
}
