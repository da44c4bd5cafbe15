/*
 * Supplies the routes active inside a modern comment list: the list route, the route for each
 * comment, and the dispatch routes for a comment's text body and its reply list. The list is built
 * from the container on the first call and reused after that.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal class ModernCommentListDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null until Routes is first called, then cached for the life of this instance.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public ModernCommentListDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<ModernCommentListDispatchRoute>(),
                    _container.Resolve<ModernCommentRoute>(),
                    _container.Resolve<ModernCommentTextBodyDispatchRoute>(),
                    _container.Resolve<ModernCommentReplyListDispatchRoute>()
                };
            }
            return _handlers;
        }
    }
}
