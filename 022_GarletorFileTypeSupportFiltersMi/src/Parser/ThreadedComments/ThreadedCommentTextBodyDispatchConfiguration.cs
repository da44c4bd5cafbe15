/*
 * Supplies the routes used while dispatching the body of a threadedComment element: the text
 * element route, the text route and the body dispatch route itself. The list is resolved from the
 * container on the first call to Routes and then cached in _handlers, so later calls return that
 * same list instance.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
    internal class ThreadedCommentTextBodyDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public ThreadedCommentTextBodyDispatchConfiguration(Container container)
        {
            _container = container;
        }
        public List<IRoute<Entity>> Routes()
        {
            // Resolving here rather than in the constructor means building the configuration never
            // needs the body dispatch route, which itself depends on this configuration.
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>()
                {
                    _container.Resolve<ThreadedCommentTextElementRoute>(),
                    _container.Resolve<ThreadedCommentTextRoute>(),
                    _container.Resolve<ThreadedCommentTextBodyDispatchRoute>()
                };
            }

            return _handlers;
        }
    }
}
