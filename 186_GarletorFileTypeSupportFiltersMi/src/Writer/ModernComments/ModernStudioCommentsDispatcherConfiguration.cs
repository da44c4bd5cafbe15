/*
 * Registers, in order, the scope tracking route, the comment list route, the file-level comment
 * list route and the comments writer route for rewriting modern comment files, resolving each of
 * them from the container.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments
{
    internal class ModernStudioCommentsDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public ModernStudioCommentsDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ModernCommentListRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ModernFileLevelCommentListRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ModernCommentsWriterRoute>());
        }
    }
}
