/*
 * Registers three routes on the dispatcher, each resolved from the container, in this order: scope
 * context, comment namespaces, then the core dispatch route.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Comments
{
    internal class CommentDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public CommentDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            // Registration order is the order in which the routes are added to the dispatcher.
            dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute(_container.Resolve<CommentNamespacesRoute>());
            dispatcher.RegisterRoute(_container.Resolve<Core.Routes.DispatchRoute>());
        }
    }
}
