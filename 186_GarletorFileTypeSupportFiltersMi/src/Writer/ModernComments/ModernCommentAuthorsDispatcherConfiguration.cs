/*
 * Builds the dispatcher for the comment authors part by registering four routes, each resolved
 * from the shared container, in a fixed order: scope context first, then existing author elements,
 * then the closing author list, and last the comments writer route.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments
{
    internal class ModernCommentAuthorsDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public ModernCommentAuthorsDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute(_container.Resolve<Core.Routes.Common.ScopeContextRoute>());
            dispatcher.RegisterRoute(_container.Resolve<ModernCommentAuthorsRoute>());
            dispatcher.RegisterRoute(_container.Resolve<ModernCommentAuthorsListRoute>());
            dispatcher.RegisterRoute(_container.Resolve<ModernCommentsWriterRoute>());
        }
    }
}
