/*
 * Supplies the route list used when dispatching section entities. The list is built from the
 * container on the first call to Routes and the same list is returned afterwards.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
    internal class SectionDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public SectionDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // The list is built here rather than in the constructor because SectionDispatchRoute,
            // the first entry, itself needs this configuration. Resolving it during construction
            // would require the configuration before it exists.
            if(_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                    {
                        _container.Resolve<SectionDispatchRoute>(),
                        _container.Resolve<SectionRoute>(),
                        _container.Resolve<SectionSlideIdRoute>()
                    };
            }
            return _handlers;
        }
    }
}
