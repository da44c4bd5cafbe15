/*
 * Supplies the routes used while a worksheet's hyperlinks element is being dispatched:
 * HyperlinksDispatchRoute first, then HyperlinkRoute. The list is resolved from the container on
 * the first call to Routes and that same list is returned afterwards.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Hyperlinks
{
    internal class HyperlinksDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public HyperlinksDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Resolving here rather than in the constructor means HyperlinksDispatchRoute, which
            // takes this configuration in its own constructor, is not needed while the
            // configuration is being built.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<HyperlinksDispatchRoute>(),
                    _container.Resolve<HyperlinkRoute>()
                };
            }

            return _handlers;
        }
    }
}
