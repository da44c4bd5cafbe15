/*
 * Registers the top-level routes for reading a modern comment list: the scope context route, the
 * modern comment list route and the general dispatch route.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal class ModernCommentListDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public ModernCommentListDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
            // This is the same route type that ModernCommentListDispatchConfiguration lists first,
            // so it appears both at top level and in the inner route set.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ModernCommentListDispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
        }
    }
}
