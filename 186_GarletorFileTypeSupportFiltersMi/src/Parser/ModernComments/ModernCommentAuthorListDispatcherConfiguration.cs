/*
 * Registers the top-level routes for reading the authors part: the scope context route, the modern
 * author list route and the general dispatch route, in that order.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal class ModernCommentAuthorListDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public ModernCommentAuthorListDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
            // The only route specific to modern comments. The other two are shared Core routes.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ModernCommentAuthorListDispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
        }
    }
}
