/*
 * Supplies the routes active inside a comment paragraph: the paragraph dispatch route itself and
 * the text run dispatch route. The list is resolved from the container on the first call, and
 * later calls return the same instance.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal class ModernCommentParagraphDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null until Routes is first called.
        /// </summary>
        private List<IRoute<Entity>> _handlers;

        public ModernCommentParagraphDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            if (_handlers == null)
            {
                _handlers = new List<IRoute<Entity>>
                {
                    _container.Resolve<ModernCommentParagraphDispatchRoute>(),
                    _container.Resolve<ModernCommentTextRunDispatchRoute>()
                };
            }
            return _handlers;
        }
    }
}
