/*
 * Supplies the handler list for document-properties content. It holds a dispatch route and a route
 * for the properties, a hyperlink-on-click route, and last a route that marks the known child
 * elements as handled. The list is built on the first call to Routes and reused afterward.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class DocPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        private List<Action<Entity>> _routes;

        //Identified doc description content
        private readonly string[] _knownEntities = new[]
        {
            //Hyperlink
            "a:hlinkClick", "a:hlinkHover", "a:extLst"
        };

        public DocPropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes != null) return _routes;

            _routes = new List<Action<Entity>>
            {
                //doc properites
                _container.Resolve<DocPropertiesDispatchRoute>().Handle,
                _container.Resolve<DocPropertiesRoute>().Handle,
                _container.Resolve<HyperlinkOnClickRoute>().Handle,
                //Ommit the doc description content with shape
                _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities).Handle
            };
            return _routes;
        }
    }
}
