/*
 * Supplies the routes used inside a reply list: a nested reply list, single reply elements and
 * comment text bodies. The list is built on the first call and cached in _handlers, so each route
 * is resolved from the container once per configuration instance.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal class ModernCommentReplyListDispatchConfiguration: IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _handlers;

        public ModernCommentReplyListDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            return _handlers ?? (_handlers = new List<IRoute<Entity>>
                   {
                       _container.Resolve<ModernCommentReplyListDispatchRoute>(),
                       _container.Resolve<ModernCommentReplyRoute>(),
                       _container.Resolve<ModernCommentTextBodyDispatchRoute>()
                   });
        }
    }
}
