/*
 * Supplies the routes that handle the inner XML of a structured document tag's content. In list
 * order they are a route saving that inner XML to context, the content route and the content
 * dispatch route. The list is built on the first Routes call and cached, so every later call
 * returns the same list and the same instances resolved from the container.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.ContentControls
{
    // Feature 1493 Rich text support for structured documents/nested and multilevel content controls
    class SdtContentInnerXmlDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null until the first Routes call fills it.
        /// </summary>
        private List<Action<Entity>> _routes;

        public SdtContentInnerXmlDispatchConfiguration(Container container)
        {
            _container = container;
        }
        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                _routes = new List<Action<Entity>>
                {
                    // Feature 1493 Rich text support for structured documents/nested and multilevel content controls
                    _container.Resolve<SaveStructuredDocumentTagContentInnerXmlToContextRoute>().Handle,

                    _container.Resolve<StructuredDocumentTagContentRoute>().Handle,
                    _container.Resolve<StructuredDocumentTagContentDispatchRoute>().Handle,
                };
            }

            return _routes;
        }
    }
}
