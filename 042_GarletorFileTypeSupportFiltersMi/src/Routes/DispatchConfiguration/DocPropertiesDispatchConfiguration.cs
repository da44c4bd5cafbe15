/*
 * Builds and caches a list of six routes on the first call. It starts with
 * DocPropertiesDispatchRoute, DocPropertiesRoute and HyperlinkOnClickRoute. Next come
 * ExtensionListDispatchRoute and a MarkEntityAsHandledRoute built with two "a:" element names, and
 * ComplexFieldBatchRoute ends the list.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    /// <summary>
    /// The 'Concrete Product' class
    /// </summary>
    internal class DocPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        public DocPropertiesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Holds the two hyperlink element names; it is passed to the MarkEntityAsHandledRoute
        /// resolved in Routes.
        /// </summary>
        private readonly string[] _knownEntities = new string[]{
                        "a:hlinkClick",
                        "a:hlinkHover"
                    };

        private List<IRoute<Core.Infrastructure.MarkupReader.Entity>> _routes;
        public List<IRoute<Core.Infrastructure.MarkupReader.Entity>> Routes()
        {
            // Null means the list is not built yet; once built, the same list is returned on every
            // call.
            if (_routes == null)
            {
                // The marking route is resolved through the two-type-argument Resolve overload,
                // which takes the array as its argument.
                _routes = new List<IRoute<Core.Infrastructure.MarkupReader.Entity>>()
                {
                    _container.Resolve<DocPropertiesDispatchRoute>(),
                    _container.Resolve<DocPropertiesRoute>(),
                    _container.Resolve<HyperlinkOnClickRoute>(),

                    _container.Resolve<ExtensionListDispatchRoute>(),
                    _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities),

                    _container.Resolve<ComplexFieldBatchRoute>()
                };
            }
            return _routes;
        }
    }
}
