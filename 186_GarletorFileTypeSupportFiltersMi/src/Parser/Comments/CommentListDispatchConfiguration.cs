/*
 * Supplies the routes used inside a comment list: the cmLst route, then routes for each comment,
 * its text and its threading information, all resolved from the container. The list is built once,
 * on the first Routes call, and cached in _handlers. Every later call returns that same instance
 * holding the same route objects.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments
{
    internal class CommentListDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        /// <summary>
        /// Null until Routes first runs; afterwards it holds the cached route list.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public CommentListDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                            {
                                _container.Resolve<CommentListDispatchRoute>(),
                                _container.Resolve<CommentRoute>(),
                                _container.Resolve<CommentTextRoute>(),
                                _container.Resolve<ThreadingInfoRoute>(),
                            };
            }

            return _handlers;
        }
    }
}
