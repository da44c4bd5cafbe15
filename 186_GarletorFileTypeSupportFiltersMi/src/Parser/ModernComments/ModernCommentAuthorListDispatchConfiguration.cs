/*
 * Supplies the route list used inside an author list: the author list route itself and the route
 * that reads each author entry. The list is resolved from the container on the first call, and
 * later calls return the same instance.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal class ModernCommentAuthorListDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null until Routes is first called.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public ModernCommentAuthorListDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<ModernCommentAuthorListDispatchRoute>(),
                    _container.Resolve<ModernCommentAuthorRoute>()
                };
            }
            return _handlers;
        }
    }
}
