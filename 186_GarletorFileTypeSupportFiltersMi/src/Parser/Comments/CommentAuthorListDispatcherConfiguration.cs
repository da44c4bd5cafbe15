/*
 * Registers three routes, in this order, each time Configure runs, all resolved from the
 * container: a scope-context route, the cmAuthorLst route that switches processing to the
 * author-list routes, and a general dispatch route.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments
{
    internal class CommentAuthorListDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public CommentAuthorListDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        public void Configure(IDispatcher dispatcher)
        {
            dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());

            dispatcher.RegisterRoute(_container.Resolve<CommentAuthorListDispatchRoute>());

            dispatcher.RegisterRoute(_container.Resolve<DispatchRoute>());
        }
    }
}
