/*
 * Registers three entity routes on a dispatcher for user shapes content: ScopeContextRoute,
 * UserShapesDispatchRoute, then DispatchRoute, each resolved from the Container.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class UserShapesDispatcherConfiguration : IDispatcherConfiguration
    {
        private readonly Container _container;

        public UserShapesDispatcherConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Nothing is cached. Each Configure call resolves the routes from the container again.
        /// </summary>
        public void Configure(IDispatcher dispatcher)
        {
            // Registration follows the written order, with UserShapesDispatchRoute between the
            // scope route and the general DispatchRoute.
            dispatcher.RegisterRoute<Entity>(_container.Resolve<ScopeContextRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<UserShapesDispatchRoute>());
            dispatcher.RegisterRoute<Entity>(_container.Resolve<DispatchRoute>());
        }
    }
}
