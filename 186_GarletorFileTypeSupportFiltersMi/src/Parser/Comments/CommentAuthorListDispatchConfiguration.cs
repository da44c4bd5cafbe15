/*
 * Supplies the routes applied inside a comment-author list: the list route itself and the
 * per-author route, both resolved from the container. The list is built on the first Routes call
 * and then cached. Later calls return the same list instance holding the same resolved route
 * objects.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments
{
    internal class CommentAuthorListDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        /// <summary>
        /// Null until Routes first runs; afterwards it holds the cached list that every caller
        /// receives.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public CommentAuthorListDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Resolution waits until routes are first needed. Because the same list reference is
            // handed out each time, changing it changes what later calls return.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                            {
                                _container.Resolve<CommentAuthorListDispatchRoute>(),
                                _container.Resolve<CommentAuthorRoute>(),
                            };
            }

            return _handlers;
        }
    }
}
