/*
 * Supplies the set of routes that apply inside the presentation element, resolving each from the
 * container. The list covers slide, slide master, handout master and notes master ids, default
 * text styles, the presentation element itself, and sections. It is built on the first call to
 * Routes and then reused.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
    internal class PresentationDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public PresentationDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Nothing is resolved in the constructor, so PresentationDispatchRoute, which itself
            // needs this configuration, can be created after this object exists. The cached list
            // is returned by reference, so a caller that changes it changes what later calls
            // return.
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<SlideIdRoute>(),
                _container.Resolve<SlideMasterIdRoute>(),
                _container.Resolve<HandoutMasterIdRoute>(),
                _container.Resolve<NotesMasterIdRoute>(),
                _container.Resolve<StoreDefaultTextStylesDispatchRoute>(),
                _container.Resolve<StoreDefaultTextStylesEntityRoute>(),
                _container.Resolve<PresentationDispatchRoute>(),
                _container.Resolve<SectionDispatchRoute>(),
                _container.Resolve<SectionRoute>()
            });
        }
    }
}
