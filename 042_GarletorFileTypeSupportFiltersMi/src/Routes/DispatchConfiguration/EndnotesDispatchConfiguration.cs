/*
 * Configures routing for the endnotes collection, using three routes resolved from the container
 * on first use and cached in the routes field.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class EndnotesDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;

        public EndnotesDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // No element-name list is passed here. EndnoteDispatchRoute and EndnoteRoute are the
            // same types the single-endnote configuration resolves, and EndnotesDispatchRoute is
            // added after them.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<EndnoteDispatchRoute>(),
                _container.Resolve<EndnoteRoute>(),
                _container.Resolve<EndnotesDispatchRoute>()
            });
        }
    }
}
