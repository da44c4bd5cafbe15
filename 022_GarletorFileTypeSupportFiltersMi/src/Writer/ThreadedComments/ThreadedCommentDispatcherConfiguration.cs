/*
 * Registers the routes that the threaded comments part's entities pass through, each resolved from
 * the container: a scope-context route, the route that captures the part's namespace map, and a
 * general dispatch route.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.ThreadedComments;

internal class ThreadedCommentDispatcherConfiguration : IDispatcherConfiguration
{
    private readonly Container _container;

    public ThreadedCommentDispatcherConfiguration(Container container)
    {
        _container = container;
    }

    public void Configure(IDispatcher dispatcher)
    {
        // The namespaces route is registered ahead of the dispatch route; it sets the namespace
        // map that ThreadedCommentMarkupDataVisitor later reads when it writes comment text.
        dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
        dispatcher.RegisterRoute<Entity>(_container.Resolve<ThreadedCommentNamespacesRoute>());
        dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
    }
}
