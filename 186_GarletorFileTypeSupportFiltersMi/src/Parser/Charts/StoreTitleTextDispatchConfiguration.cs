/*
 * Lists the routes used while a title's tx element is processed: hyperlinks inside the text body,
 * StoreTitleTextDispatchRoute itself for a further tx, and StoreTitleTextEntitiesRoute, which
 * accepts any entity and stores it as title text.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
    internal class StoreTitleTextDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Built on the first Routes call and reused. Because resolving happens there and not in
        /// the constructor, StoreTitleTextDispatchRoute, whose constructor takes this
        /// configuration, is not requested while this object is being built.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public StoreTitleTextDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
            {
                _container.Resolve<HyperlinkInsideTextBodyRoute>(),
                _container.Resolve<StoreTitleTextDispatchRoute>(),
                _container.Resolve<StoreTitleTextEntitiesRoute>()
            });
        }
    }
}
